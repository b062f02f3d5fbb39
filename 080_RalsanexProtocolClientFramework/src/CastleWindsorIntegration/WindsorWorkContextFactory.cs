using System;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.CastleWindsorIntegration
{
    /// <summary>
    /// Creates the services of a <see cref="WindsorWorkContext"/>: a service is taken from the
    /// context's container (and its parents' containers) when registered there, else from the
    /// services registered through <see cref="IServices"/> in this context and its parents.
    /// </summary>
    public class WindsorWorkContextFactory : IServicesFactory
    {
        public IServices CreateServices(IWorkContext workContext)
        {
            return new WindsorServices(((WindsorWorkContext)workContext).Container, new ServicesFactory().CreateServices(workContext));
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
