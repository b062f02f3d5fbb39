/*
 * Registers the DSN PDH report feature, named DsnPdhRxReport, in the container of the given work
 * context. One hook registers a presentation model publisher for the Report family and the other a
 * layout organizer; both have their OrganizationID property tied to this installer's Id.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Installs the DSN PDH feature reports and factories.
    /// </summary>
    [CoverageExcludeAttribute]
    public sealed class DsnPdhFeatureReportInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        #region Constants

        /// <summary>
        /// Returned by OnGetFeatureName.
        /// </summary>
        public const string Name = "DsnPdhRxReport";

        #endregion

        #region methods
        
        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            // DependsOn sets the publisher's OrganizationID property to this installer's Id.
            wc.Container().Register
            (
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.Report)
                                          .DependsOn(Castle.MicroKernel.Registration.Property.ForKey<OrganizationID>().Eq(Id))
            );
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            // The organizer gets the same OrganizationID as the publisher.
            wc.Container().Register
            (
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhFeatureReportLayoutOrganizer>()
                                          .DependsOn(Castle.MicroKernel.Registration.Property.ForKey<OrganizationID>().Eq(Id))
            );
        }

        protected override string OnGetFeatureName()
        {
            return Name;
        }

        #endregion
    }

}
