// Stand-in for MvvmCross 5 (MvvmCross.Platform): the static IoC entry point the app calls.
// Written from the app's callers; a small working container, not the real library.
using System;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        public static MvxIoCContainer Container { get; private set; } = new MvxIoCContainer();

        // Starts a new, empty container (the device stand-in and tests start each app run on a fresh one).
        public static void Reset()
        {
            Container = new MvxIoCContainer();
        }

        public static T Resolve<T>() where T : class => (T)Container.Resolve(typeof(T));
        public static bool CanResolve<T>() where T : class => Container.CanResolve(typeof(T));
        public static T Create<T>() where T : class => (T)Container.Create(typeof(T));
        public static T IocConstruct<T>() where T : class => (T)Container.IocConstruct(typeof(T));
        public static object IocConstruct(Type type) => Container.IocConstruct(type);

        public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => Container.RegisterType(typeof(TInterface), () => Container.IocConstruct(typeof(TType)));
        public static void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
            => Container.RegisterType(typeof(TInterface), constructor);
        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
            => Container.RegisterSingleton(typeof(TInterface), instance);
        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
            => Container.RegisterLazySingleton(typeof(TInterface), constructor);
        public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => Container.RegisterLazySingleton(typeof(TInterface), () => Container.IocConstruct(typeof(TType)));
        public static void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => Container.RegisterSingleton(typeof(TInterface), Container.IocConstruct(typeof(TType)));
    }
}
