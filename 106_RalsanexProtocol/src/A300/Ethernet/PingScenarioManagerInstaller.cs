/*
 * Installs the model side of the ping scenario manager. It derives a "Ping" organization ID from
 * the parent ID, registers the compatibility mounting processor, and registers one fixed selection
 * unit info object.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class PingScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
    {
        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // Builds a child ID from the given ID and "Ping"; the parent ID is passed through
            // unchanged.
            return new OrganizationID(organizationID, "Ping");
        }
        protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            // Register Database Mounting Processor
            workContext.Container().Register(Component.For<IDbCompatibilityAppScenarioManagerMountingProcessor>().ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>());
        }
        protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // Instance registration returns this one object on every resolve. It carries the
            // organization ID, the ping title, the ScenarioManager unit type, the 48x48 ping icon,
            // "EthernetTools" and 0.
            workContext.Container().Register(Component.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>().Instance(new DbScenarioManagerSelectionUnitInfoCtrlParams(id, LanguagePing.Ping_Title, UnitType.ScenarioManager, Properties.Resources.Ping48x48, "EthernetTools", 0)));
        }
    }
}
