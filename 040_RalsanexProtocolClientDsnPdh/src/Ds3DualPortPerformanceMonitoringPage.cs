/*
 * Lays out a dual-port page holding two DualPortEpmsAppControlPage controls, one set to G826Ism
 * and one to M2100Ism. It registers both controls and exposes them as IDualPortEpmsAppControlView
 * so a presenter can bind to each one.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class Ds3DualPortPerformanceMonitoringPage : ApplicationPage, IDs3DualPortPerformanceMonitoringView
    {
        #region Variables
        #endregion

        #region Properties
        #endregion

        #region Methods
        public Ds3DualPortPerformanceMonitoringPage()
        {
            // The two controls are created inside InitializeComponent, so this call has to come
            // before they are registered.
            InitializeComponent();

            RegisterApplicationControl(m_g826IsmStandard);
            RegisterApplicationControl(m_m2100IsmStandard);
        }
        #endregion

        #region Event Handling Methods
        #endregion

        #region GUI Component Properties
        /// <summary>
        /// Gives presenters the interface rather than the concrete control type.
        /// </summary>
        public IDualPortEpmsAppControlView G826IsmControl
        {
            get { return m_g826IsmStandard; }
        }
        public IDualPortEpmsAppControlView M2100IsmControl
        {
            get { return m_m2100IsmStandard; }
        }
        #endregion

        #region Local variables
        #endregion
    }
}
