using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;
using Ralsanex.Kernos.UI.WinForms.Properties;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Progress window of MessageDialogService: a title, a message and a running bar, with a
    /// Cancel button that closes it when cancel is supported.
    /// </summary>
    public class ActivityBar : XForm, IProgressView
    {
        private readonly Label m_labelMessage;
        private readonly ProgressBar m_progressBar;
        private readonly XButton m_buttonCancel;

        public ActivityBar(string title, string message, bool supportsCancel)
        {
            SuspendLayout();
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, supportsCancel ? 118 : 76);

            m_labelMessage = new Label { Text = message, Bounds = new Rectangle(10, 10, 300, 26) };
            m_progressBar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30, Bounds = new Rectangle(10, 42, 300, 22) };
            Controls.Add(m_labelMessage);
            Controls.Add(m_progressBar);

            if (supportsCancel)
            {
                m_buttonCancel = new XButton { Text = Resources.BtnCancel, Bounds = new Rectangle(205, 76, 105, 32) };
                m_buttonCancel.Click += (sender, e) => HideView();
                Controls.Add(m_buttonCancel);
            }
            ResumeLayout(false);
        }

        public event EventHandler ViewLoaded;

        /// <summary>
        /// Shows the window over the owner (a Form, else none); a modal one blocks until HideView.
        /// </summary>
        public void ShowView(IWindowView owner, bool modal)
        {
            if (modal)
                ShowDialog(owner as IWin32Window);
            else
                Show(owner as IWin32Window);
        }

        public void HideView()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ViewLoaded != null)
                ViewLoaded(this, EventArgs.Empty);
        }
    }
}
