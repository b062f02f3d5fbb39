/*
 * Installs the client side of the Smart Loopback scenario manager. It derives the default scenario
 * organization ID, registers the compatibility mounting processor, and registers fixed
 * selection-unit info with the localized name and 48x48 icon. The base installer calls each
 * override with the work context.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Castle.MicroKernel.Registration;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Existing design complies to platform installation scheme.")]
    [CoverageExcludeAttribute]
    internal sealed class SmartLoopbackScenarioManagerInstaller : CompatibilityAppScenarioManagerInstaller
    {
        protected override OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID)
        {
            // The new ID is built as a child of the given ID under the "SmartLoopback" name.
            return new OrganizationID(organizationID, "SmartLoopback");
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Existing design complies to platform installation scheme.")]
        protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            // Provides the IDbCompatibilityAppScenarioManagerMountingProcessor that the scenario's
            // mounting processor takes in its constructor.
            workContext.Container().Register(
                Component.For<IDbCompatibilityAppScenarioManagerMountingProcessor>()
                    .ImplementedBy<DbCompatibilityAppScenarioManagerMountingProcessor>());
        }

        protected override void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // Registered with Instance, so the container returns this one object instead of
            // building new ones.
            workContext.Container().Register(
                Component.For<IDbScenarioManagerSelectionUnitInfoCtrlParams>()
                    .Instance(new DbScenarioManagerSelectionUnitInfoCtrlParams(
                        id,
                        LanguageDesign_Ethernet.Design_Ethernet_ApplicationType_ApplicationTypeSmartLoopback,
                        UnitType.ScenarioManager,
                        Properties.Resources.SmartLoobackIcon48x48,
                        "EthernetTestApplication",
                        5)));
        }
    }
}
