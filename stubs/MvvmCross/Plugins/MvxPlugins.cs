// Stand-in for MvvmCross 5 plug-in bootstrapping (MvvmCross.Platform.Plugins) and the Visibility plug-in
// (MvvmCross.Plugins.Visibility), written from the app's callers: the app's VisibilityPluginBootstrap derives
// from MvxPluginBootstrapAction<PluginLoader>. The Android setup runs every bootstrap action of the app's assembly;
// the "Visibility"/"InvertedVisibility" converters themselves live in the binding engine (MvvmCross.Droid).
namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction
        where TPluginLoader : IMvxPluginLoader, new()
    {
        public virtual void Run()
        {
            new TPluginLoader().EnsureLoaded();
        }
    }
}

namespace MvvmCross.Plugins.Visibility
{
    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        // Nothing to load: the binding engine knows the plug-in's two converters already.
        public void EnsureLoaded()
        {
        }
    }
}
