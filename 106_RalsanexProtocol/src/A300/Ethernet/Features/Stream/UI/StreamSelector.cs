using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI
{
    /// <summary>
    /// Stream selector of the traffic pages: a label over a row of ten push-down buttons, one per stream, numbered
    /// 1 to 10, one checked at a time. The page labels the first one, subscribes to the buttons' CheckedChangeCommitted
    /// through StreamPanel and checks the button of the selected stream.
    /// </summary>
    public class StreamSelector : UserControl
    {
        private readonly Label m_streamLabel = new Label();
        private readonly FlowLayoutPanel m_streamPanel = new FlowLayoutPanel();
        private readonly PushDownButton[] m_streamButtons = new PushDownButton[10];

        public StreamSelector()
        {
            m_streamLabel.AutoSize = true;
            m_streamLabel.Dock = DockStyle.Top;
            m_streamPanel.Dock = DockStyle.Fill;
            m_streamPanel.WrapContents = false;
            m_streamPanel.AutoSize = true;
            for (int i = 0; i < m_streamButtons.Length; i++)
            {
                m_streamButtons[i] = new PushDownButton();
                m_streamButtons[i].Name = "StreamButton" + (i + 1);
                m_streamButtons[i].Text = (i + 1).ToString();
                m_streamButtons[i].Size = new Size(36, 30);
                m_streamButtons[i].CheckedChanged += StreamButton_CheckedChanged;
                m_streamPanel.Controls.Add(m_streamButtons[i]);
            }
            Controls.Add(m_streamPanel);
            Controls.Add(m_streamLabel);
            AutoSize = true;
        }

        /// <summary>One stream is selected at a time: checking a button releases the others.</summary>
        private void StreamButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((PushDownButton)sender).Checked)
                foreach (PushDownButton button in m_streamButtons)
                    if (button != sender)
                        button.Checked = false;
        }

        public Label StreamLabel { get { return m_streamLabel; } }
        public FlowLayoutPanel StreamPanel { get { return m_streamPanel; } }
        public PushDownButton StreamButton1 { get { return m_streamButtons[0]; } }
        public PushDownButton StreamButton2 { get { return m_streamButtons[1]; } }
        public PushDownButton StreamButton3 { get { return m_streamButtons[2]; } }
        public PushDownButton StreamButton4 { get { return m_streamButtons[3]; } }
        public PushDownButton StreamButton5 { get { return m_streamButtons[4]; } }
        public PushDownButton StreamButton6 { get { return m_streamButtons[5]; } }
        public PushDownButton StreamButton7 { get { return m_streamButtons[6]; } }
        public PushDownButton StreamButton8 { get { return m_streamButtons[7]; } }
        public PushDownButton StreamButton9 { get { return m_streamButtons[8]; } }
        public PushDownButton StreamButton10 { get { return m_streamButtons[9]; } }
    }
}
