using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A navigation stop and its location relative to the zone that searches it.
    /// </summary>
    public class RelativeControlLocation
    {
        private readonly Control m_control;
        private readonly Point m_location;

        public RelativeControlLocation(Control control, Point location)
        {
            m_control = control;
            m_location = location;
        }

        public Control Control
        {
            get { return m_control; }
        }

        /// <summary>
        /// The control's bounds in the coordinates of the zone.
        /// </summary>
        public Rectangle Bounds
        {
            get { return new Rectangle(m_location, m_control.Size); }
        }
    }
}
