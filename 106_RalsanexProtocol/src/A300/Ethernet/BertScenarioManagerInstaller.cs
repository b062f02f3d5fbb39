/*
 * Installs the client-side model of the Bert scenario manager into the work context's Windsor
 * container through hooks its base installer calls. It derives the default scenario organization
 * ID, registers the mounting processor and the model container, and registers a fixed instance of
 * selection-unit parameters.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class BertScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
    {
        #region CompatibilityAppScenarioManagerInstaller implementation

        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // Builds the default scenario ID from the given organization ID plus the name Bert.
            return new OrganizationID(organizationID, "Bert");
        }

        protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            workContext.Container().Register(Component.For<IDbCompatibilityAppScenarioManagerMountingProcessor>().ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>());
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioManagerModelContainer>());
        }

        protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // One pre-built instance is registered, so every resolve gets the same parameters.
            // They are the given ID, the Bert application-type text, the scenario-manager unit
            // type, the 48x48 Bert icon, the name EthernetTestApplication and the value 2.
            workContext.Container().Register(
                Component.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>().Instance(new DbScenarioManagerSelectionUnitInfoCtrlParams(id, LanguageDesign_Ethernet.Design_Ethernet_ApplicationType_ApplicationTypeBert, UnitType.ScenarioManager, Properties.Resources.BertIcon48x48, "EthernetTestApplication", 2)));
        }

        #endregion
    }
}
