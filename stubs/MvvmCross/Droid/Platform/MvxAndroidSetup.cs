// Stand-in for the MvvmCross 5 Android start-up (MvvmCross.Droid.Platform, MvvmCross.Droid.Support.V7.AppCompat,
// MvvmCross.Platform.Droid), written from what the app needs: its own class named "Setup" derives from
// MvxAppCompatSetup; before the first Mvx activity is created, MvvmCross finds that class, builds it with the
// application context and initialises it once (IoC services, the app's bootstrap actions, the App).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Platform.Droid
{
    public interface IMvxAndroidGlobals
    {
        string ExecutableNamespace { get; }
        Assembly ExecutableAssembly { get; }
        Context ApplicationContext { get; }
    }
}

namespace MvvmCross.Platform.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    // The top activity is the one the device shows.
    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        public Activity Activity => Android.StandIn.Device.TopActivity;
    }
}

namespace MvvmCross.Droid.Platform
{
    public abstract class MvxAndroidSetup : IMvxAndroidGlobals
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; }
        public virtual Assembly ExecutableAssembly => GetType().Assembly;
        public string ExecutableNamespace => GetType().Namespace;

        protected abstract MvxApplication CreateApp();

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        public void Initialize()
        {
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            var app = CreateApp();
            InitializeFirstChance();
            PerformBootstrapActions();
            app.Initialize();
            InitializeLastChance();
        }

        // As MvvmCross: every IMvxBootstrapAction of the app's assembly is run (e.g. the Visibility plug-in).
        private void PerformBootstrapActions()
        {
            var actions = ExecutableAssembly.GetTypes()
                .Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
            foreach (var type in actions)
                ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
        }
    }

    // Runs the app's Setup once per device boot: again when the device has booted since (a new Application object).
    public static class MvxAndroidSetupSingleton
    {
        private static bool _initialized;
        private static Application _bootApplication;

        public static void EnsureInitialized(Context context)
        {
            var boot = Android.StandIn.Device.Application;
            if (_initialized && ReferenceEquals(boot, _bootApplication))
                return;
            var setupType = FindSetupType(context.GetType().Assembly)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(FindSetupType).FirstOrDefault(t => t != null);
            if (setupType == null)
                throw new InvalidOperationException("No class named Setup deriving from MvxAndroidSetup was found (assembly " + context.GetType().Assembly.GetName().Name + ")");
            _initialized = true;
            _bootApplication = boot;
            try
            {
                var setup = (MvxAndroidSetup)Activator.CreateInstance(setupType, context.ApplicationContext ?? context);
                setup.Initialize();
            }
            catch
            {
                _initialized = false;
                throw;
            }
        }

        private static Type FindSetupType(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.FirstOrDefault(t => t.Name == "Setup" && !t.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(t));
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public abstract class MvxAppCompatSetup : MvvmCross.Droid.Platform.MvxAndroidSetup
    {
        protected MvxAppCompatSetup(Context applicationContext) : base(applicationContext)
        {
        }
    }
}
