/*
 * A report section that places one G829 report control in its detail band. It exposes that control
 * through the same view interface as the Section/RS page, so the Section/RS presenter can drive it
 * too.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class SectionRsPerformanceMonitoringReportSection : ApplicationReportSection, ISectionRsPerformanceMonitoringView
    {
        public SectionRsPerformanceMonitoringReportSection()
        {
            InitializeComponent();
            LoadStrings();
            // Registration follows InitializeComponent because that call creates
            // m_g829IsmStandard.
            RegisterApplicationReportControl(m_g829IsmStandard);
        }

        void LoadStrings()
        {
        }

        #region ISectionRsPerformanceMonitoringView Members
        public ISinglePortEpmsAppControlView G829IsmControl
        {
            get { return m_g829IsmStandard; }
        }
        #endregion
    }
}
