using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Represents an application report section that displays an E1 dual port performance monitoring report.
    /// </summary>
    public partial class E1DualPortPerformanceMonitoringReportSection : ApplicationReportSection, IE1DualPortPerformanceMonitoringView
    {
        #region Construction

        /// <summary>
        /// Constructs a <see cref="E1DualPortPerformanceMonitoringReportSection"/> object.
        /// </summary>
        public E1DualPortPerformanceMonitoringReportSection()
            : base()
        {
            // The designer must create the report controls before they are registered below.
            InitializeComponent();
            // This runs after InitializeComponent so that localized text can be applied to
            // controls that already exist. Right now it sets nothing.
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

        #region IE1DualPortPerformanceMonitoringView Members

        /// <summary>
        /// Accesses the G.826 / ISM EPMS control.
        /// </summary>
        public IDualPortEpmsAppControlView G826IsmControl
        {
            // The dual-port report section exposes dual-port controls, so a presenter for two
            // ports must be paired with it.
            get { return m_g826IsmStandard; }
        }

        /// <summary>
        /// Accesses the M.2100 / ISM EPMS control.
        /// </summary>
        public IDualPortEpmsAppControlView M2100IsmControl
        {
            get { return m_m2100IsmStandard; }
        }
        #endregion
    }
}
