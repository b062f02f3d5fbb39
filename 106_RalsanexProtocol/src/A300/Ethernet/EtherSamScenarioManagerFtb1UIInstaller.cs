/*
 * Registers the FTB1 UI parts of the EtherSAM scenario manager in the work context's container. It
 * uses the generic compatibility-app layout organizer and presentation model publisher, not
 * EtherSAM-specific types.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Handles the Ftb1 scenario manager UI installation for the EtherSAM application.
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class EtherSamScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
    {
        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            // Registers the base CompatibilityAppScenarioManagerLayoutOrganizer, not the EtherSAM
            // layout organizer class.
            workContext.Container().Register(
                        ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // The model publisher is registered for the UI presentation family.
            workContext.Container().Register(
                        ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }
    }
}
