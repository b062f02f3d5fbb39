using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// The design location, size and font of a control, kept in its Tag so that DpiSetter scales
    /// from the design values each time instead of compounding.
    /// </summary>
    public class DpiSettings
    {
        public Point Location { get; set; }

        public Size Size { get; set; }

        public Font Font { get; set; }

        /// <summary>
        /// Records the design values of each child control (recursively) whose Tag is free.
        /// </summary>
        public void GetControlSettings(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.Tag == null)
                {
                    control.Tag = new DpiSettings { Location = control.Location, Size = control.Size, Font = control.Font };
                }

                this.GetControlSettings(control);
            }
        }

        /// <summary>
        /// Scales each child control (recursively) to the current DPI from its recorded values.
        /// </summary>
        public void SetControlSettings(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.Tag is DpiSettings)
                {
                    DpiSetter.SetSizeAndLocation(control);
                }

                this.SetControlSettings(control);
            }
        }
    }
}
