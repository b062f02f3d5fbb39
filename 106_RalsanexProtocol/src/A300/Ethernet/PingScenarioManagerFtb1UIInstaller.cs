/*
 * Installs the ping scenario manager's UI. It registers the shared compatibility app scenario
 * manager layout organizer and presentation model publisher under the UI family, and no
 * ping-specific types.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// PingScenarioManagerFtb1UIInstaller Class
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class PingScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
    {
        #region Protected Methods

        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            // The compatibility base organizer is registered directly, not
            // PingScenarioManagerLayoutOrganizer.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
        }


        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }
        #endregion

    }
}
