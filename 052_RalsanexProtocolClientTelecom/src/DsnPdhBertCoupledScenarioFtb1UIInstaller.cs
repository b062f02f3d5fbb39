/*
 * Overrides two install steps of the base DSN/PDH BERT FTB1 UI installer so that the coupled
 * scenario's layout organizer and presentation model publisher are registered in the work
 * context's Windsor container.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Castle.Windsor;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertCoupledScenarioFtb1UIInstaller : DsnPdhBertScenarioFtb1UIInstaller
    {

        protected override void InstallDsnPdhLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhBertCoupledScenarioLayoutOrganizer>());
        }

        protected override void InstallDsnPdhModelPublisher(IWorkContext wc)
        {
            // The publisher is registered under the FTB1 unit UI family group ID.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhBertCoupledScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family));
        }
    }
}
