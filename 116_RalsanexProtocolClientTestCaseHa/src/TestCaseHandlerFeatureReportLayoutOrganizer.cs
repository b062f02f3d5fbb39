/*
 * Adds a test results section to a report organization and removes it again. Initialization
 * creates the section's view ID and a builder for TestResultsReportSection with
 * TestResultsReportPresenter, then registers that builder as a static builder. Activation adds the
 * builder to the workspace named by TestResultsWorkspaceID, at TestResultReportPosition.
 * Deactivation removes the section by its ID, and uninitialization drops both references. Both
 * properties are read only on activation, so they must be set before then.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Defines an implementation of ITestCaseHandlerFeatureReportLayoutOrganizer.
    /// </summary>
    public sealed class TestCaseHandlerFeatureReportLayoutOrganizer : ApplicationCoreReportLayoutOrganizer, ITestCaseHandlerFeatureReportLayoutOrganizer
    {
        /// <summary>
        /// Created in OnApplicationInitialize, and needed by OnApplicationDeactivate to remove the
        /// section.
        /// </summary>
        private ViewID m_testResultsSectionID;
        private IApplicationReportSectionBuilder m_testResultsSectionBuilder;
        
        #region Public Methods

        public TestCaseHandlerFeatureReportLayoutOrganizer(OrganizationID organizationID, IApplicationCoreReportLayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider)
        {
        }

        protected override void OnApplicationPreInitialize()
        {
        }

        protected override void OnApplicationInitialize()
        {
            // The view context is built from this organizer's OrganizationID, which ties the
            // section ID to this organization.
            m_testResultsSectionID = ReportBuildingServices.CreateViewID(typeof(TestResultsReportSection), new ViewContext(OrganizationID));
            m_testResultsSectionBuilder =
                ReportBuilderFactory.CreateApplicationReportSectionBuilder<TestResultsReportSection, TestResultsReportPresenter, ITestResultsReportModelProvider, ITestResultsReportView>(m_testResultsSectionID);

            RegisterStaticBuilder(m_testResultsSectionBuilder);
        }

        protected override void OnApplicationUninitialize()
        {
            m_testResultsSectionID = null;
            m_testResultsSectionBuilder = null;
        }

        protected override void OnApplicationActivate()
        {
            // Title numbering and indentation are disabled; of all the layout arguments, only the
            // position comes from a property set on this organizer.
            var reportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(false, Protocol.Application.Report.TitleNumberingMode.Disabled, Application.Report.TitleIndentationMode.Disabled, false, string.Empty, false, TestResultReportPosition);

            SectionRegistration.Add(m_testResultsSectionBuilder, reportSectionViewInfo, TestResultsWorkspaceID);
        }

        protected override void OnApplicationDeactivate()
        {
            // Registration is added by builder but removed by section ID, so both fields must
            // still be set at deactivation.
            SectionRegistration.Remove(m_testResultsSectionID);
        }

        #endregion Public Methods
        #region Public Properties

        /// <summary>
        /// Setters are public and getters are private, so callers configure these values but only
        /// the organizer reads them.
        /// </summary>
        public ViewID TestResultsWorkspaceID { private get; set; }
        public uint TestResultReportPosition { private get; set; }
        
        #endregion
    }
}
