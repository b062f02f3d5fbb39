/*
 * Wires Castle Windsor registrations for an application shell on top of the core shell installer.
 * Each sealed override of a core hook does the shell-level work and then forwards to a virtual
 * hook, which is where subclasses add their own registrations. Registrations made here cover a
 * wait form whose parent is the main form, the shell model container, the default-director
 * installers, and the selection-unit-info processor with its fixed shell parameters. The default
 * director's UI presentation is built from whatever installer GetDefaultDirectorUIInstaller
 * returns.
 */
using System.Collections;
using Castle.MicroKernel;
using Castle.MicroKernel.Handlers;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Core.Handlers;
namespace Ralsanex.Protocol.Application.Framework
{
	[CoverageExclude]
	public abstract class ApplicationShellInstaller : ApplicationCoreShellInstaller
	{
		/// <summary>
		/// Client-model registration is handed straight to OnInstallClientModel. That hook is empty
		/// here, so nothing is registered unless a subclass overrides it.
		/// </summary>
		protected override void OnAppCoreInstallClientModel(IWorkContext workContext, Protocol.Client.Framework.Types.OrganizationID organizationID)
		{
			this.OnInstallClientModel(workContext, organizationID);
		}

		/// <summary>
		/// Sealed so the wait-form registration cannot be skipped. OnApplicationInstall runs after
		/// it, so subclass registrations can rely on the wait form already being in the container.
		/// </summary>
		protected sealed override void OnAppCoreInstall(IWorkContext workContext)
		{
			//Register Test Application Selection Wait Form
			workContext.Container().Register(
				   Component.For<ITestApplicationSelectionWaitForm>().
					   ImplementedBy<TestApplicationSelectionWaitForm>().
					   DynamicParameters((IKernel kernel, Arguments d) =>
					   {
						   IMainFormService mainFormService = kernel.Resolve<IMainFormService>();
						   d["parentForm"] = mainFormService.GetMainForm();
						   return (IKernel k) => k.ReleaseComponent(mainFormService);
					   }
				   )
			   );

			this.OnApplicationInstall(workContext);
		}

		protected sealed override void InstallModelContainer(IWorkContext workContext)
		{
			OnInstallModelContainer(workContext);
		}

		protected sealed override void InstallDefaultDirectorInstaller(IWorkContext workContext)
		{
			OnInstallDefaultDirectorInstaller(workContext);
		}

		/// <summary>
		/// The descriptor is named "DefaultDirectorFtb1UI" and uses the installer from the
		/// overridable GetDefaultDirectorUIInstaller. Its feature installer list is empty.
		/// </summary>
		protected override Ralsanex.Protocol.Client.Framework.ISupportedUnitPresentation GetDefaultDirectorSupportedPresentation(IWorkContext workContext)
		{
			UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider> presentationDescriptor =
				new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
					"DefaultDirectorFtb1UI", this.GetDefaultDirectorUIInstaller(), new IFeaturePresentationInstaller[0]);

			return new Ftb1UIUnitPresentationSupportProvider(presentationDescriptor);
		}

		protected override UnitPresentationGroupID GetDefaultUnitPresentationGroupToActivate()
		{
			return Ftb1UnitPresentationGroupID.UI;
		}

		[CoverageExclude]
		protected virtual void OnApplicationInstall(IWorkContext workContext)
		{
		}

		protected virtual void OnInstallModelContainer(IWorkContext workContext)
		{
			workContext.Container().Register(
				ApplicationWindsorRegistrationHelper.
					RegisterModelContainer<ApplicationShellModelContainer>()
				);
		}

		protected virtual IDefaultDirectorPresentationInstaller GetDefaultDirectorUIInstaller()
		{
			return new ApplicationDefaultDirectorUIInstaller();
		}
		/// <summary>
		/// The parameters object is registered as a single instance, so every resolve gets the same
		/// organization ID, the name "Shell" and UnitType.Shell.
		/// </summary>
		protected sealed override void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
		{
			workContext.Container().Register(
				Component.For<IDbSelectionUnitInfoProcessor>().
				ImplementedBy<DbSelectionUnitInfoCtrl>()
				);

			workContext.Container().Register(
				Component.For<IDbSelectionUnitInfoCtrlParams>().
				Instance(new DbSelectionUnitInfoCtrlParams(id, "Shell", Protocol.Application.Core.UnitType.Shell))
				);
		}

		protected virtual void OnInstallDefaultDirectorInstaller(IWorkContext workContext)
		{
			// One transient component serves both service types, so each resolve creates a new
			// installer.
			workContext.Container().Register(Component.For<IDefaultDirectorInstaller, ApplicationCoreDefaultDirectorInstaller>().ImplementedBy<ApplicationCoreDefaultDirectorInstaller>().LifeStyle.Transient);
			// This names ApplicationDefaultDirectorUIInstaller directly. Overriding
			// GetDefaultDirectorUIInstaller therefore does not change this registration.
			workContext.Container().Register(Component.For<IDefaultDirectorPresentationInstaller>().ImplementedBy<ApplicationDefaultDirectorUIInstaller>().LifeStyle.Transient);
		}
		
		protected virtual void OnInstallClientModel(IWorkContext workContext, Ralsanex.Protocol.Client.Framework.Types.OrganizationID organizationID)
		{
		}
	}
}
