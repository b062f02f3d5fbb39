using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Printing;

// Declared under the Kernos name of Windows.Controls, the one the tree names it by (this half is one namespace with it).
namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A list entry that can be placed at design time. Its sub-items are kept in step by
    /// XAlarmListViewItemDesigner. Each setter repaints only this item's row in its parent list,
    /// through Invalidate.
    /// </summary>
    [DesignerAttribute(typeof(XAlarmListViewItemDesigner))]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class XAlarmListViewItem : Component
    {
        #region Properties
        /// <summary>
        /// String comparison is by value, so setting the same text again does not repaint.
        /// </summary>
        private string m_text = null;
        /// <summary>
        /// Gets or sets the text of this <see cref="XAlarmListViewItem"/>.
        /// </summary>
        /// <value>The text of this <see cref="XAlarmListViewItem"/>.</value>
        public virtual string Text
        {
            get { return m_text; }
            set
            {
                if (m_text != value)
                {
                    m_text = value;
                    Invalidate();
                }
            }
        }

        #region Font
        private static readonly Font s_defaultFont = new Font("Tahoma", 9f, FontStyle.Regular);
        private Font m_font = s_defaultFont;
        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        /// <value>The font.</value>
        public virtual Font Font
        {
            get { return m_font; }
            set
            {
                // Compares references, so a new Font equal to the current one still repaints.
                if (ReferenceEquals(m_font, value))
                    return;
                m_font = value;
                Invalidate();
            }
        }

        private bool m_inheritFont = true;
        /// <summary>
        /// Gets or sets the inherit font.
        /// </summary>
        /// <value>The inherit font.</value>
        public bool InheritFont
        {
            get { return m_inheritFont; }
            set
            {
                if (m_inheritFont != value)
                {
                    m_inheritFont = value;
                    Invalidate();
                }
            }
        }
        #endregion Font

        /// <summary>
        /// Stays -1 until the owning list assigns a position. Invalidate passes this value to the
        /// list.
        /// </summary>
        private int m_index = -1;
        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        internal int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        private StringAlignment m_stringAlignment;
        /// <summary>
        /// Gets or sets the string alignment.
        /// </summary>
        /// <value>The string alignment.</value>
        public virtual StringAlignment StringAlignment
        {
            get { return m_stringAlignment; }
            set
            {
                if (m_stringAlignment != value)
                {
                    m_stringAlignment = value;
                    Invalidate();
                }
            }
        }

        private XAlarmListViewSubItemCollection m_subItems;

        /// <summary>
        /// Null until the item is added to a list. While it is null, Invalidate does nothing and
        /// inheritance falls back to the local values.
        /// </summary>
        private XAlarmListView m_parent;
        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        internal XAlarmListView Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        private bool m_historyOn = false;
        /// <summary>
        /// Gets or sets a value indicating whether [history on].
        /// </summary>
        /// <value><c>true</c> if [history on]; otherwise, <c>false</c>.</value>
        public virtual bool HistoryOn
        {
            get { return m_historyOn; }
            set { if (m_historyOn != value) { m_historyOn = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets the sub items.
        /// </summary>
        /// <value>The sub items.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public XAlarmListViewSubItemCollection SubItems
        {
            get { return m_subItems; }
        }

        private bool m_enabled = true;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="XAlarmListViewItem"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public virtual bool Enabled
        {
            get { return m_enabled; }
            set { if (m_enabled != value) { m_enabled = value; Invalidate(); } }
        }

        private XAlarmState m_alarmState;
        /// <summary>
        /// Gets or sets the state of the alarm.
        /// </summary>
        /// <value>The state of the alarm.</value>
        public virtual XAlarmState AlarmState
        {
            get { return m_alarmState; }
            set { if (m_alarmState != value) { m_alarmState = value; Invalidate(); } }
        }

        private XHistoryState m_historyState;
        /// <summary>
        /// Gets or sets the state of the history.
        /// </summary>
        /// <value>The state of the history.</value>
        public virtual XHistoryState HistoryState
        {
            get { return m_historyState; }
            set { if (m_historyState != value) { m_historyState = value; Invalidate(); } }
        }

        #region HistoryIndicatorPresent
        private bool m_historyIndicatorPresent = true;

        private bool m_inheritHistoryIndicatorPresence = true;
        /// <summary>
        /// Gets or sets a value indicating whether [inherit history indicator presence].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [inherit history indicator presence]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool InheritHistoryIndicatorPresence
        {
            get { return m_inheritHistoryIndicatorPresence; }
            set
            {
                if (m_inheritHistoryIndicatorPresence != value)
                {
                    m_inheritHistoryIndicatorPresence = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [history indicator present].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [history indicator present]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HistoryIndicatorPresent
        {
            // While inheriting and attached to a list, the list's setting is returned and the
            // local value is ignored.
            get 
            {
                if (m_inheritHistoryIndicatorPresence && m_parent != null)
                    return m_parent.HistoryIndicatorPresent;
                return m_historyIndicatorPresent;
            }
            set
            {
                if (value == m_historyIndicatorPresent) 
                    return; 
                m_historyIndicatorPresent = value;
                // While inheriting, the local value is stored but not shown, so there is nothing
                // to repaint.
                if (!m_inheritHistoryIndicatorPresence) 
                    Invalidate(); 
            }
        }
        #endregion HistoryIndicatorPresent

        #region Image
        private Image m_image;
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public virtual Image Image
        {
            get { return m_image; }
            set
            {
                // Always repaints, even when the same image is assigned again.
                m_image = value;
                Invalidate();
            }
        }

        private ContentAlignment m_imageAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Gets or sets the image align.
        /// </summary>
        /// <value>The image align.</value>
        public ContentAlignment ImageAlign
        {
            get { return m_imageAlign; }
            set 
            { 
                if (m_imageAlign != value) 
                { 
                    m_imageAlign = value; 
                    Invalidate(); 
                } 
            }
        }

        private Margins m_imageMargins = new Margins(2, 2, 2, 2);
        /// <summary>
        /// Gets or sets the image margins.
        /// </summary>
        /// <value>The image margins.</value>
        public Margins ImageMargins
        {
            get { return m_imageMargins; }
            set 
            { 
                if (m_imageMargins != value) 
                { 
                    m_imageMargins = value; 
                    Invalidate(); 
                } 
            }
        }
        #endregion Image
        #endregion Properties

        #region Constructor
        public XAlarmListViewItem()
        {
            // The collection is created with this item as its owner. It exists for the whole life
            // of the item, so SubItems is never null.
            m_subItems = new XAlarmListViewSubItemCollection(this);
        }

        public XAlarmListViewItem(string text)
            : this()
        {
            // Sets the field directly. A new item has no parent yet, so there is nothing to
            // repaint.
            m_text = text;
        }
        #endregion Constructor

        #region Business Logic
        /// <summary>
        /// Invalidates this instance.
        /// </summary>
        public void Invalidate()
        {
            if (m_parent != null)
                m_parent.InvalidateItem(Index);
        }
        #endregion Business Logic
    }
}
