/*
 * Exposes the page's two designer-built EPMS panels to a presenter through the view interface. The
 * constructor creates the controls and registers each with the page base, and the properties then
 * return those same instances typed as the panel view interface.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class Ds3PerformanceMonitoringPage : ApplicationPage, IDs3PerformanceMonitoringView
    {
        #region Construction

        /// <summary>
        /// Constructs a <see cref="Ds3PerformanceMonitoringPage"/> object.
        /// </summary>
        public Ds3PerformanceMonitoringPage()
            : base()
        {
            // This must run first because the panel fields stay null until it creates them, so
            // registering them earlier would pass null.
            InitializeComponent();
            RegisterApplicationControl(m_g826IsmStandard);
            RegisterApplicationControl(m_m2100IsmStandard);
        }

        #endregion

        #region IDs3PerformanceMonitoringView Members

        /// <summary>
        /// Accesses the G.826/ISM EPMS control.
        /// </summary>
        public ISinglePortEpmsAppControlView G826IsmControl
        {
            get { return m_g826IsmStandard; }
        }

        /// <summary>
        /// Accesses the M.2100/ISM EPMS control.
        /// </summary>
        public ISinglePortEpmsAppControlView M2100IsmControl
        {
            get { return m_m2100IsmStandard; }
        }

        #endregion
    }
}
