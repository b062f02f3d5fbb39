using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    /// One row of the copy service page: the service number, a tick box that marks it as a copy target, and the
    /// service name. The row of the copy source cannot be ticked; a service the source's display state hides or
    /// greys out is hidden or greyed out the same way.
    /// </summary>
    public class StreamCopyDestinationItem : UserControl
    {
        private readonly FilterStreamNumber m_streamNo;
        private readonly CheckBox m_checkBox = new CheckBox();
        private readonly Label m_serviceName = new Label();

        public StreamCopyDestinationItem(FilterStreamNumber streamNo)
        {
            m_streamNo = streamNo;
            m_checkBox.Text = streamNo.StreamNumber.ToString();
            m_checkBox.Location = new Point(0, 0);
            m_checkBox.Size = new Size(60, 25);
            m_serviceName.Location = new Point(64, 4);
            m_serviceName.AutoSize = true;
            Controls.Add(m_checkBox);
            Controls.Add(m_serviceName);
        }

        public FilterStreamNumber StreamNo
        {
            get { return m_streamNo; }
        }

        public bool Selected
        {
            get { return m_checkBox.Checked; }
        }

        public void UpdateObjectStates(bool isSource, DisplayState displayState, string serviceName)
        {
            m_serviceName.Text = serviceName;
            Visible = displayState != DisplayState.Unsupported;
            m_checkBox.Enabled = !isSource && displayState != DisplayState.Unapplicable;
            if (!m_checkBox.Enabled)
            {
                m_checkBox.Checked = false;
            }
        }
    }
}
