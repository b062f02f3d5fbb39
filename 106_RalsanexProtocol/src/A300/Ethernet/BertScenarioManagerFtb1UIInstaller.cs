/*
 * Registers the UI-side pieces of the Bert scenario manager in the work context's Castle Windsor
 * container through the two hooks its base installer calls. One hook adds a layout organizer and
 * the other a presentation model publisher. Both register the shared compatibility-app types, not
 * Bert-specific ones.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExcludeAttribute]
    internal sealed class BertScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
    {
        #region CompatibilityAppScenarioManagerUIInstaller implementation

        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // The publisher is registered under the UI presentation family.
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }

        #endregion
    }
}
