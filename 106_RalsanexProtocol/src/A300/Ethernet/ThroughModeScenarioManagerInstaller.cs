/*
 * Registers the client side of the through-mode scenario manager: its organization ID, its
 * mounting processor and the parameters for its entry in the selection unit.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.A300.Ethernet.Properties;

namespace Ralsanex.Protocol.A300.Ethernet
{
	[CoverageExcludeAttribute]
	internal sealed class ThroughModeScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
	{
		protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
		{
			// Derives a child ID named ThroughMode from the given organization ID.
			return new OrganizationID(organizationID, "ThroughMode");
		}

		protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
		{
            // Supplies the IDbCompatibilityAppScenarioManagerMountingProcessor that
            // DbThroughModeScenarioMountingProcessor takes in its constructor.
            workContext.Container().Register(new IRegistration[] 
						{ 
							Component.For<IDbCompatibilityAppScenarioManagerMountingProcessor>().ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>()
						});
		}

		protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
		{
            // Registers one ready-made instance, so every resolve gets the same parameters: the
            // given ID, the localized through-mode title, the scenario manager unit type, the
            // 48x48 icon and the fixed name and number that follow.
            workContext.Container().Register(new IRegistration[] 
						{ 
							Component.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>().Instance(
									new DbScenarioManagerSelectionUnitInfoCtrlParams(
										id,
										LanguageDesign_Ethernet.Design_Ethernet_EthernetThroughMode,
										UnitType.ScenarioManager,
                                        Resources.ThroughModeIcon48x48,
										"EthernetTestApplication",
										4))
						});
		}
	}
}
