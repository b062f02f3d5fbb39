/*
 * Each override adds one registration to the container taken from the work context: the
 * compatibility scenario manager layout organizer, and the compatibility scenario manager
 * presentation model publisher bound to the UI presentation family.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    [CoverageExclude]
    internal sealed class CableTestScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
    {
#region CableTestScenarioManagerFtb1UITabInstaller members

        /// <summary>
        /// The compatibility scenario manager layout organizer is registered unchanged; the cable
        /// test scenario manager gets no organizer type of its own.
        /// </summary>
        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(
                    ApplicationCoreUnitPresentationFamily.UI));
        }

#endregion CableTestScenarioManagerFtb1UITabInstaller members
    }
}
