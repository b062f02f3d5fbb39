/*
 * Installs a default director into a Windsor container. The caller first passes in a work context
 * and an organization ID through the explicit interface setters. Install then registers that ID,
 * lets the subclass add a model publisher, registers the director and runs an optional hook.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    public abstract class DefaultDirectorInstaller :
        IDefaultDirectorInstaller
    {
        protected abstract void InstallModelPublisher(IWorkContext workContext);

        private IWorkContext WorkContext { get; set; }

        protected OrganizationID Id { get; private set; }

        #region IContextualInstaller       
        void IContextualInstaller.SetWorkContext(IWorkContext workContext)
        {
            WorkContext = workContext;
        }
        #endregion
        #region IClientInstaller
        void IClientInstaller.SetOrganizationId(OrganizationID id)
        {
            Id = id;
        }
        #endregion
        #region IWindsorInstaller
        void IWindsorInstaller.Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Id and WorkContext hold whatever the setters stored, so SetOrganizationId and
            // SetWorkContext must run before the container calls Install.
            container.Register(Component.For<OrganizationID>().Instance(Id));
            InstallModelPublisher(WorkContext);
            container.Register(Component.For<IDefaultDirector>().ImplementedBy<DefaultDirector>());
            // Runs last, so subclasses can add registrations on top of the director and model
            // publisher.
            OnInstall(WorkContext);
        }
        #endregion
        protected virtual void OnInstall(IWorkContext workContext)
        {
        }
    }
}
