/*
 * Reuses the DSN/PDH BERT UI installer, swapping in the dual-Rx layout organizer and presentation
 * model publisher through its two install hooks.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Kernos.Framework.Core;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.Client.Telecom
{
	[CoverageExcludeAttribute]
    internal sealed class DsnPdhBertDualRxScenarioFtb1UIInstaller : DsnPdhBertScenarioFtb1UIInstaller
    {
        protected override void InstallDsnPdhLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhBertDualRxScenarioLayoutOrganizer>());
        }

        protected override void InstallDsnPdhModelPublisher(IWorkContext wc)
        {
            // The publisher is registered for the family of the Ftb1 UI presentation group.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhBertDualRxScenarioPresentationModelPublisher>(((ApplicationCoreUnitPresentationGroupID)Ftb1UnitPresentationGroupID.UI).Family));
        }
    }
}
