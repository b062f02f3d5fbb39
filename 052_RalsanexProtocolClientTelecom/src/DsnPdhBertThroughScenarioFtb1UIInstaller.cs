/*
 * Registers the through scenario's layout organizer and presentation model publisher in the work
 * context's container, filling two hooks of the base DS-n/PDH BERT FTB1 UI installer.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Kernos.Framework.Core;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertThroughScenarioFtb1UIInstaller : DsnPdhBertScenarioFtb1UIInstaller
    {
        protected override void InstallDsnPdhLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhBertThroughScenarioLayoutOrganizer>());
        }

        protected override void InstallDsnPdhModelPublisher(IWorkContext wc)
        {
            // The publisher is registered under the FTB1 unit presentation group's UI family.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhBertThroughScenarioPresentationModelPublisher>(
                        Ftb1UnitPresentationGroupID.UI.Family));
        }
    }
}
