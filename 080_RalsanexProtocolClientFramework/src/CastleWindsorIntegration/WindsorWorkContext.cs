using Castle.Core;
using Castle.Facilities.TypedFactory;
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
            Container.Kernel.ComponentModelCreated += ResolveByTypeWhereNoComponentHasTheName;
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

        /// <summary>
        /// A typed factory resolves by its return type what no component is named for: a Get... method whose
        /// name names none, and a property getter (get_..., which the selector reads as a Get... method).
        /// </summary>
        private static void ResolveByTypeWhereNoComponentHasTheName(ComponentModel model)
        {
            if (model.Implementation == typeof(DefaultTypedFactoryComponentSelector))
            {
                model.CustomDependencies["fallbackToResolveByTypeIfNameNotFound"] = true;
            }
        }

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
