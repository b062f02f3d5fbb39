using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Through, DSN/PDH scenario report presentation specification set.
    /// In the Inventory it is implicitly bound to any feature
    /// </summary>
    [CoverageExclude]
    internal sealed class DsnPdhBertThroughScenarioFtb1ReportInstaller : DsnPdhBertScenarioFtb1ReportInstaller
    {
        // Other methods are from base class!

        protected override void InstallDsnPdhBertLayoutOrganizer(IWorkContext wc)
        {
            // Binds the layout organizer to this installer's Id so that it serves only this report
            // presentation; the cast is needed to reach DependsOn on the returned registration.
            wc.Container().Register(((ComponentRegistration<object>)ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhBertThroughScenarioReportLayoutOrganizer>()).DependsOn(Property.ForKey<OrganizationID>().Eq(Id)));
        }

        /// <summary>
        /// The publisher is registered under the report presentation group's family, so only report
        /// presentations receive this scenario's model.
        /// </summary>
        protected override void InstallDsnPdhBertModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhBertThroughScenarioPresentationModelPublisher>(((ApplicationCoreUnitPresentationGroupID)Ftb1UnitPresentationGroupID.Report).Family));
        }
    }
}
