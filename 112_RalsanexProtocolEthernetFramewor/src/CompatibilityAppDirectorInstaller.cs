/*
 * Windsor installer for the compatibility director application. Each sealed override registers one
 * group of components into the work context's container: the model publisher, model container,
 * resources, default scenario manager installers, selection unit info and database processors.
 * Subclasses cannot change these registrations. They extend them through two empty virtual hooks,
 * OnApplicationInstall and OnApplicationInstallClientModel, which the sealed core-install
 * overrides call. InstallScenarioActivationModel is the only override left open, so a subclass may
 * swap the scenario activation processor.
 */
using Castle.Core;
using Castle.MicroKernel.Registration;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{

	[CoverageExclude]
    public class CompatibilityAppDirectorInstaller : ApplicationCoreDirectorInstaller
    {
        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            OnApplicationInstall(wc);
        }

        protected sealed override void InstallModelPublisher(IWorkContext workContext)
        {
            // The publisher's ICompatibilityAppDirectorResourcesCtrl dependency is pinned to this
            // installer's Resources object by type key, rather than left for the container to
            // resolve.
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterUnitModelPublisher<CompatibilityAppDirectorModelPublisher>()
                    .DependsOn(Property.ForKey<ICompatibilityAppDirectorResourcesCtrl>().Eq(Resources)));
        }

        protected sealed override void InstallDefaultScenarioManagerInstaller(IWorkContext workContext)
        {
            workContext.Container().Register(
                Component.For<IDefaultScenarioManagerInstaller>()
                    .ImplementedBy<ApplicationCoreDefaultScenarioManagerInstaller>());
            workContext.Container().Register(
                Component.For<IDefaultScenarioManagerPresentationInstaller>()
                    .ImplementedBy<ApplicationDefaultScenarioManagerUIInstaller>());
        }

        protected sealed override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppDirectorModelContainer>());
        }

        protected sealed override void OnAppCoreInstallClientModel(IWorkContext workContext,
            OrganizationID organizationID)
        {
            // These two processor interfaces are the ones CompatibilityAppDirectorModelContainer
            // requests through CreateDbProcessor in its initialize step.
            workContext.Container().Register(
                Component.For<IDbDirectorConfigurationLoadOperationManagerProcessor>()
                    .ImplementedBy<DbDirectorConfigurationLoadOperationManagerProcessor>());
        
            workContext.Container().Register(
                Component.For<IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor>()
                    .ImplementedBy<DbScenarioManagerAvailibilityCriteriaMonitoringProcessor>());

            // The hook runs after the built-in registrations above, so subclass registrations are
            // added on top of them.
            OnApplicationInstallClientModel(workContext, organizationID);
        }

        protected sealed override void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext,
            OrganizationID id)
        {
            workContext.Container().Register(
                Component.For<IDbSelectionUnitInfoProcessor>()
                    .ImplementedBy<DbSelectionUnitInfoCtrl>());
            
            // Registered as a ready-made instance, so every resolution of
            // IDbSelectionUnitInfoCtrlParams returns this one object. It carries the organization
            // id, the ANG_DIRECTOR constant and UnitType.Director.
            workContext.Container().Register(
                Component.For<IDbSelectionUnitInfoCtrlParams>()
                    .Instance(
                        new DbSelectionUnitInfoCtrlParams(id, UnitPresentationExtensions.ANG_DIRECTOR,
                            UnitType.Director)));
        }
        
        protected override void InstallScenarioActivationModel(IWorkContext workContext)
        {
        	workContext.Container().Register(
                Component.For<IDbApplicationScenarioActivationProcessor>()
                    .ImplementedBy<DbProtocolInstrumentScenarioActivationProcessor>());
        }

        protected sealed override ISupportedUnitPresentation GetDefaultScenarioManagerSupportedPresentation(IWorkContext workContext)
        {
            // The descriptor names the default scenario manager presentation and carries its own
            // new installer object. That object is separate from the one the container builds for
            // InstallDefaultScenarioManagerInstaller.
            var descriptor =
                new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                    "DefaultScenarioManagerFtb1UI", new ApplicationDefaultScenarioManagerUIInstaller());

            return new Ftb1UIUnitPresentationSupportProvider(descriptor);
        }

        protected sealed override void InstallResources(IWorkContext workContext)
        {
            // One instance is exposed under three service interfaces. Because the cast uses as, a
            // Resources object that does not implement ICompatibilityAppDirectorResources becomes
            // null at this line instead of throwing.
            workContext.Container().Register(
                Component.For<ICompatibilityAppDirectorResources, IBaseApplicationCoreDirectorResources, IApplicationCoreResources>()
                    .Instance(Resources as ICompatibilityAppDirectorResources));
        }

        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }

        protected virtual void OnApplicationInstallClientModel(IWorkContext workContext,
            OrganizationID organizationID)
        {
        }
    }
}
