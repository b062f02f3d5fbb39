using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Platform.MCM.FTB500.UIControls
{
    /// <summary>
    /// A borderless modal box with a message, shown while the main view reads the licensing
    /// information.
    /// </summary>
    public class WaitMessageBox : Form
    {
        private readonly Label m_lblMessage;

        public WaitMessageBox()
        {
            m_lblMessage = new Label();
            m_lblMessage.AutoSize = true;
            m_lblMessage.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_lblMessage.Location = new Point(29, 50);
            Controls.Add(m_lblMessage);
            BackColor = Color.LightSteelBlue;
            ClientSize = new Size(480, 120);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Shows the box modally with the message; it returns once StopWait closes the box, and
        /// shows nothing when StopWait came first.
        /// </summary>
        public void StartWait(string waitMsg)
        {
            m_lblMessage.Text = waitMsg;
            if (!IsDisposed)
                ShowDialog();
        }

        private delegate void InvokeDelegate();

        /// <summary>
        /// May be called from any thread, and again once the box is gone (the main views call it
        /// twice); the box is closed and disposed on its own thread.
        /// </summary>
        public void StopWait()
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                Invoke(new InvokeDelegate(StopWait));
                return;
            }
            Close();
            Dispose();
        }
    }
}
