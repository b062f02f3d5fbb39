using System;

namespace Ralsanex.Kernos.Framework.Core
{
    /// <summary>
    /// Lazily builds its services with a new TServicesFactory on first access and passes itself to
    /// the factory. Not thread-safe: concurrent first access may create services twice.
    /// </summary>
    public class WorkContext<TServicesFactory> : IWorkContext
                                                  where TServicesFactory : IServicesFactory, new()
    {
        private IServices m_services;
        private IWorkContext m_parent;

        public WorkContext() : this(null)
        {
        }

        public WorkContext(IWorkContext parent)
        {
            m_parent = parent;
        }

        public IWorkContext Parent
        {
            get { return m_parent;}
        }

        public IServices Services
        {
            get
            {
                if (m_services == null)
                {
                    IServicesFactory servicesFacory;

                    // This seem weird, but unless the statement below is placed in a separate if-clause
                    // the I.L Cop rule UseActivatorCreateInstanceVariable gets triggered for TServicesFactory

                    // Apparently the IL Cop does not take the parameter constraint into account here
                    if (default(TServicesFactory) != null)
                    {
                        var tempDefault = default(TServicesFactory);
                        servicesFacory = tempDefault;
                    }
                    else
                    {
                        servicesFacory = Activator.CreateInstance<TServicesFactory>();
                    }
                    
                    m_services = servicesFacory.CreateServices(this);
                }

                return m_services;
            }
        }

        public void Dispose()
        {
            m_parent = null;
        }
    }
}
