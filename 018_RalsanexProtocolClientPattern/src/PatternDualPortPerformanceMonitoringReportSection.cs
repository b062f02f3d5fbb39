/*
 * Report section that shows dual-port performance monitoring results for two standards:
 * InitializeComponent builds two DualPortEpmsAppControlReportControl instances, set to
 * EpmsStandard.G821 and EpmsStandard.M2100Oosm. The constructor registers both with the base
 * section, and the view interface exposes each one so a presenter can fill it.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.Pattern
{
    public partial class PatternDualPortPerformanceMonitoringReportSection
        : ApplicationReportSection, IPatternDualPortPerformanceMonitoringView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatternDualPortPerformanceMonitoringReportSection"/> class.
        /// </summary>
        public PatternDualPortPerformanceMonitoringReportSection() 
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            LoadStrings();

            // Registration has to follow InitializeComponent, because the control fields stay null
            // until that call creates them.
            RegisterApplicationReportControl(m_g821IsmStandard);
            RegisterApplicationReportControl(m_m2100OosmStandard);
        }



        private void LoadStrings()
        {
        }
        #region IPatternDualPortPerformanceMonitoringView Members

        public IDualPortEpmsAppControlView G821IsmControl
        {
            get { return m_g821IsmStandard; }
        }

        public IDualPortEpmsAppControlView M2100OosmIsmControl
        {
            get { return m_m2100OosmStandard; }
        }

        #endregion
    }
}
