using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Represents an application report section that displays an E1 port performance monitoring report.
    /// </summary>
    public partial class E1PerformanceMonitoringReportSection : ApplicationReportSection, IE1PerformanceMonitoringView
    {
        #region Construction

        /// <summary>
        /// Constructs a <see cref="E1PerformanceMonitoringReportSection"/> object.
        /// </summary>
        public E1PerformanceMonitoringReportSection()
            : base()
        {
            // The designer must create the report controls before they are registered below.
            InitializeComponent();
            // This runs after InitializeComponent so that localized text can be applied to
            // existing controls. Right now it sets nothing.
            LoadStrings();
            
            // Registering hands the report control to the section's report lifecycle; an
            // unregistered control would be laid out but never filled.
            RegisterApplicationReportControl(m_g826IsmStandard);
            RegisterApplicationReportControl(m_m2100IsmStandard);
        }

        /// <summary>
        /// Loads localized strings.
        /// </summary>
        private void LoadStrings()
        {
        }

        #endregion

        #region IE1PerformanceMonitoringView Members

        /// <summary>
        /// Accesses the G.826 / ISM EPMS control.
        /// </summary>
        public ISinglePortEpmsAppControlView G826IsmControl
        {
            // This single-port report section exposes single-port controls, matching
            // IE1PerformanceMonitoringView.
            get { return m_g826IsmStandard; }
        }

        /// <summary>
        /// Accesses the M.2100 / ISM EPMS control.
        /// </summary>
        public ISinglePortEpmsAppControlView M2100IsmControl
        {
            get { return m_m2100IsmStandard; }
        }
        #endregion
    }
}
