/*
 * Holds the state of one row in an XSortableDetailedListView: text, icon, colors, font,
 * alignments, margins, selection, check state and a collection of sub-items. Most appearance
 * setters compare the old and new values and raise Invalidated only on a real change, leaving
 * repainting to the subscribers. The checkbox control is optional and can be swapped. While no
 * checkbox is attached, the item keeps Checked and CheckBoxEnabled in its own fields, and those
 * values are copied across when a checkbox is attached or detached, so the state carries over.
 * CheckedChanged handlers are stored on the item and relayed from whichever checkbox is currently
 * attached.
 */
namespace Ralsanex.Kernos.Windows.Controls {
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class XListViewItem : IDisposable {
        private bool m_selected;
		private string m_text;
		private Image m_image;
        private Font m_font;
        private int m_index;
        private StringAlignment m_stringAlignment;
        private HorizontalAlignment m_checkboxHorizontalAlignment;
        private Rectangle m_bounds;
        private XListViewSubItemCollection m_subItems;
        private XSortableDetailedListView m_parent;
        private XCheckBox m_checkBox;
        private bool m_checkBoxChecked;
        /// <summary>
        /// Holds the CheckedChanged subscribers; m_checkBox_CheckedChanged invokes them, so the
        /// list belongs to the item rather than to any checkbox.
        /// </summary>
        private EventHandler m_checkedChangedHandler;
        private Color m_backColor = SystemColors.Window;
        private Color m_foreColor = SystemColors.WindowText;
        private object m_tag;
        private Margins m_textMargins = new Margins(0, 0, 0, 0);
        private Margins m_iconMargins = new Margins(2, 0, 0, 0);
        private HorizontalAlignment m_iconHorizontalAlignment = HorizontalAlignment.Center;
        private bool m_checkBoxEnabled = true;
        /// <summary>
        /// Backing delegate for Invalidated, raised by OnInvalidated.
        /// </summary>
        private EventHandler m_invalidatedEvent;

        public event EventHandler Invalidated {
            add {
                m_invalidatedEvent += value;
            }
            remove {
                m_invalidatedEvent -= value;
            }
        }
        
        /// <summary>
        /// Adds and removes on the same delegate as CheckedChanged.
        /// </summary>
        private event EventHandler m_checkedChangedEvent {
            add {
                m_checkedChangedHandler += value;
            }
            remove {
                m_checkedChangedHandler -= value;
            }
        }

        public event EventHandler CheckedChanged {
            add {
                // Goes through the relay, so handlers may be added before a checkbox is attached
                // and follow the item when CheckboxControl is replaced; the sender is the checkbox.
                m_checkedChangedHandler += value;
            }
            remove {
                m_checkedChangedHandler -= value;
            }
        }

        /// <summary>
        /// Chains through the text constructor, so the item gets empty text, window colors and the
        /// Tahoma9Regular font.
        /// </summary>
        public XListViewItem()
            : this("") {
        }

        /// <summary>
        /// The first sub-item supplies the item's own colors, font and text, and each later one
        /// becomes a sub-item; an array of three gives Text from the first element and two
        /// sub-items. A null or empty array sets nothing, so SubItems stays null and the field
        /// defaults remain.
        /// </summary>
        public XListViewItem(XListViewSubItem[] subItems) {
            if (subItems != null && subItems.Length > 0) {
                XListViewSubItem firstItem = subItems[0];
                this.BackColor = firstItem.BackColor;
                this.ForeColor = firstItem.ForeColor;
                this.Font = firstItem.Font;
                this.Text = firstItem.Text;
                m_subItems = new XListViewSubItemCollection(this);
                if (subItems.Length > 1) {
                    for (int i = 1; i < subItems.Length; i++) {
                        this.SubItems.Add(subItems[i]);
                    }
                }
            }
        }
        
        public XListViewItem(string text)
            : this(text, SystemColors.WindowText, SystemColors.Window, RalsanexFont.Tahoma9Regular) {
        }

        /// <summary>
        /// Assigns the fields directly, so no Invalidated event is raised; the margins and
        /// alignments keep their field defaults.
        /// </summary>
        public XListViewItem(string text, Color foreColor, Color backColor, Font font) {
            m_subItems = new XListViewSubItemCollection(this);
			this.m_text = text;
            this.m_foreColor = foreColor;
            this.m_backColor = backColor;
            this.m_font = font;
		}

        /// <summary>
        /// The first string becomes the item text and each further string a new XListViewSubItem,
        /// so ["a","b","c"] gives Text "a" and two sub-items. The colors keep their Window and
        /// WindowText defaults. A null or empty array leaves SubItems and Font null.
        /// </summary>
        public XListViewItem(string[] texts) {
            if (texts != null && texts.Length > 0) {
                m_subItems = new XListViewSubItemCollection(this);
                this.m_font = RalsanexFont.Tahoma9Regular;
                this.m_text = texts[0];
                if (texts.Length > 1) {
                    for (int i = 1; i < texts.Length; i++) {
                        XListViewSubItem newItem = new XListViewSubItem(texts[i]);
                        m_subItems.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// When a checkbox is attached, it is the source of truth. The setter writes both the
        /// checkbox and the field, so the field is current either way.
        /// </summary>
        public virtual bool Checked {
            get {
                if (m_checkBox != null) {
                    return m_checkBox.Checked;
                }
                return m_checkBoxChecked;
            }
            set {
                if (m_checkBox != null) {
                    m_checkBox.Checked = value;
                }
                m_checkBoxChecked = value;
            }
        }

        public virtual bool CheckBoxEnabled {
            get {
                if (m_checkBox != null) {
                    return m_checkBox.Enabled;
                }
                return m_checkBoxEnabled;
            }
            set {
                if (m_checkBox != null) {
                    m_checkBox.Enabled = value;
                }
                m_checkBoxEnabled = value;
            }
        }

        internal XSortableDetailedListView Parent {
            get {
                return m_parent;
            }
            set {
                m_parent = value;
            }
        }

        /// <summary>
        /// Before switching, the current checkbox's Enabled and Checked values are saved into the
        /// fields and the relay is unhooked, so the old control stops raising the item's
        /// CheckedChanged. Assigning null only does this saving and detaching.
        /// </summary>
        internal XCheckBox CheckboxControl {
            get {
                return m_checkBox;
            }
            set {
                if (value != null) {
                    if (m_checkBox != null) {
                        m_checkBoxEnabled = m_checkBox.Enabled;
                        m_checkBoxChecked = m_checkBox.Checked;
                        m_checkBox.CheckedChanged -= m_checkBox_CheckedChanged;
                    }
                    m_checkBox = value;
                    // The saved state is pushed before the relay is attached two lines below, so a
                    // Checked change caused by the swap itself is not relayed to CheckedChanged
                    // handlers.
                    m_checkBox.Enabled = m_checkBoxEnabled;
                    m_checkBox.Checked = m_checkBoxChecked;
                    m_checkBox.CheckedChanged += m_checkBox_CheckedChanged;
                }
                else {
                    if (m_checkBox != null) {
                        m_checkBoxEnabled = m_checkBox.Enabled;
                        m_checkBoxChecked = m_checkBox.Checked;
                        m_checkBox.CheckedChanged -= m_checkBox_CheckedChanged;
                    }
                    m_checkBox = value;
                }
            }
        }

        public virtual Color BackColor {
            get {
                return m_backColor;
            }
            set {
                // Because the value is compared before it is assigned, setting the same color
                // again raises no Invalidated event.
                bool invalidate = m_backColor != value;
                m_backColor = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }

        public virtual Color ForeColor {
            get {
                return m_foreColor;
            }
            set {
                bool invalidate = m_foreColor != value;
                m_foreColor = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }

        public virtual Font Font {
            get {
                return m_font;
            }
            set {
                // Font does not overload !=, so this compares references, and a new Font with
                // identical settings still raises Invalidated.
                bool invalidate = m_font != value;
                m_font = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }

        /// <summary>
        /// Replaces the font with a new one whose style is Bold only or Regular only, so other
        /// styles such as Italic are dropped. Invalidated is not raised here.
        /// </summary>
        public virtual bool FontBold {
            get {
                return m_font.Bold;
            }
            set {
                if (value) {
                    m_font = new Font(m_font, FontStyle.Bold);
                }
                else {
                    m_font = new Font(m_font, FontStyle.Regular);
                }
            }
        }

        public virtual string Text {
			get {
				return m_text;
			}
			set {
                // String != compares contents, so assigning equal text from a different string
                // instance raises nothing.
                bool invalidate = m_text != value;
				m_text = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }

        public virtual Image Icon {
            get {
                return m_image;
            }
            set {
                // Images are compared by reference.
                bool invalidate = m_image != value;
                m_image = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }

        public Margins TextMargins {
            get {
                return m_textMargins;
            }
            set {
                // Invalidated is raised only when the new margins differ from the current ones.
                if (m_textMargins != value) {
                    m_textMargins = value;
                    this.OnInvalidated(this);
                }
            }
        }

        public Margins IconMargins {
            get {
                return m_iconMargins;
            }
            set {
                if (m_iconMargins != value) {
                    m_iconMargins = value;
                    this.OnInvalidated(this);
                }
            }
        }

        public virtual HorizontalAlignment IconHorizontalAlignment {
            get {
                return m_iconHorizontalAlignment;
            }
            set {
                bool invalidate = m_iconHorizontalAlignment != value;
                m_iconHorizontalAlignment = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }

        public virtual HorizontalAlignment CheckboxHorizontalAlignment {
            get {
                return m_checkboxHorizontalAlignment;
            }
            set {
                bool invalidate = m_checkboxHorizontalAlignment != value;
                m_checkboxHorizontalAlignment = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }
        
        public virtual StringAlignment StringAlignment {
            get {
                return m_stringAlignment;
            }
            set {
                bool invalidate = m_stringAlignment != value;
                m_stringAlignment = value;
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }

        /// <summary>
        /// The value is pushed to every sub-item even when it is unchanged, while Invalidated fires
        /// only on an actual change. SubItems must be non-null here.
        /// </summary>
        public virtual bool Selected {
            get {
                return m_selected;
            }
            set {
                bool invalidate = m_selected != value;
                m_selected = value;
                foreach (XListViewSubItem subItem in m_subItems) {
                    subItem.Selected = value;
                }
                if (invalidate) {
                    this.OnInvalidated(this);
                }
            }
        }
        
        public XListViewSubItemCollection SubItems {
            get {
                return m_subItems;
            }
        }

        public object Tag {
            get {
                return m_tag;
            }
            set {
                m_tag = value;
            }
        }

        /// <summary>
        /// Stored without raising Invalidated; setting it only records the layout.
        /// </summary>
        public Rectangle Bounds {
            get {
                return m_bounds;
            }
            set {
                m_bounds = value;
            }
        }

        public int Index {
            get {
                return m_index;
            }
            set {
                m_index = value;
            }
        }

        /// <summary>
        /// Lets callers raise Invalidated with a sender of their choice instead of the item.
        /// </summary>
        public void Invalidate(object sender) {
            this.OnInvalidated(sender);
        }

        protected void OnInvalidated(object sender) {
            if (m_invalidatedEvent != null) {
                // The EventArgs argument is null, so handlers must not dereference e.
                m_invalidatedEvent(sender, null);
            }
        }

        /// <summary>
        /// Relays with the checkbox, not the item, as the sender.
        /// </summary>
        private void m_checkBox_CheckedChanged(object sender, EventArgs e) {
            if (m_checkedChangedHandler != null) {
                m_checkedChangedHandler(sender, e);
            }
        }

        public void Dispose() {
        }
    }
}
