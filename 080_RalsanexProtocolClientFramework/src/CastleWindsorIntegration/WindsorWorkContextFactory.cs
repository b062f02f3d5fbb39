using System;
using System.Reflection;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.CastleWindsorIntegration
{
    /// <summary>
    /// Creates the services of a <see cref="WindsorWorkContext"/>: a service is taken from the
    /// context's container (and its parents' containers) when registered there, else from the
    /// services registered through <see cref="IServices"/> in this context and its parents. The other way round, the
    /// container resolves a service it lacks from the services registered in the context or its parents.
    /// </summary>
    public class WindsorWorkContextFactory : IServicesFactory
    {
        public IServices CreateServices(IWorkContext workContext)
        {
            IWindsorContainer container = ((WindsorWorkContext)workContext).Container;
            IServices registered = new ServicesFactory().CreateServices(workContext);
            container.Register(Component.For<ILazyComponentLoader>().Instance(new RegisteredServiceLoader(workContext, registered)));
            return new WindsorServices(container, registered);
        }

        /// <summary>
        /// Gives the container, for a service it lacks, the one registered through the services of the context or its
        /// parents at the time it is resolved (the host registers its main form, workspace, help and settings services
        /// there), and nothing for a service the container already has (a typed factory asks for it under a name it
        /// does not know). The host owns those services: the container does not dispose them.
        /// </summary>
        private sealed class RegisteredServiceLoader : ILazyComponentLoader
        {
            private static readonly MethodInfo IsRegisteredMethod = typeof(IServices).GetMethod("IsRegistered", Type.EmptyTypes);
            private static readonly MethodInfo GetServiceMethod = typeof(IServices).GetMethod("GetService", Type.EmptyTypes);
            private readonly IWorkContext m_workContext;
            private readonly IServices m_registered;

            public RegisteredServiceLoader(IWorkContext workContext, IServices registered)
            {
                m_workContext = workContext;
                m_registered = registered;
            }

            public IRegistration Load(string name, Type service, Arguments arguments)
            {
                if (service == null || !service.IsInterface || !IsRegistered(service))
                {
                    return null;
                }
                return Component.For(service)
                                .Named("Services:" + service.AssemblyQualifiedName)
                                .UsingFactoryMethod(() => GetServiceMethod.MakeGenericMethod(service).Invoke(m_registered, null), true)
                                .LifestyleTransient()
                                .OnlyNewServices();
            }

            private bool IsRegistered(Type service)
            {
                if ((bool)IsRegisteredMethod.MakeGenericMethod(service).Invoke(m_registered, null))
                {
                    return true;
                }
                for (IWorkContext workContext = m_workContext.Parent; workContext != null; workContext = workContext.Parent)
                {
                    if ((bool)IsRegisteredMethod.MakeGenericMethod(service).Invoke(workContext.Services, null))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private sealed class WindsorServices : IServices
        {
            private readonly IWindsorContainer m_container;
            private readonly IServices m_registered;

            public WindsorServices(IWindsorContainer container, IServices registered)
            {
                m_container = container;
                m_registered = registered;
            }

            public T GetService<T>()
            {
                return m_container.Kernel.HasComponent(typeof(T)) ? m_container.Resolve<T>() : m_registered.GetService<T>();
            }

            public T GetService<T>(string name)
            {
                return m_container.Kernel.HasComponent(name) ? m_container.Resolve<T>(name) : m_registered.GetService<T>(name);
            }

            public void RegisterService(object service, Type[] servicesProvided, string name)
            {
                m_registered.RegisterService(service, servicesProvided, name);
            }

            public void RegisterService(object service, Type[] servicesProvided)
            {
                m_registered.RegisterService(service, servicesProvided);
            }

            public void RegisterService(object service, Type serviceProvided, string name)
            {
                m_registered.RegisterService(service, serviceProvided, name);
            }

            public void RegisterService(object service, Type serviceProvided)
            {
                m_registered.RegisterService(service, serviceProvided);
            }

            public void UnregisterService(string name)
            {
                m_registered.UnregisterService(name);
            }

            public bool IsRegistered<T>()
            {
                return m_container.Kernel.HasComponent(typeof(T)) || m_registered.IsRegistered<T>();
            }

            public bool IsRegistered<T>(string name)
            {
                return m_container.Kernel.HasComponent(name) || m_registered.IsRegistered<T>(name);
            }
        }
    }
}
