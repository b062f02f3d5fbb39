/*
 * Installs the trace route scenario manager's client side. It derives the default scenario
 * organization ID, registers the compatibility mounting processor and model container, and
 * registers one fixed set of selection unit parameters.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExclude]
    internal sealed class TraceRouteScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
    {
        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // The new ID is built from the given parent ID plus the "TraceRoute" segment.
            return new OrganizationID(organizationID, "TraceRoute");
        }

        protected override void OnInstallClientModel(Kernos.Framework.Core.IWorkContext workContext, OrganizationID organizationID)
        {
            // The generic compatibility processor is used here; the trace route specific processor
            // is registered by the scenario installer instead.
            workContext.Container().Register(
                    Component.For<IDbCompatibilityAppScenarioManagerMountingProcessor>().ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>()
                );
        }

        protected override void InstallModelContainer(Kernos.Framework.Core.IWorkContext workContext)
        {
            workContext.Container().Register(                
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioManagerModelContainer>()
                );
        }

        protected override void OnInstallSelectionUnitInfoCtrlParams(Kernos.Framework.Core.IWorkContext workContext, OrganizationID id)
        {
            // Instance registration hands every resolver this single object. It is built with the
            // manager's ID, the trace route text resource, the scenario manager unit type, the
            // 48x48 icon, the string "EthernetTools" and the value 1.
            workContext.Container().Register(
                    Component.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>().Instance(
                        new DbScenarioManagerSelectionUnitInfoCtrlParams(
                                 id,
                                 Ralsanex.Protocol.Design.Presentation.LanguagePing.Ping_PingTool_TraceRoute,
                                 UnitType.ScenarioManager,
                                 Properties.Resources.TraceRoute48x48,
                                 "EthernetTools",
                                 1)
                    )
                );
        }
    }
}
