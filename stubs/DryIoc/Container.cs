// Stand-in for the DryIoc container (not served): registrations by service type with transient or
// singleton reuse, instances, initializers, and constructor injection (the constructor with the most
// parameters that can all be resolved); unregistered concrete types resolve when the rules allow it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public interface IReuse
    {
    }

    public static class Reuse
    {
        private sealed class ReuseKind : IReuse
        {
        }

        public static readonly IReuse Transient = new ReuseKind();
        public static readonly IReuse Singleton = new ReuseKind();
    }

    public sealed class Rules
    {
        public static readonly Rules Default = new Rules(false, true);

        private Rules(bool concreteTypeDynamicRegistrations, bool throwOnRegisteringDisposableTransient)
        {
            ConcreteTypeDynamicRegistrations = concreteTypeDynamicRegistrations;
            ThrowOnRegisteringDisposableTransient = throwOnRegisteringDisposableTransient;
        }

        public bool ConcreteTypeDynamicRegistrations { get; }
        public bool ThrowOnRegisteringDisposableTransient { get; }

        public Rules WithConcreteTypeDynamicRegistrations() => new Rules(true, ThrowOnRegisteringDisposableTransient);
        public Rules WithoutThrowOnRegisteringDisposableTransient() => new Rules(ConcreteTypeDynamicRegistrations, false);
    }

    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message) : base(message)
        {
        }
    }

    public interface IResolver
    {
        object Resolve(Type serviceType);
        bool IsRegistered(Type serviceType);
    }

    public interface IResolverContext : IResolver, IDisposable
    {
    }

    public interface IRegistrator
    {
        void Register(Type serviceType, Type implementationType, IReuse reuse);
        void RegisterInstance(Type serviceType, object instance);
        void RegisterInitializer(Type serviceType, Action<object, IResolverContext> initialize);
    }

    public interface IContainer : IRegistrator, IResolverContext
    {
    }

    public class Container : IContainer
    {
        private sealed class Registration
        {
            public Type ImplementationType;
            public IReuse Reuse;
            public object Instance;
            public bool HasInstance;
        }

        private readonly object _lock = new object();
        private readonly Dictionary<Type, Registration> _registrations = new Dictionary<Type, Registration>();
        private readonly List<KeyValuePair<Type, Action<object, IResolverContext>>> _initializers = new List<KeyValuePair<Type, Action<object, IResolverContext>>>();
        private readonly List<IDisposable> _owned = new List<IDisposable>();
        private readonly Rules _rules;

        public Container() : this(Rules.Default)
        {
        }

        public Container(Rules rules)
        {
            _rules = rules;
            // The container resolves as itself, as DryIoc's does.
            foreach (var self in new[] { typeof(IContainer), typeof(IResolver), typeof(IResolverContext), typeof(IRegistrator) })
                RegisterInstance(self, this);
        }

        public void Register(Type serviceType, Type implementationType, IReuse reuse)
        {
            if (implementationType.IsAbstract || !serviceType.IsAssignableFrom(implementationType))
                throw new ContainerException($"{implementationType} can't be registered as {serviceType}.");
            if ((reuse ?? Reuse.Transient) == Reuse.Transient && _rules.ThrowOnRegisteringDisposableTransient
                && typeof(IDisposable).IsAssignableFrom(implementationType))
                throw new ContainerException($"Disposable transient {implementationType} is not allowed.");
            lock (_lock)
                _registrations[serviceType] = new Registration { ImplementationType = implementationType, Reuse = reuse ?? Reuse.Transient };
        }

        public void RegisterInstance(Type serviceType, object instance)
        {
            lock (_lock)
                _registrations[serviceType] = new Registration { Instance = instance, HasInstance = true, Reuse = Reuse.Singleton };
        }

        public void RegisterInitializer(Type serviceType, Action<object, IResolverContext> initialize)
        {
            lock (_lock)
                _initializers.Add(new KeyValuePair<Type, Action<object, IResolverContext>>(serviceType, initialize));
        }

        public bool IsRegistered(Type serviceType)
        {
            lock (_lock)
                return _registrations.ContainsKey(serviceType);
        }

        public object Resolve(Type serviceType) => Resolve(serviceType, new Stack<Type>());

        private object Resolve(Type serviceType, Stack<Type> path)
        {
            Registration registration;
            lock (_lock)
                _registrations.TryGetValue(serviceType, out registration);

            if (registration == null)
            {
                if (!_rules.ConcreteTypeDynamicRegistrations || serviceType.IsAbstract || serviceType.IsInterface || serviceType.IsPrimitive || serviceType == typeof(string))
                    throw new ContainerException($"Unable to resolve {serviceType}: it is not registered.");
                return Create(serviceType, path);
            }

            if (registration.HasInstance)
                return registration.Instance;

            if (registration.Reuse != Reuse.Singleton)
                return Create(registration.ImplementationType, path);

            // A singleton is built once, outside the lock so that its dependencies may resolve.
            lock (registration)
            {
                if (!registration.HasInstance)
                {
                    registration.Instance = Create(registration.ImplementationType, path);
                    registration.HasInstance = true;
                }
                return registration.Instance;
            }
        }

        private object Create(Type implementationType, Stack<Type> path)
        {
            if (path.Contains(implementationType))
                throw new ContainerException($"Recursive dependency on {implementationType}.");
            path.Push(implementationType);
            try
            {
                // Like DryIoc, a type with no public constructor is built through its own one.
                var constructors = implementationType.GetConstructors(BindingFlags.Public | BindingFlags.Instance);
                if (constructors.Length == 0)
                    constructors = implementationType.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance);
                constructors = constructors.OrderByDescending(c => c.GetParameters().Length).ToArray();
                foreach (var constructor in constructors)
                {
                    var parameters = constructor.GetParameters();
                    if (!parameters.All(p => CanResolve(p)))
                        continue;
                    var arguments = parameters.Select(p => ResolveParameter(p, path)).ToArray();
                    var instance = constructor.Invoke(arguments);
                    if (instance is IDisposable disposable)
                        lock (_lock)
                            _owned.Add(disposable);
                    Initialize(instance);
                    return instance;
                }
                var missing = constructors.SelectMany(c => c.GetParameters()).Where(p => !CanResolve(p)).Select(p => p.ParameterType.Name).Distinct();
                throw new ContainerException($"Unable to resolve {implementationType}: no constructor has resolvable parameters (unresolved: {string.Join(", ", missing)}).");
            }
            finally
            {
                path.Pop();
            }
        }

        private bool CanResolve(ParameterInfo parameter)
        {
            var type = parameter.ParameterType;
            return parameter.HasDefaultValue || IsRegistered(type)
                || (_rules.ConcreteTypeDynamicRegistrations && !type.IsAbstract && !type.IsInterface && !type.IsPrimitive && type != typeof(string));
        }

        private object ResolveParameter(ParameterInfo parameter, Stack<Type> path)
        {
            if (parameter.HasDefaultValue && !IsRegistered(parameter.ParameterType))
                return parameter.DefaultValue;
            if (parameter.ParameterType == typeof(IContainer) || parameter.ParameterType == typeof(IResolver) || parameter.ParameterType == typeof(IResolverContext))
                return this;
            return Resolve(parameter.ParameterType, path);
        }

        private void Initialize(object instance)
        {
            List<KeyValuePair<Type, Action<object, IResolverContext>>> initializers;
            lock (_lock)
                initializers = _initializers.Where(i => i.Key.IsInstanceOfType(instance)).ToList();
            foreach (var initializer in initializers)
                initializer.Value(instance, this);
        }

        public void Dispose()
        {
            List<IDisposable> owned;
            lock (_lock)
            {
                owned = new List<IDisposable>(_owned);
                _owned.Clear();
                _registrations.Clear();
                _initializers.Clear();
            }
            owned.Reverse();
            foreach (var disposable in owned)
                disposable.Dispose();
        }
    }

    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null)
            where TImplementation : TService
            => registrator.Register(typeof(TService), typeof(TImplementation), reuse);

        public static void Register<TService>(this IRegistrator registrator, IReuse reuse = null)
            => registrator.Register(typeof(TService), typeof(TService), reuse);

        public static void RegisterInstance<TService>(this IRegistrator registrator, TService instance, IReuse reuse = null)
            => registrator.RegisterInstance(typeof(TService), instance);

        public static void UseInstance<TService>(this IRegistrator registrator, TService instance)
            => registrator.RegisterInstance(typeof(TService), instance);

        public static void RegisterInitializer<TTarget>(this IRegistrator registrator, Action<TTarget, IResolverContext> initialize)
            => registrator.RegisterInitializer(typeof(TTarget), (obj, r) => initialize((TTarget)obj, r));
    }

    public static class Resolver
    {
        public static TService Resolve<TService>(this IResolver resolver) => (TService)resolver.Resolve(typeof(TService));

        public static bool IsRegistered<TService>(this IResolver resolver) => resolver.IsRegistered(typeof(TService));
    }
}
