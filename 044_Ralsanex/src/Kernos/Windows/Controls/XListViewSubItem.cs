namespace Ralsanex.Kernos.Windows.Controls {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Cell of an XListViewItem beyond its first column. Visual changes are reported through the
    /// owning item's Invalidate, so the list view repaints this cell's Bounds.
    /// </summary>
    public class XListViewSubItem : IDisposable {
        private string m_text;
        private Font m_font;
        private Color m_foreColor = SystemColors.WindowText;
        private Color m_backColor = SystemColors.Window;
        private Image m_icon;
        private HorizontalAlignment m_iconHorizontalAlignment = HorizontalAlignment.Center;
        private StringAlignment m_stringAlignment;
        private Rectangle m_bounds;
        private bool m_selected;
        private XListViewItem m_owner;

        public XListViewSubItem()
            : this("") {
        }

        public XListViewSubItem(string text) {
            m_text = text;
            m_font = RalsanexFont.Tahoma9Regular;
        }

        /// <summary>
        /// Row holding this sub-item; set when it is added to the row's SubItems.
        /// </summary>
        internal XListViewItem Owner {
            get { return m_owner; }
            set { m_owner = value; }
        }

        public virtual string Text {
            get { return m_text; }
            set {
                bool invalidate = m_text != value;
                m_text = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        public virtual Font Font {
            get { return m_font; }
            set {
                bool invalidate = m_font != value;
                m_font = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        public virtual Color ForeColor {
            get { return m_foreColor; }
            set {
                bool invalidate = m_foreColor != value;
                m_foreColor = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        public virtual Color BackColor {
            get { return m_backColor; }
            set {
                bool invalidate = m_backColor != value;
                m_backColor = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        public virtual Image Icon {
            get { return m_icon; }
            set {
                bool invalidate = m_icon != value;
                m_icon = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        public virtual HorizontalAlignment IconHorizontalAlignment {
            get { return m_iconHorizontalAlignment; }
            set {
                bool invalidate = m_iconHorizontalAlignment != value;
                m_iconHorizontalAlignment = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        public virtual StringAlignment StringAlignment {
            get { return m_stringAlignment; }
            set {
                bool invalidate = m_stringAlignment != value;
                m_stringAlignment = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Follows the row's selection; set by XListViewItem.Selected.
        /// </summary>
        public virtual bool Selected {
            get { return m_selected; }
            set {
                bool invalidate = m_selected != value;
                m_selected = value;
                if (invalidate) {
                    this.OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Area of the cell, laid out by the list view from its column.
        /// </summary>
        public Rectangle Bounds {
            get { return m_bounds; }
            set { m_bounds = value; }
        }

        private void OnInvalidated() {
            if (m_owner != null) {
                m_owner.Invalidate(this);
            }
        }

        public void Dispose() {
        }
    }
}
