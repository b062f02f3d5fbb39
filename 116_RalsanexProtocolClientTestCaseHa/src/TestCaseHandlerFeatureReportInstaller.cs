/*
 * Registers the report presentation of the test case handler feature in the Windsor container: a
 * model publisher in the Report presentation family and a layout organizer, both given this
 * installer's Id as their OrganizationID. It also reports the feature name.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    [CoverageExclude]
    public sealed class TestCaseHandlerFeatureReportInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        public const string Name = "TestCaseHandler";

        /// <summary>
        /// Left empty: at this stage the feature registers nothing beyond the publisher and the
        /// layout organizer.
        /// </summary>
        protected override void OnApplicationInstall(IWorkContext wc)
        {

        }

        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            // DependsOn supplies Id for the OrganizationID dependency, so the resolved component
            // is bound to this installer's organization.
            wc.Container().Register( ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<TestCaseHandlerModelPublisher>( ApplicationCoreUnitPresentationFamily.Report )
                                                                         .DependsOn(Property.ForKey<OrganizationID>().Eq(Id)) ); 
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register( ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<TestCaseHandlerFeatureReportLayoutOrganizer>()
                                                                         .DependsOn(Property.ForKey<OrganizationID>().Eq(Id)) );
        }

        protected override string OnGetFeatureName()
        {
            return Name;
        }
    }
}
