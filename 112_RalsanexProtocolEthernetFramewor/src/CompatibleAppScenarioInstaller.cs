/*
 * Adds scenario-specific registrations to the work context's Castle container while the
 * application core is being installed. Both base install steps are sealed here. The core install
 * step is forwarded to the virtual OnApplicationInstall. The selection-unit step registers the
 * DbSelectionUnitInfoCtrl processor and its parameters, then calls the overridable
 * availability-processor step.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1812", Justification = "CompatibleAppScenarioInstaller instantiated via reflection")]
    [CoverageExcludeAttribute]
	public abstract class CompatibleAppScenarioInstaller : ApplicationCoreScenarioInstaller
	{
		protected override sealed void OnAppCoreInstall(IWorkContext wc)
		{
			OnApplicationInstall(wc);
		}
		
		protected override sealed void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
		{	
			workContext.Container().Register(
		        Component.For<IDbSelectionUnitInfoProcessor>().ImplementedBy<DbSelectionUnitInfoCtrl>()
            );
	        // The parameters are registered as a fixed instance, so every resolved
	        // IDbSelectionUnitInfoProcessor sees the same organization id, the "Scenario" name and
	        // UnitType.Scenario.
	        workContext.Container().Register(
		        Component.For<IDbSelectionUnitInfoCtrlParams>().Instance(new DbSelectionUnitInfoCtrlParams(id, "Scenario", UnitType.Scenario))
            );

            OnInstallDbScenarioManagerAvailibilityProcessor(workContext, id);
		}	

		/// <summary>
		/// Empty hook for the core install step, which derived installers override to add their own
		/// registrations.
		/// </summary>
		protected virtual void OnApplicationInstall(IWorkContext wc)
		{
		}
		
		/// <summary>
		/// Registers one DbCompatibilityAppScenarioManagerAvailibilityProcessor component under two
		/// services, the generic availability-processor interface and
		/// IDbCompatibilityAppScenarioManagerAvailibilityProcessor, so either interface resolves
		/// through that single registration. An override replaces it unless the override calls
		/// base.
		/// </summary>
		protected virtual void OnInstallDbScenarioManagerAvailibilityProcessor(IWorkContext workContext, OrganizationID id)
		{
			workContext.Container().Register(
				Component.For<IDbApplicationScenarioManagerAvailibilityProcessor<ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider>,
					IDbCompatibilityAppScenarioManagerAvailibilityProcessor>()
					.ImplementedBy<DbCompatibilityAppScenarioManagerAvailibilityProcessor>()
					);    
		}	
	}
}
