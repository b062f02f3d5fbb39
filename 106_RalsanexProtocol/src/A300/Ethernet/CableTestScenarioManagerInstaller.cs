/*
 * Installs the cable test scenario manager. It forms the default scenario's organization ID,
 * registers the compatibility scenario manager mounting processor, and registers fixed
 * selection-unit parameters that describe the cable test entry.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class CableTestScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
    {
        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // Builds the scenario's ID from the given organization ID and the name CableTest.
            return new OrganizationID(organizationID, "CableTest");
        }

        protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            workContext.Container().Register(
                Component.For<IDbCompatibilityAppScenarioManagerMountingProcessor>()
                    .ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>());
        }

        protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // Registered as a prebuilt instance, so every resolve returns this one object. It
            // carries the localized cable test title, the scenario manager unit type, the 48x48
            // icon, the group name and the value 2, all as given here.
            workContext.Container().Register(
                Component.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>().Instance(
                    new DbScenarioManagerSelectionUnitInfoCtrlParams(id,
                                                 LanguageCableTest.CableTest_Title,
                                                 UnitType.ScenarioManager,
                                                 Properties.Resources.CableTestIcon48x48,
                                                 "EthernetTools",
                                                 2)));
        }
    }
}
