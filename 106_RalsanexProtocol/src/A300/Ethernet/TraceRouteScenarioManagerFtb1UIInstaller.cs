/*
 * Registers the UI side of the trace route scenario manager in the work context container: its
 * layout organizer and its presentation model publisher for the UI family.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExclude]
    internal sealed class TraceRouteScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
    {
        protected override void InstallLayoutOrganizer(Kernos.Framework.Core.IWorkContext workContext)
        {
            workContext.Container().Register(                
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<TraceRouteScenarioManagerLayoutOrganizer>()
                );
        }

        protected override void InstallModelPublisher(Kernos.Framework.Core.IWorkContext workContext)
        {
            // The publisher is bound to ApplicationCoreUnitPresentationFamily.UI, matching the
            // Ftb1 UI descriptor that owns this installer.
            workContext.Container().Register(                
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<TraceRouteScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
                );
        }
    }       
}
