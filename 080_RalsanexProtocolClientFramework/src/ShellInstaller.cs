/*
 * Registers the services of one shell in its work context's Windsor container, then hands off to
 * subclass hooks. The base registrations cover the shell, the presentation and director
 * infrastructure, and the model portal. The hooks then run in a fixed order: default director
 * installer, director activation model, model publisher, and finally OnShellInstall. Resources
 * reach subclasses through IShellInstaller.SetShellResources.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    public abstract class ShellInstaller : ClientUnitInstaller, IShellInstaller
    {
        protected IClientResourcesCtrl Resources
        {
            get;
            private set;
        }

        void IShellInstaller.SetShellResources(IClientResourcesCtrl resources)
        {
            this.Resources = resources;
        }

        /// <summary>
        /// Sealed so subclasses extend installation only through the hooks, which run after every
        /// base registration here.
        /// </summary>
        protected sealed override void OnInstall(IWorkContext workContext)
        {
            // The default presentation group is computed once at registration and supplied to
            // Shell as its UnitPresentationGroupID dependency.
            workContext.Container().Register(Component.For<IShell, IShellBrowser>().ImplementedBy<Shell>().DependsOn(Property.ForKey<UnitPresentationGroupID>().Eq(GetDefaultUnitPresentationGroupToActivate())));
            workContext.Container().Register(Component.For<IShellFactory>().ImplementedBy<ShellFactory>().DependsOn(Property.ForKey<IWorkContext>().Eq(workContext)));

            workContext.Container().Register(Component.For<IUnitPresentationActivationManager>().ImplementedBy<UnitPresentationActivationManager>());
            // Transient gives a new creator on each resolve; components without a lifestyle here
            // keep Windsor's default singleton.
            workContext.Container().Register(Component.For<IUnitPresentationCreator>().ImplementedBy<UnitPresentationCreator>().LifeStyle.Transient);

            workContext.Container().Register(Component.For<IClientModelPortal>().ImplementedBy<ClientModelPortal>().LifeStyle.Singleton);
            // One DirectorDatabase component backs all five interfaces, so they all resolve to the
            // same instance.
            workContext.Container().Register(Component.For<IDirectorDatabase, IDirectorDatabasePublisher, IDirectorControllerDatabaseBrowser, IDirectorServiceAccessDatabaseBrowser, IDirectorIDBrowser>().ImplementedBy<DirectorDatabase>());
            workContext.Container().Register(Component.For<IDirectorActivator, IDirectorActivatorStatus>().ImplementedBy<DirectorActivator>());

            workContext.Container().Register(Component.For<IDirectorCreator>().ImplementedBy<DirectorCreator>().DependsOn(Property.ForKey<IWorkContext>().Eq(workContext)).LifeStyle.Transient);
            // GetDefaultDirectorSupportedPresentation is called now, at registration, and its
            // result is fixed as the creator's ISupportedUnitPresentation dependency.
            workContext.Container().Register(Component.For<IDefaultDirectorCreator>().ImplementedBy<DefaultDirectorCreator>().DependsOn(Property.ForKey<IWorkContext>().Eq(workContext))
                .DependsOn(Property.ForKey<ISupportedUnitPresentation>().Eq(GetDefaultDirectorSupportedPresentation(workContext))).LifeStyle.Transient);
            InstallDefaultDirectorInstaller(workContext);

            InstallDirectorActivationModel(workContext, this.Id);

            InstallModelPublisher(workContext);

            OnShellInstall(workContext);
        }

        protected abstract void InstallDirectorActivationModel(IWorkContext workContext, OrganizationID organizationID);

        protected abstract void InstallModelPublisher(IWorkContext workContext);

        protected abstract void InstallDefaultDirectorInstaller(IWorkContext workContext);

        protected virtual void OnShellInstall(IWorkContext workContext)
        {
        }

        protected abstract ISupportedUnitPresentation GetDefaultDirectorSupportedPresentation(IWorkContext workContext);

        protected abstract UnitPresentationGroupID GetDefaultUnitPresentationGroupToActivate();
    }
}
