// Stand-in for MvvmCross 5 (MvvmCross.Platform.IoC): a small IoC container with constructor injection.
// Written from the app's callers; not the real library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Platform.IoC
{
    public class MvxIoCContainer
    {
        private readonly Dictionary<Type, Func<object>> _dynamic = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, Lazy<object>> _singletons = new Dictionary<Type, Lazy<object>>();

        public void RegisterType(Type service, Func<object> factory)
        {
            _singletons.Remove(service);
            _dynamic[service] = factory;
        }

        public void RegisterSingleton(Type service, object instance)
        {
            _dynamic.Remove(service);
            _singletons[service] = new Lazy<object>(() => instance);
        }

        public void RegisterLazySingleton(Type service, Func<object> factory)
        {
            _dynamic.Remove(service);
            _singletons[service] = new Lazy<object>(factory);
        }

        public bool CanResolve(Type service) => _singletons.ContainsKey(service) || _dynamic.ContainsKey(service);

        public object Resolve(Type service)
        {
            if (_singletons.TryGetValue(service, out var single))
                return single.Value;
            if (_dynamic.TryGetValue(service, out var factory))
                return factory();
            // Unregistered types throw InvalidOperationException in this stub, where MvvmCross
            // throws its own MvxIoCResolveException.
            throw new InvalidOperationException("Failed to resolve type " + service.FullName);
        }

        // Mvx.Create: only types registered as a new instance per resolve.
        public object Create(Type service)
        {
            if (_dynamic.TryGetValue(service, out var factory))
                return factory();
            throw new InvalidOperationException("No dynamic registration for " + service.FullName);
        }

        public object IocConstruct(Type type)
        {
            var constructor = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType)));
            // Here too the stub throws InvalidOperationException, not MvvmCross's
            // MvxIoCResolveException.
            if (constructor == null)
                throw new InvalidOperationException("No constructor of " + type.FullName + " can be satisfied");
            var args = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(args);
        }
    }

    public class ServiceTypeAndImplementationTypePair
    {
        public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
        {
            ServiceTypes = serviceTypes;
            ImplementationType = implementationType;
        }

        public List<Type> ServiceTypes { get; }
        public Type ImplementationType { get; }
    }

    public static class MvxTypeExtensions
    {
        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
            => types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
            => types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));

        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            foreach (var pair in pairs)
            {
                var implementation = pair.ImplementationType;
                var lazy = new Lazy<object>(() => Mvx.IocConstruct(implementation));
                foreach (var service in pair.ServiceTypes)
                    Mvx.Container.RegisterLazySingleton(service, () => lazy.Value);
            }
        }
    }
}
