/*
 * Registers, for the report presentation group, the coupled scenario's report layout organizer and
 * presentation model publisher. It does this through the hooks that the SONET/DSn report installer
 * routes its sealed steps into.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal sealed class SonetDsnCoupledScenarioFtb1ReportInstaller : SonetDsnScenarioFtb1ReportInstaller
    {
        /// <summary>
        /// Unlike the UI installer, the layout organizer here is given a dependency that binds its
        /// OrganizationID to this installer's Id.
        /// </summary>
        protected override void InstallSonetDsnLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetDsnCoupledScenarioReportLayoutOrganizer>()
                    .DependsOn(Property.ForKey<OrganizationID>().Eq(Id))
                );
        }

        /// <summary>
        /// Publishes to the Report family of the unit presentation groups.
        /// </summary>
        protected override void InstallSonetDsnModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetDsnCoupledScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.Report.Family)
                );
        }
    }
}
