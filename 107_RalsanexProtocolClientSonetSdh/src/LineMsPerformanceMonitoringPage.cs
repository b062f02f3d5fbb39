/*
 * A Windows Forms page holding one SinglePortEpmsAppControlPage per standard. Both are registered
 * as application controls and exposed through the view interface so a presenter can attach to
 * each.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class LineMsPerformanceMonitoringPage : ApplicationPage, ILineMsPerformanceMonitoringView
    {
        public LineMsPerformanceMonitoringPage()
        {
            InitializeComponent();
            // Registration comes after InitializeComponent because that call creates both
            // controls.
            RegisterApplicationControl(m_g829IsmStandard);
            RegisterApplicationControl(m_m2101IsmStandard);
        }

        #region ILineMsPerformanceMonitoringView Members

        public ISinglePortEpmsAppControlView G829IsmControl
        {
            get { return m_g829IsmStandard; }
        }

        public ISinglePortEpmsAppControlView M2101IsmControl
        {
            get { return m_m2101IsmStandard; }
        }
        #endregion
    }
}
