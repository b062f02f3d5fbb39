/*
 * A Windows Forms page with a single G829 SinglePortEpmsAppControlPage. It is registered after
 * InitializeComponent creates it and is exposed as G829IsmControl for the presenter to attach to.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class SectionRsPerformanceMonitoringPage : ApplicationPage, ISectionRsPerformanceMonitoringView
    {
        public SectionRsPerformanceMonitoringPage()
        {
            InitializeComponent();
            RegisterApplicationControl(m_g829IsmStandard);
        }

        #region ISectionRsPerformanceMonitoringView Members

        public ISinglePortEpmsAppControlView G829IsmControl
        {
            get { return m_g829IsmStandard; }
        }
        #endregion
    }
}
