/*
 * Registers the pattern reporting feature's pieces in the Castle Windsor container held by the
 * work context: an adaptive content type, a presentation model publisher in the Report family, and
 * a layout organizer. The publisher and organizer registrations each bind their OrganizationID
 * dependency to this installer's Id. The feature is identified by the Name constant.
 */
using System.Windows.Forms;

using Castle.Core;
using Castle.MicroKernel.Registration;
using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Create the view instances and establish relationships with presenters and Guis
    /// </summary>
    [CoverageExcludeAttribute]
    public sealed class PatternFeatureReportInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        /// <summary>
        /// Reporting feature, Name constant
        /// </summary>
        public const string Name = "PatternReport";

        #region ApplicationCoreFeaturePresentationInstaller Members

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<PatternRxLiveTrafficAdaptiveContent>());
        }

        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            // DependsOn fixes the publisher's OrganizationID property to base.Id, so the container
            // supplies this feature's id for that dependency.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<PatternPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.Report)
                                                                        .DependsOn(Property.ForKey<OrganizationID>().Eq(base.Id)));
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            // Same OrganizationID binding as the publisher, so the layout organizer and the
            // publisher are tied to the same feature id.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<PatternFeatureReportLayoutOrganizer>().DependsOn(Property.ForKey<OrganizationID>().Eq(base.Id)));
        }

        #endregion

        /// <summary>
        /// Returns the name of this feature
        /// </summary>
        /// <returns>Returns unique string identifier</returns>
        protected override string OnGetFeatureName()
        {
            // Returns the public constant, so callers can refer to the feature by
            // PatternFeatureReportInstaller.Name without an instance.
            return PatternFeatureReportInstaller.Name;
        }

    }
}
