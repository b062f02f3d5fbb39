using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    /// <summary>
    /// EPMS counters of two ports side by side: a single port page a port, laid out for the same
    /// standard; the view items of each port are those of its page.
    /// </summary>
    public class DualPortEpmsAppControlPage : ApplicationControl, IDualPortEpmsAppControlView, IApplicationViewContent
    {
        private readonly SinglePortEpmsAppControlPage m_port1 = new SinglePortEpmsAppControlPage();
        private readonly SinglePortEpmsAppControlPage m_port2 = new SinglePortEpmsAppControlPage();

        public DualPortEpmsAppControlPage()
        {
            m_port1.Dock = DockStyle.Left;
            m_port2.Dock = DockStyle.Fill;
            Controls.Add(m_port2);
            Controls.Add(m_port1);
            RegisterApplicationControl(m_port1);
            RegisterApplicationControl(m_port2);
        }

        /// <summary>Lays out both ports for the standard; set it before the controls are wrapped.</summary>
        public EpmsStandard Standard
        {
            get { return m_port1.Standard; }
            set
            {
                m_port1.Standard = value;
                m_port2.Standard = value;
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            m_port1.Width = Width / 2;
        }

        public IEpmsViewItemGroup Port1NearEndViewItems
        {
            get { return m_port1.NearEndViewItems; }
        }

        public IEpmsViewItemGroup Port1FarEndViewItems
        {
            get { return m_port1.FarEndViewItems; }
        }

        public IEpmsViewItemGroup Port2NearEndViewItems
        {
            get { return m_port2.NearEndViewItems; }
        }

        public IEpmsViewItemGroup Port2FarEndViewItems
        {
            get { return m_port2.FarEndViewItems; }
        }
    }
}
