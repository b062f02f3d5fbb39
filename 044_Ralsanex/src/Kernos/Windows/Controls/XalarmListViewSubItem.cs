/*
 * Holds the display state of one sub-item of an XAlarmListViewItem: its text, font, string
 * alignment, enabled flag and an image with its alignment and margins. Each public setter stores
 * its value and then calls the private Invalidate, which forwards to the parent item's Invalidate.
 * The parent is assigned through the internal Parent property. Until it is assigned, changes are
 * only stored and nothing is redrawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Ralsanex.Kernos.Windows.Controls.Design;
using System.Drawing.Printing;

namespace Ralsanex.Kernos.Windows.Controls {
    /// <summary>
    /// Hidden from the designer surface and the toolbox, so sub-items are never offered as
    /// standalone components.
    /// </summary>
    [DesignTimeVisible( false ), ToolboxItem( false )]
    public class XAlarmListViewSubItem : Component {

        private string m_text;
        private StringAlignment m_stringAlignment;
        /// <summary>
        /// All sub-items share one default Font instance.
        /// </summary>
        private static readonly Font s_defaultFont = new Font( "Tahoma", 9, FontStyle.Regular );
        /// <summary>
        /// Starts at the shared static font, so every sub-item whose Font was never set returns the
        /// same instance.
        /// </summary>
        private Font m_font = s_defaultFont;
        private bool m_inheritFont = true;
        /// <summary>
        /// Not initialized, so a new sub-item reports Enabled as false until it is set to true.
        /// </summary>
        private bool m_enabled;
        private XAlarmListViewItem m_parent;
        private Image m_image;
        private ContentAlignment m_imageAlign = ContentAlignment.MiddleCenter;
        private Margins m_imageMargins = new Margins( 2, 2, 2, 2 );

        //----------------------------------------------------------------------------------

        public XAlarmListViewSubItem() {
        }

        /// <summary>
        /// Only stores the text and does not invalidate, since no parent can be set yet.
        /// </summary>
        public XAlarmListViewSubItem( string text ) {
            m_text = text;
        }

        //----------------------------------------------------------------------------------

        public virtual String Text {

            get {
                return m_text;
            }
            set {
                // Uses string value equality, so assigning equal text held in a different string
                // instance does not trigger a redraw.
                if( m_text != value ) {
                    m_text = value;
                    Invalidate();
                }
            }
        }

        public virtual Font Font {

            get {
                return m_font;
            }
            set {
                // Font does not overload the inequality operator, so this compares references, and
                // a new but equal Font still invalidates.
                if( m_font != value ) {
                    m_font = value;
                    Invalidate();
                }
            }
        }

        public virtual bool InheritFont {

            get {
                return m_inheritFont;
            }
            set {
                if( m_inheritFont != value ) {
                    m_inheritFont = value;
                    Invalidate();
                }
            }
        }

        public virtual StringAlignment StringAlignment {

            get {
                return m_stringAlignment;
            }
            set {
                if( m_stringAlignment != value ) {
                    m_stringAlignment = value;
                    Invalidate();
                }
            }
        }

        public virtual bool Enabled {

            get {
                return m_enabled;
            }
            set {
                if( m_enabled != value ) {
                    m_enabled = value;
                    Invalidate();
                }
            }
        }

        internal XAlarmListViewItem Parent {

            get {
                return m_parent;
            }
            set {
                // Does not invalidate, so attaching a sub-item to an item does not by itself
                // trigger a repaint.
                m_parent = value;
            }
        }

        public virtual Image Image {

            get {
                return m_image;
            }
            set {
                // Has no change check, so assigning the same image again still invalidates the
                // parent.
                m_image = value;
                Invalidate();
            }
        }

        public ContentAlignment ImageAlign {

            get {
                return m_imageAlign;
            }

            set {
                if( m_imageAlign != value ) {
                    m_imageAlign = value;
                    Invalidate();
                }
            }
        }

        public Margins ImageMargins {

            get {
                return m_imageMargins;
            }

            set {
                if( m_imageMargins != value ) {
                    m_imageMargins = value;
                    Invalidate();
                }
            }
        }

        //----------------------------------------------------------------------------------

        private void Invalidate() {
            // With no parent attached, this call does nothing.
            if( m_parent != null ) {
                m_parent.Invalidate();
            }
        }
    }
}
