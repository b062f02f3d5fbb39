using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A wait message with a progress bar under it; Min, Max, Value, Style and
    /// MarqueeAnimationSpeed are those of the bar.
    /// </summary>
    public class WaitProgressMessageBoxForm : WaitMessageBoxForm
    {
        private readonly ProgressBar m_progressBar;

        public WaitProgressMessageBoxForm()
        {
            m_progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 18 };
            Controls.Add(m_progressBar);
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + m_progressBar.Height);
        }

        public WaitProgressMessageBoxForm(string message, int minValue, int maxValue)
            : this()
        {
            Text = message;
            Min = minValue;
            Max = maxValue;
        }

        public WaitProgressMessageBoxForm(string message, int minValue, int maxValue, int currentValue)
            : this(message, minValue, maxValue)
        {
            Value = currentValue;
        }

        public int Min
        {
            get { return m_progressBar.Minimum; }
            set { m_progressBar.Minimum = value; }
        }

        public int Max
        {
            get { return m_progressBar.Maximum; }
            set { m_progressBar.Maximum = value; }
        }

        public int Value
        {
            get { return m_progressBar.Value; }
            set { m_progressBar.Value = value; }
        }

        public ProgressBarStyle Style
        {
            get { return m_progressBar.Style; }
            set { m_progressBar.Style = value; }
        }

        public int MarqueeAnimationSpeed
        {
            get { return m_progressBar.MarqueeAnimationSpeed; }
            set { m_progressBar.MarqueeAnimationSpeed = value; }
        }

        protected override Rectangle MessageBounds
        {
            get
            {
                Rectangle bounds = ClientRectangle;
                bounds.Height -= m_progressBar.Height;
                return bounds;
            }
        }
    }
}
