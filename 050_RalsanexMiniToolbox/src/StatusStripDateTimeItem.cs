using System;
using System.Globalization;
using System.Windows.Forms;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// A status strip label showing the current time (short time pattern of the current culture),
    /// refreshed every second.
    /// </summary>
    public class StatusStripDateTimeItem : ToolStripStatusLabel
    {
        private readonly Timer timer = new Timer();
        private EDisplayDateTime displayDateTime;

        public StatusStripDateTimeItem(EDisplayDateTime displayDateTime)
        {
            this.timer.Interval = 1000;
            this.timer.Tick += delegate { this.UpdateText(); };
            this.DisplayDateTime = displayDateTime;
        }

        public EDisplayDateTime DisplayDateTime
        {
            get { return this.displayDateTime; }
            set
            {
                this.displayDateTime = value;
                this.timer.Enabled = value != EDisplayDateTime.DisplayNothing;
                this.UpdateText();
            }
        }

        private void UpdateText()
        {
            this.Text = this.displayDateTime == EDisplayDateTime.DisplayTime
                ? DateTime.Now.ToString("t", CultureInfo.CurrentCulture)
                : string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
