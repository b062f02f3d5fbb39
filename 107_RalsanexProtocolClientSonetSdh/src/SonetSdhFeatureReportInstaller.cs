/*
 * Installs the report side of the SONET/SDH feature into the Castle Windsor container. One
 * override registers SonetSdhPresentationModelPublisher for the report presentation family, and
 * another registers SonetSdhFeatureReportLayoutOrganizer. Both bind their OrganizationID
 * dependency to this installer's Id, and the feature name returned is the Name constant.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Castle.MicroKernel.Registration;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework.Types;

    [CoverageExclude]
    public sealed class SonetSdhFeatureReportInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        public const string Name = "SonetSdhTxRxReport";

        protected override void OnApplicationInstall(IWorkContext wc)
        {
        }

        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            // DependsOn with a property keyed by the OrganizationID type supplies this.Id for that
            // dependency when the container resolves the publisher.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetSdhPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.Report).DependsOn(Property.ForKey<OrganizationID>().Eq(this.Id)));
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhFeatureReportLayoutOrganizer>().DependsOn(Property.ForKey<OrganizationID>().Eq(this.Id)));
        }

        protected override string OnGetFeatureName()
        {
            return Name;
        }
    }
}
