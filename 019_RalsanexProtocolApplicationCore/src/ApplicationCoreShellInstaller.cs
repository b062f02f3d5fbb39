/*
 * Registers the core shell's components in the Castle Windsor container that the work context
 * gives access to, as a base for concrete shell installers. The overrides are sealed, so the core
 * registrations are fixed. Subclasses extend them only through the abstract GetDefaultDirectorName
 * and OnInstallSelectionUnitInfoCtrl and the empty virtual OnAppCoreInstall and
 * OnAppCoreInstallClientModel hooks. Each hook is called after the core registrations of its own
 * step.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.CastleWindsorIntegration;

namespace Ralsanex.Protocol.Application.Core
{	
	[CoverageExclude]
	public abstract class ApplicationCoreShellInstaller : Client.Framework.ShellInstaller
	{
		/// <summary>
		/// The object processor factory is tied to this same work context through a property
		/// dependency. Its transient lifestyle makes Windsor build a new factory on every resolve
		/// rather than sharing one instance.
		/// </summary>
		protected sealed override void OnShellInstall(IWorkContext wc)
		{
			wc.Container().Register(Component.For<IDbObjectProcessorFactory>().ImplementedBy<DbObjectProcessorFactory>()
				.DependsOn(Property.ForKey<IWorkContext>().Eq(wc)).LifeStyle.Transient);

			// Subclass registrations are added after the core factory, inside the same shell
			// install step.
			OnAppCoreInstall(wc);
		}

		protected sealed override void InstallModelPublisher(IWorkContext workContext)
		{
			// The unit model publisher receives the installer's Resources value as its
			// resources-control dependency, read once when this registration runs.
			workContext.Container().Register(
				ApplicationWindsorRegistrationHelper.RegisterUnitModelPublisher<ApplicationCoreShellModelPublisher>()
					.DependsOn(Property.ForKey<IApplicationCoreShellResourcesCtrl>().Eq(Resources))
				);
		}

		protected sealed override void InstallDirectorActivationModel(IWorkContext workContext,
			OrganizationID organizationID)
		{
			// A single component is registered for both the director activation model and the
			// activation processor interfaces, so both services resolve through the one
			// DbApplicationDirectorActivationProcessor registration.
			workContext.Container().Register(Component.For<Client.Framework.IDirectorActivationModel,
				IDbApplicationDirectorActivationProcessor>()
				.ImplementedBy<DbApplicationDirectorActivationProcessor>());
		}

		protected sealed override void InstallClientModel(IWorkContext workContext, OrganizationID organizationID)
		{
			workContext.Container().Register(Component.For<IDbApplicationDirectorActivatorStatusCtrl>()
				.ImplementedBy<DbApplicationDirectorActivatorStatusCtrl>());

			workContext.Container().Register(Component.For<IDbUnitSelectionModelProcessor>()
				.ImplementedBy<DbUnitSelectionModelCtrl>());
			workContext.Container().Register(Component.For<IDbActiveUnitMonitorProcessor>()
				.ImplementedBy<DbActiveUnitMonitorCtrl>());
			workContext.Container().Register(Component.For<IDbSelectionUnitInfoContainerProcessor>()
				.ImplementedBy<DbSelectionUnitInfoProviderProcessor>());

            workContext.Container().Register(Component.For<ITestApplicationSelectionWaitFormProcessor>()
                .ImplementedBy<TestApplicationSelectionWaitFormProcessor>());

			workContext.Container().Register(Component.For<IDbRunningTestMonitorProcessor>()
				.ImplementedBy<DbRunningTestMonitorCtrl>());
            workContext.Container().Register(Component.For<IDbDirectorTestExclusivityMonitorProcessor>()
                .ImplementedBy<DbDirectorTestExclusivityMonitorCtrl>());

            // The OrganizationID handed to the initialization settings controller is built once,
            // here, from the given ID and the subclass's default director name. The registration
            // then keeps that fixed value.
            workContext.Container().Register(Component.For<IDbShellInitializationSettingsProcessor>()
                .ImplementedBy<DbShellInitializationSettingsCtrl>()
                .DependsOn(Property.ForKey<OrganizationID>().Eq(new OrganizationID(organizationID, GetDefaultDirectorName()))));

            workContext.Container().Register(Component.For<IDbUnitPresentationGroupActivatorProcessor>()
                .ImplementedBy<DbUnitPresentationActivationProcessor>());

            workContext.Container().Register(Component.For<IDbReportGenerationModelCtrl>()
                .ImplementedBy<DbReportGenerationModelCtrl>());

            workContext.Container().Register(Component.For<IDbReportGenerationInfoModelCtrl>()
                .ImplementedBy<DbReportGenerationInfoModelCtrl>());

            workContext.Container().Register(Component.For<IDbReportDetailsModelCtrl>()
                .ImplementedBy<DbReportDetailsModelCtrl>());

            workContext.Container().Register(Component.For<IDbReportJobInformationModelCtrl>()
                .ImplementedBy<DbReportJobInformationModelCtrl>());

			// Subclasses must implement this; it runs after every core client-model registration
			// above and before the optional OnAppCoreInstallClientModel hook.
			OnInstallSelectionUnitInfoCtrl(workContext, organizationID);
			OnAppCoreInstallClientModel(workContext, organizationID);
		}

        protected abstract string GetDefaultDirectorName();
        protected abstract void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID organizationID);

		protected virtual void OnAppCoreInstall(IWorkContext workContext) { }
		protected virtual void OnAppCoreInstallClientModel(IWorkContext workContext, OrganizationID organizationID) { }
	}
}
