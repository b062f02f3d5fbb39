/*
 * Registers the report-side layout organizer and presentation model publisher for the SONET/DSn
 * through scenario, using the two install hooks of its base installer.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    sealed class SonetDsnThroughScenarioFtb1ReportInstaller : SonetDsnScenarioFtb1ReportInstaller
    {
        protected override void InstallSonetDsnLayoutOrganizer(IWorkContext wc)
        {
            // The layout organizer's OrganizationID property is bound to this installer's Id, and
            // the publisher below is registered under the report family.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetDsnThroughScenarioReportLayoutOrganizer>()
                    .DependsOn(Property.ForKey<Protocol.Client.Framework.Types.OrganizationID>().Eq(Id)));
        }

        protected override void InstallSonetDsnModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetDsnThroughScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.Report.Family));
        }
    }
}
