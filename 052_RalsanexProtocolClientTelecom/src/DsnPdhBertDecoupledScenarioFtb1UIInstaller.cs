/*
 * Registers the decoupled layout organizer and presentation model publisher in the work context's
 * container. They take the place of the two DSn/PDH hooks of the FTB1 UI installer this class
 * extends.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertDecoupledScenarioFtb1UIInstaller : DsnPdhBertScenarioFtb1UIInstaller
    {
        protected override void InstallDsnPdhLayoutOrganizer(Kernos.Framework.Core.IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhBertDecoupledScenarioLayoutOrganizer>());
        }

        protected override void InstallDsnPdhModelPublisher(Kernos.Framework.Core.IWorkContext wc)
        {
            // The publisher is registered under the UI family of the FTB1 unit presentation group
            // ID.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher <
                  DsnPdhBertDecoupledScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family));
        }
    }
}
