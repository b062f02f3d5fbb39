/*
 * Holds a sidebar control's top, height, anchoring and enabled state in one of two modes. When
 * built from plain values, it keeps them in its own fields. When built around a Control, each
 * property reads and writes that control directly. The mode is fixed at construction, because the
 * control reference is set only by the internal constructor and never changed afterwards.
 */
using System;
using System.Windows.Forms;
namespace Ralsanex.Kernos.UI.Framework
{
    public class SidebarControlAttributes
    {
        private int m_top;
        private int m_height;
        private AnchorStyles m_anchorStyles;
        private bool m_enabled;

        /// <summary>
        /// Null in value mode; when set, the four value fields are bypassed and stay at their
        /// defaults.
        /// </summary>
        private Control m_sideBarControl;

        internal SidebarControlAttributes(Control sideBarControl)
        {
            m_sideBarControl = sideBarControl;
        }
        /// <summary>
        /// In value mode, the object is not anchored and is disabled unless the four-argument
        /// constructor supplies other values.
        /// </summary>
        public SidebarControlAttributes(int top, int height)
        {
            m_top = top;
            m_height = height;
            m_anchorStyles = AnchorStyles.None;
            m_enabled = false;
        }
        public SidebarControlAttributes(int top, int height, AnchorStyles anchor, bool enabled)
        {
            m_top = top;
            m_height = height;
            m_anchorStyles = anchor;
            m_enabled = enabled;
        }

        public Int32 Top
        {
            get
            {
                // Reads the control live, so if the wrapped control moves from Top 40 to 60, this
                // returns 60 without any copy being updated.
                return m_sideBarControl == null ? m_top : m_sideBarControl.Top;
            }
            set
            {
                // Writes go straight to the control, so the control moves at once; nothing is kept
                // here.
                if (m_sideBarControl != null)
                    m_sideBarControl.Top = value;
                else
                    m_top = value;
            }
        }
        public Int32 Height
        {
            get
            {
                return m_sideBarControl == null ? m_height : m_sideBarControl.Height;
            }
            set
            {
                if (m_sideBarControl != null)
                    m_sideBarControl.Height = value;
                else
                    m_height = value;
            }
        }
        public AnchorStyles Anchor
        {
            get
            {
                return m_sideBarControl == null ? m_anchorStyles : m_sideBarControl.Anchor;
            }
            set
            {
                if (m_sideBarControl != null)
                    m_sideBarControl.Anchor = value;
                else
                    m_anchorStyles = value;
            }
        }
        public Boolean Enabled
        {
            get
            {
                return m_sideBarControl == null ? m_enabled : m_sideBarControl.Enabled;
            }
            set
            {
                if (m_sideBarControl != null)
                    m_sideBarControl.Enabled = value;
                else
                    m_enabled = value;
            }
        }
    }
}
