/*
 * Sets up the EtherSAM scenario manager in the container. It names the default scenario, registers
 * the mounting processor and the model container, and registers the parameters that describe the
 * selection unit.
 */
using Ralsanex.Kernos.Framework.Core;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.A300.Ethernet.Properties;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>Installer of the EtherSam application.</summary>
    [CoverageExcludeAttribute]
    internal sealed class EtherSamScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
    {
        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // The default scenario's ID is a child of the given organization ID, using the segment
            // "EtherSam".
            return new OrganizationID(organizationID, "EtherSam");
        }

        protected override void OnInstallClientModel(IWorkContext workContext, Client.Framework.Types.OrganizationID organizationID)
        {
			// Maps the mounting processor interface to its database implementation. The ID
			// argument goes unused here.
			workContext.Container().Register(Component.For<IDbCompatibilityAppScenarioManagerMountingProcessor>().ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            // Uses the shared compatibility-app model container, not a type of its own.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioManagerModelContainer>());
        }

        protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // The parameters are registered as one fixed instance. They carry the given ID, the
            // full EtherSAM name from the language resources, the ScenarioManager unit type, the
            // EtherSAM icon, the "EthernetTestApplication" string and a final 0.
            workContext.Container().Register(Component. For<IDbScenarioManagerSelectionUnitInfoCtrlParams>()
                .Instance(new DbScenarioManagerSelectionUnitInfoCtrlParams(id,
                                                                           LanguageDesign_Ethernet.Design_Ethernet_ApplicationType_ApplicationTypeEtherSAMFullName,
                                                                           UnitType.ScenarioManager,
                                                                           Resources.EtherSAM,
                                                                           "EthernetTestApplication",
                                                                           0)));
        }
    }
}
