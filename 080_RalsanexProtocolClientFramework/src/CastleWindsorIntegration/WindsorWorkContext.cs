using Castle.MicroKernel;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.CastleWindsorIntegration
{
    /// <summary>
    /// A work context whose services live in a Windsor container of its own, with the given
    /// facilities. Under a parent context its container is a child of the parent's, so what it does
    /// not register is resolved from the parent; disposing the context disposes the container and
    /// everything it resolved.
    /// </summary>
    public class WindsorWorkContext : IWorkContext
    {
        private readonly IServices m_services;

        public WindsorWorkContext(WindsorWorkContextFactory factory, params IFacility[] facilities)
            : this(factory, null, facilities)
        {
        }

        public WindsorWorkContext(WindsorWorkContextFactory factory, IWorkContext parent, params IFacility[] facilities)
        {
            Guard.ThrowIfParamNull(factory, "factory");
            Parent = parent;
            Container = new WindsorContainer();
            foreach (var facility in facilities)
            {
                Container.AddFacility(facility);
            }
            if (parent != null)
            {
                parent.Container().AddChildContainer(Container);
            }
            m_services = factory.CreateServices(this);
        }

        public IWindsorContainer Container { get; private set; }

        public IWorkContext Parent { get; private set; }

        public IServices Services
        {
            get { return m_services; }
        }

        public void Dispose()
        {
            Container.Dispose();
            Parent = null;
        }
    }
}
