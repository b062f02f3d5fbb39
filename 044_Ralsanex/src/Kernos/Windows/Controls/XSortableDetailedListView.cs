#region Using directives

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    ///  The delegate method used by the ContextMenu events.
    /// </summary>
    public delegate void ListViewItemClickDelegate(int rowIndex, XListViewItem listViewItem);
    /// <summary>
    ///  The delegate method used by the ContextMenu events.
    /// </summary>
    public delegate void ColumnHeaderClickDelegate(XColumnHeader header);

    /// <summary>
    ///   Contains controls to provide standard management of a list of items.
    ///   Each item can have one or several subitems, and a current selection.
    /// </summary>
    /// <remarks>
    /// <para>
    ///   Contains controls to provide standard management of a list of items.
    ///   Each item can have one or several subitems, and a current selection.
    /// </para><para>
    ///   This control is also very similar to the DetailedListView control, except that the user is also
    ///   able to sort lines by clicking the column headers.
    /// </para>
    /// </remarks>
    [DefaultEvent("RowClick")]
    public class XSortableDetailedListView : System.Windows.Forms.Control, IEditableControl
    {
        /// <summary>
        ///   The event generated when a row is clicked.
        /// </summary>
        public event ListViewItemClickDelegate RowClick;

        /// <summary>
        ///   The event generated when the header of a column is clicked.
        /// </summary>
        public event ColumnHeaderClickDelegate ColumnHeaderClick;

        #region Instance attributes
        /// <summary>The color of the border.</summary>
        private Color m_borderColor = Color.FromArgb(127, 157, 185);
        /// <summary>The color separating two rows.</summary>
        private Color m_gridColor = System.Drawing.SystemColors.Control;
        /// <summary>Default timer refresh time.</summary>
        private int m_defaultTimerInterval = 1000;
        /// <summary>Margin to fit text horizontally inside a cell.</summary>
        private int m_itemTextHorizontalMargin = 4;
        /// <summary>The width (and height) of a row's checkbox.</summary>
        private const int CheckBoxWidth = 20;
        /// <summary>The height of the column header row.</summary>
        private int m_columnHeight = 30;
        /// <summary>The height of the rows.</summary>
        private int m_itemHeight = 20;
        /// <summary>A timer that can automatically refreshes the screen at a configurable refresh rate.</summary>
        private Timer m_updateTimer = new Timer();
        /// <summary>Flag indicating if the column header is visible.</summary>
        private bool m_showColumnHeader = true;

        /// <summary>Pen used to draw the border.</summary>
        private Pen m_penBorder = new Pen(Color.FromArgb(127, 157, 185));
        /// <summary>Pen used to draw the border when editing.</summary>
        private Pen m_penBorderEditing = new Pen(RalsanexColors.FocusBackColor);
        /// <summary>Pen used to draw the header gradient.</summary>
        private Pen m_penGradient1 = new Pen(Color.FromArgb(230, 231, 239));
        /// <summary>Pen used to draw the header gradient.</summary>
        private Pen m_penGradient2 = new Pen(Color.FromArgb(209, 210, 222));
        /// <summary>Pen used to draw the header gradient.</summary>
        private Pen m_penGradient3 = new Pen(Color.FromArgb(189, 190, 206));
        /// <summary>Pen used to draw the grid when control is enabled.</summary>
        private Pen m_penEnabledGrid = new Pen(System.Drawing.SystemColors.Control);
        /// <summary>Pen used to draw the grid when the control is disabled.</summary>
        private Pen m_penDisabledGrid = new Pen(System.Drawing.Color.LightGray);
        /// <summary>Pen used to draw the column separators.</summary>
        private Pen m_penLightGray = new Pen(Color.LightGray);
        /// <summary>Pen used to draw the sorting arrows in headers.</summary>
        private Pen m_penGray = new Pen(Color.Gray);

        /// <summary>Brush used to fill the normal rows.</summary>
        private SolidBrush m_brushEnabledCell = new SolidBrush(SystemColors.Window);
        /// <summary>Brush used to fill the alternate rows, if activated.</summary>
        private SolidBrush m_brushEnabledCellAlternate = new SolidBrush(Color.FromArgb(216, 230, 245));
        /// <summary>Brush used to fill the control when it is disabled.</summary>
        private SolidBrush m_brushDisabledCell = new SolidBrush(SystemColors.Control);
        /// <summary>Brush used to fill the current selection.</summary>
        private SolidBrush m_brushHighlight = new SolidBrush(RalsanexColors.Highlight);
        /// <summary> Brush used to draw the text of a selected item. </summary>
        private SolidBrush m_brushHighlightText = new SolidBrush(RalsanexColors.HightlightText);
        /// <summary> Brush used to draw the text of the disabled item. </summary>
        private SolidBrush m_disabledTextBrush = new SolidBrush(RalsanexColors.DisabledText);

        /// <summary>An object to define the methodology used to draw text in an item.</summary>
        private StringFormat m_stringFormatItems = new StringFormat();
        /// <summary>An object to define the methodology used to draw text in a header.</summary>
        private StringFormat m_stringFormatHeader = new StringFormat();
        /// <summary>An object to define the methodology used to draw text in an item.</summary>
        private StringFormat m_stringFormat2 = new StringFormat();
        /// <summary> The columns of this control. </summary>
        private XColumnHeaderCollection m_columns;
        /// <summary> The items of this control. </summary>
        private XListViewItemCollection m_items;
        /// <summary> Indicates if this control can be selected. </summary>
        private bool m_selectable;
        /// <summary> Indicates if the control is multiselectable. </summary>
        private bool m_multiSelectable;
        /// <summary> Indicates if an item's back color is alternated. </summary>
        private bool m_autoAlternateItemsBackColor;
        /// <summary> The navigation controller associated with this control. </summary>
        private NavigableControl m_navigableControl;
        /// <summary> An observer notified when this control is entering edit mode. </summary>
        private IEditionObserver m_editionObserver;
        /// <summary> The scrollerControl, if there is one. </summary>
        private ScrollerControl m_scrollerControl;
        /// <summary> The flag indicating if we should scroll to see the selected item. </summary>
        private bool m_autoScrollToSelection;
        /// <summary> The flag indicating if the control is in edition. </summary>
        private bool m_editing;
        /// <summary> Indicating whether the digital pad arrows (left/right/up/down)
        /// should scroll in the control. </summary>
        private bool m_allowKeypadNavigation;
        /// <summary> Indicates if this control has checkboxes. </summary>
        private bool m_checkBoxes;
        /// <summary> Indicates if cursor navigation is on. </summary>
        private bool m_cursorNavigation;
        /// <summary> Indicates if selected index navigation is on. </summary>
        private bool m_selectedIndexNavigation;
        /// <summary> Indicates where the navigation cursor is (if activated). </summary>
        private int m_cursorIndex;
        /// <summary> The index of the first viewed item on the screen. </summary>
        private int m_firstViewedItemIndex;
        /// <summary> A flag indicating if the Selected Index can follow the mouse. </summary>
        private bool m_selectItemOnMouseMove;
        /// <summary> A collection of checked items</summary>
        private XCheckedIndexCollection m_checkedIndexCollection;
        /// <summary> A collection of checked items</summary>
        private XCheckedListViewItemCollection m_checkedListViewItemCollection;
        /// <summary> A flag indicating whether the scroller updates this control automatically. </summary>
        private bool m_autoScroll = true;
        /// <summary> The border Style. </summary>
        private BorderStyle m_borderStyle = BorderStyle.FixedSingle;
        /// <summary> A flag indicating whether an edition arrow should be drawn when edition happens. </summary>
        private bool m_drawEditionArrow = true;
        /// <summary> A flag indicating whether grid lines should be shown. </summary>
        private bool m_showGridLines = true;
        #endregion

        /// <summary>
        ///   Basic constructor.
        /// </summary>
        public XSortableDetailedListView()
        {
            m_columns = new XColumnHeaderCollection(this);
            m_items = new XListViewItemCollection(this);

            m_items.ItemAdded += new XListViewItemCollection.ItemCollectionUpdateDelegate(m_items_ItemAdded);
            m_items.ItemRemoved += new XListViewItemCollection.ItemCollectionUpdateDelegate(m_items_ItemRemoved);
            m_items.ItemClear += new EventHandler(m_items_ItemClear);
            m_items.ItemClearing += new EventHandler(m_items_ItemClearing);

            m_updateTimer.Interval = this.m_defaultTimerInterval;
            m_updateTimer.Enabled = false;
            m_updateTimer.Tick += new EventHandler(m_updateTimer_Tick);
            m_stringFormatItems.LineAlignment = StringAlignment.Center;
            m_stringFormatHeader.LineAlignment = StringAlignment.Center;
            m_stringFormat2.LineAlignment = StringAlignment.Near;
            // The navigation helper works on this control itself. NavigationStopCriteria is passed
            // through to it.
            m_navigableControl = new NavigableControl(this, this, null, null, null);

            // we don't want to receive focus via the Tab key.
            this.SetStyle(ControlStyles.Selectable, false);

            this.InitializeComponent();
        }

        /// <summary>
        ///   Returns or set the criteria preferred by this control to receive tabbing.
        /// </summary>
        [DefaultValue(NavigationStopCriteria.UseTabStop)]
        public NavigationStopCriteria NavigationStopCriteria
        {
            get
            {
                return m_navigableControl.NavigationStopCriteria;
            }
            set
            {
                m_navigableControl.NavigationStopCriteria = value;
            }
        }

		#region Properties
        /// <summary>
        /// Returns or set the border style.
        /// </summary>
        [DefaultValue(BorderStyle.FixedSingle)]
        public BorderStyle BorderStyle
        {
            get
            {
                return m_borderStyle;
            }
            set
            {
                if (m_borderStyle != value)
                {
                    m_borderStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Should the column headers be displayed?
        /// </summary>
        public bool ShowColumnHeaders
        {
            get
            {
                return m_showColumnHeader;
            }
            set
            {
                if (m_showColumnHeader != value)
                {
                    m_showColumnHeader = value;
                    InitializeScroller();
                    Invalidate();
                }
            }
        }

        /// <summary> Gets a collection containing the indexes of the checked items. </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XCheckedIndexCollection CheckedIndices
        {
            get
            {
                if (this.m_checkedIndexCollection == null)
                {
                    this.m_checkedIndexCollection = new XCheckedIndexCollection(this);
                }

                return this.m_checkedIndexCollection;
            }
        }

        /// <summary> Gets a collection containing the checked items. </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XCheckedListViewItemCollection CheckedItems
        {
            get
            {
                if (this.m_checkedListViewItemCollection == null)
                {
                    this.m_checkedListViewItemCollection = new XCheckedListViewItemCollection(this);
                }

                return this.m_checkedListViewItemCollection;
            }
        }

        /// <summary>
        /// Should the selected index follow the keypad?
        /// </summary>
        [DefaultValue(false)]
        public virtual bool SelectedIndexNavigation
        {
            get
            {
                return this.m_selectedIndexNavigation;
            }
            set
            {
                if (m_selectedIndexNavigation != value)
                {
                    m_selectedIndexNavigation = value;

                    if (m_selectedIndexNavigation
                        &&
                        m_editing
                       )
                    {
                        // Turning on selection navigation while editing scrolls the view so the
                        // current selection is visible.
                        AdjustScreenToSeeSelectedIndex();
                    }
                }
            }
        }

        /// <summary> Indicates if a cursor should move and display a frame around each item.
        /// </summary>
        [DefaultValue(false)]
        public virtual bool CursorNavigation
        {
            get
            {
                return this.m_cursorNavigation;
            }
            set
            {
                if (m_cursorNavigation != value)
                {
                    m_cursorNavigation = value;

                    if (m_cursorNavigation
                        &&
                        m_editing
                        &&
                        !this.IsCursorInCurrentScreen()
                       )
                    {
                        // Turning the cursor on while editing, with the cursor off screen, moves
                        // it to the first viewed row. This way the frame appears where the user is
                        // looking.
                        m_cursorIndex = m_firstViewedItemIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns or sets the Index of the cursor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CursorIndex
        {
            get
            {
                return m_cursorIndex;
            }
            set
            {
                if (m_cursorIndex != value)
                {
                    m_cursorIndex = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating that the objects are displayed as checked items with
        /// checkboxes.
        /// </summary>
        [DefaultValue(false)]
        public bool CheckBoxes
        {
            get
            {
                return this.m_checkBoxes;
            }
            set
            {
                if (this.m_checkBoxes != value)
                {
                    this.m_checkBoxes = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicating whether the digital pad arrows (left/right/up/down) should scroll in the control.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowKeypadNavigation
        {
            get
            {
                return m_allowKeypadNavigation;
            }
            set
            {
                m_allowKeypadNavigation = value;
            }
        }

        /// <summary>
        /// Gets all the columns of this control.
        /// </summary>
        public XColumnHeaderCollection Columns
        {
            get { return m_columns; }
        }

        /// <summary>
        /// Gets all the items in this control.
        /// </summary>
        [Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XListViewItemCollection Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// Tells if grid lines should be shown.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowGridLines
        {
            get
            {
                return this.m_showGridLines;
            }
            set
            {
                if (this.m_showGridLines != value)
                {
                    this.m_showGridLines = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating if an edition arrow  should be drawn or not.
        /// </summary>
        public bool DrawEditionArrow
        {
            get
            {
                return this.m_drawEditionArrow;
            }
            set
            {
                if (this.m_drawEditionArrow != value)
                {
                    this.m_drawEditionArrow = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        ///   A flag indicating if the Selected Index can follow the mouse.
        /// </summary>
        public bool SelectItemOnMouseMove
        {
            get
            {
                return this.m_selectItemOnMouseMove;
            }
            set
            {
                this.m_selectItemOnMouseMove = value;
            }
        }

        /// <summary>
        /// Returns or sets the height of the column header row.
        /// </summary>
        public int ColumnHeadersHeight
        {
            get { return m_columnHeight; }
            set { m_columnHeight = value; }
        }

        /// <summary>
        /// Returns or sets the height of the item rows.
        /// </summary>
        public int ItemHeight
        {
            get { return m_itemHeight; }
            set { m_itemHeight = value; }
        }

        /// <summary>
        /// Can this control be selected using the mouse?
        /// </summary>
        public bool Selectable
        {
            get { return m_selectable; }
            set { m_selectable = value; }
        }

        /// <summary>
        /// Can this control be multi-selectable or not?
        /// </summary>
        public bool MultiSelectable
        {
            get { return m_multiSelectable; }
            set
            {
                m_multiSelectable = value;
                if (m_multiSelectable)
                {
                    // Multiselection implies selection. Turning MultiSelectable off leaves
                    // Selectable as it was.
                    m_selectable = true;
                }
            }
        }

        /// <summary>
        /// Are the lines alternated bg colors?
        /// </summary>
        public bool AutoAlternateRowsBackColor
        {
            get {
                return m_autoAlternateItemsBackColor;
            }
            set {
                m_autoAlternateItemsBackColor = value;
            }
        }

        /// <summary>
        /// The color of the item background colors 1.
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        public Color RowsBackColor1
        {
            get
            {
                return m_brushEnabledCell.Color;
            }
            set
            {
                this.m_brushEnabledCell.Dispose();
                this.m_brushEnabledCell = new SolidBrush(value);
                Invalidate();
            }
        }

        /// <summary>
        /// The color of the item background colors 2.
        /// </summary>
        [DefaultValue(typeof(Color), "216, 230, 245")]
        public Color RowsBackColor2
        {
            get
            {
                return m_brushEnabledCellAlternate.Color;
            }
            set
            {
                this.m_brushEnabledCellAlternate.Dispose();
                this.m_brushEnabledCellAlternate = new SolidBrush(value);
                Invalidate();
            }
        }

        /// <summary>
        /// Gets a list of selected items.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<XListViewItem> SelectedItems
        {
            get
            {
                List<XListViewItem> l_selectedItems = new List<XListViewItem>();
                foreach (XListViewItem item in m_items)
                {
                    if (item.Selected)
                    {
                        l_selectedItems.Add(item);
                    }
                }
                return l_selectedItems;
            }
        }

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                int l_iterIndex = -1;
                foreach (XListViewItem item in m_items)
                {
                    l_iterIndex++;
                    if (item.Selected)
                    {
                        return l_iterIndex;
                    }
                }
                return -1;
            }
            set
            {
                // Only existing indexes are accepted. -1 cannot be used to clear the selection
                // through this setter.
                if (value < 0 || value >= this.Items.Count)
                {
                    throw new ArgumentOutOfRangeException("Index was out of bounds.");
                }
                List<XListViewItem> l_selectedItems = this.SelectedItems;

                // Only the first selected item is cleared. With several items selected, the others
                // stay selected.
                if (l_selectedItems.Count > 0 && l_selectedItems[0].Index != value)
                {
                    l_selectedItems[0].Selected = false;
                }

                // The cursor follows the selection, so keypad and mouse selection share one
                // position.
                m_cursorIndex = value;
                this.Items[value].Selected = true;
                if (this.AutoScrollToSelection)
                {
                    this.AdjustScrollerToSeeSelectedIndex();
                }
            }
        }

        /// <summary>
        /// Returns the number of fully viewable items.
        /// </summary>
        public int NumberOfDisplayableItems
        {
            // Only whole rows are counted. With a 130 px client height, a 30 px header and 20 px
            // rows: (130 - 30) / 20 = 5.
            get { return ((ClientRectangle.Height - GetColumnHeaderHeight()) / m_itemHeight); }
        }

        /// <summary>
        /// Gets or sets a flag indicating if pixel updates are automatical or by interval.
        /// </summary>
        public bool TimedUpdates
        {
            get { return m_updateTimer.Enabled; }
            set
            {
                m_updateTimer.Enabled = value;
                // With a timer running, the collections stop triggering their own redraws. The
                // tick's full Invalidate takes over.
                m_columns.AutoUpdates = !value;
                m_items.AutoUpdates = !value;

            }
        }

        /// <summary>
        /// Gets or sets the refresh rate - in ms - when m_TimedUpdate is set to true.
        /// </summary>
        public int UpdatesInterval
        {
            get { return m_updateTimer.Interval; }
            set { m_updateTimer.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the alignment formatting method for the column headers.
        /// </summary>
        public StringAlignment AlignmentHeader
        {
            get { return m_stringFormatHeader.Alignment; }
            set { m_stringFormatHeader.Alignment = value; }
        }

        /// <summary>
        /// Gets or sets the alignment formatting method for the items.
        /// </summary>
        public StringAlignment AlignmentItems
        {
            get { return m_stringFormatItems.Alignment; }
            set { m_stringFormatItems.Alignment = value; }
        }

        /// <summary>
        /// Gets or sets the scroller control attached to this detailed list view.
        /// </summary>
        public ScrollerControl ScrollerControl
        {
            get
            {
                return m_scrollerControl;
            }
            set
            {
                if (m_scrollerControl != value)
                {
                    // The handler is attached only while m_autoScroll is true. It is detached
                    // under the same condition so add and remove stay balanced.
                    if (m_autoScroll
                        &&
                        m_scrollerControl != null)
                    {
                        m_scrollerControl.Scroll -= new ScrollEventHandler(m_scrollerControl_Scroll);
                    }
                    m_scrollerControl = value;
                    if (m_autoScroll
                        &&
                        m_scrollerControl != null)
                    {
                        m_scrollerControl.Scroll += new ScrollEventHandler(m_scrollerControl_Scroll);
                    }
                    InitializeScroller();
                }
            }
        }

        /// <summary>
        /// Gets or sets the autoScroll flag, verifying if the scroller must update this table view automatically.
        /// </summary>
        public bool AutoScroll
        {
            get { return m_autoScroll; }
            set
            {
                // With no scroller attached, only the new value is stored.
                if (m_autoScroll != value)
                {
                    m_autoScroll = value;
                    if (this.m_scrollerControl == null)
                    {
                        return;
                    }
                    if (!m_autoScroll)
                    {
                        m_scrollerControl.Scroll -= new ScrollEventHandler(m_scrollerControl_Scroll);
                    }
                    else
                    {
                        m_scrollerControl.Scroll += new ScrollEventHandler(m_scrollerControl_Scroll);
                    }
                }
            }
        }

        /// <summary>
        ///  If true, this control will stay scrolled to the selected index, whereby
        ///  if false it will not scroll be scrolled unless the user scrolls the screen.
        /// </summary>
        /// <remarks>
        ///  This property is decorative and useful only if the SelectedIndex is used
        ///  for long durations.
        /// </remarks>
        public bool AutoScrollToSelection
        {
            get { return this.m_autoScrollToSelection; }
            set { this.m_autoScrollToSelection = value; }
        }
        #endregion

        #region Resizing method
        /// <summary>
        /// Modifies the way the control is resized.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            InitializeScroller();
            base.OnResize(e);
        }
        #endregion

        private void SelectItemAtCursor()
        {
            // Clears the first selected item only, then selects the cursor row. m_cursorIndex must
            // be a valid index here.
            if (this.SelectedItems.Count > 0 && this.SelectedItems[0].Index != m_cursorIndex)
            {
                this.SelectedItems[0].Selected = false;
            }

            this.Items[m_cursorIndex].Selected = true;
        }

        private bool IsCursorInCurrentScreen()
        {
            // The upper bound is inclusive and clamped to the item count. The cursor counts as on
            // screen even one row past the last fully visible row.
            int l_last = m_firstViewedItemIndex + this.GetNumberOfViewableItems();
            if (l_last >= this.m_items.Count)
            {
                l_last = this.m_items.Count;
            }
            return (m_cursorIndex >= m_firstViewedItemIndex) && (m_cursorIndex <= l_last);
        }

        private void AdjustScreenToSeeSelectedIndex()
        {
            if (this.m_selectedIndexNavigation
                ||
                this.Items.Count > 0
               )
            {
                int l_oneScreenItemCount = GetNumberOfViewableItems();
                // Already visible: the first viewed row stays unchanged.
                if (this.SelectedIndex >= this.m_firstViewedItemIndex
                    &&
                    this.SelectedIndex < (this.m_firstViewedItemIndex + l_oneScreenItemCount))
                {
                    return;
                }

                int l_i = 0;
                int l_j = l_oneScreenItemCount - 1;
                // Walks the list one screen at a time and takes the start of the block that holds
                // the selection as the new first row.
                while (l_i <= l_j && l_i < this.Items.Count)
                {
                    if ((this.SelectedIndex >= l_i)
                        &&
                        (this.SelectedIndex <= l_j))
                    {
                        this.m_firstViewedItemIndex = l_i;
                        return;
                    }
                    l_i = l_j + 1;
                    l_j = l_i + l_oneScreenItemCount - 1;
                }
            }        
        }

        private void AdjustScrollerToSeeSelectedIndex()
        {
            if (this.m_scrollerControl != null)
            {
                int l_oneScreenItemCount = GetNumberOfViewableItems();
                // Returns without moving when the selection is already on screen, so the view does
                // not jump on every change.
                if (this.SelectedIndex >= this.m_firstViewedItemIndex
                    &&
                    this.SelectedIndex < (this.m_firstViewedItemIndex + l_oneScreenItemCount))
                {
                    return;
                }

                // Scrolls so the selection becomes the bottom row. With selection 9 and 5 rows per
                // screen, the first row becomes 5 (rows 5 to 9). Selections near the top clamp to
                // 0.
                int l_firstItemIndex = (this.SelectedIndex + 1) - l_oneScreenItemCount;
                m_scrollerControl.CurrentPosition = l_firstItemIndex >= 0 ? l_firstItemIndex : 0;
            }
        }

        #region Drawing methods
        private int GetColumnHeaderHeight()
        {
            if (!m_showColumnHeader)
            {
                return 0;
            }
            return m_columnHeight;
        }

        private int GetNumberOfViewableItems()
        {
            if (this.ShowColumnHeaders)
            {
                // Based on Height, not ClientRectangle. Example: height 125, header 30, rows 20
                // gives 95 / 20 = 4 whole rows.
                return ((this.Height - this.ColumnHeadersHeight) / this.ItemHeight);
            }
            else
            {
                return this.Height / this.ItemHeight;
            }
        }

        private void InitializeScroller()
        {
            // Skipped while the height is 0, because then no row fits and the page size would be
            // 0.
            if (this.m_scrollerControl != null && this.Height > 0)
            {
                // The scroller works in item units: one step is one row, and one page is one
                // screen of rows.
                m_scrollerControl.MinPosition = 0;
                UpdateScrollerMaxPosition();
                m_scrollerControl.SmallChange = 1;
                m_scrollerControl.LargeChange = this.GetNumberOfViewableItems();
                m_scrollerControl.CurrentPosition = 0;
            }
        }

        private void UpdateScrollerMaxPosition()
        {
            if (this.m_scrollerControl != null && this.Height > 0)
            {
                int l_numberOfDisplayableItems = GetNumberOfViewableItems();
                // The last valid scroll position shows the final item at the bottom. With 12 items
                // and 5 viewable rows, the maximum is 7. Lists that fit on one screen get 0.
                m_scrollerControl.MaxPosition = Items.Count > l_numberOfDisplayableItems ? Items.Count - l_numberOfDisplayableItems : 0;
            }
        }

        private void m_scrollerControl_Scroll(
            object sender,
            ScrollEventArgs e
            )
        {
            // The scroller's value is taken as the index of the first viewed item, so the scroller
            // range must be kept in item units.
            this.m_firstViewedItemIndex = e.NewValue;
            this.Invalidate();
        }

        /// <summary>
        ///  Returns the current mouse position mapped to an actual item in this Control.
        /// </summary>
        /// <param name="e">Current mouse event status.</param>
        /// <returns>The XListViewItem if a valid item lies below the mouse position, or null otherwise.</returns>
        public XListViewItem GetItemAt(MouseEventArgs e)
        {
            XListViewItem l_match = null;
            // Clicks on the header area return null. The row index counts from the first viewed
            // item: a click at Y 75 with a 30 px header and 20 px rows gives that index plus 2.
            if (e.Y > GetColumnHeaderHeight())
            {
                int l_itemIndex = (e.Y - GetColumnHeaderHeight()) / this.m_itemHeight + this.m_firstViewedItemIndex;
                if (l_itemIndex < this.m_items.Count)
                {
                    l_match = this.m_items[l_itemIndex];
                }
            }
            return l_match;
        }

        /// <summary>
        /// Clears the item view.
        /// </summary>
        public void Clear()
        {
            this.m_columns.Clear();
            this.m_items.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Sets the bounds of an item and of its subitems for the given visible row index.
        /// </summary>
        private void SetItemBounds(XListViewItem item, int index)
        {
            // Reads m_columns[0], so at least one column is expected before items are laid out.
            int l_width = m_columns[0].Width;
            int l_offset = GetColumnHeaderHeight();
            int l_height = l_offset + index * m_itemHeight;

            Rectangle l_rectangle = new Rectangle(0, l_height, l_width, m_itemHeight);
            item.Bounds = l_rectangle;

            int l_left = m_columns[0].Width;
            for (int i = 0; i < item.SubItems.Count; i++)
            {
                XListViewSubItem l_itemToUpdate = item.SubItems[i];
                // Subitem i sits in column i + 1, because column 0 holds the item's own text.
                // Subitems beyond the last column keep their old bounds.
                if (i + 1 < m_columns.Count)
                {
                    XColumnHeader l_column = m_columns[i + 1];
                    Rectangle l_itemRectangle
                        = new Rectangle(
                                l_left,
                                item.Bounds.Top,
                                l_column.Width,
                                m_itemHeight
                            );
                    l_itemToUpdate.Bounds = l_itemRectangle;
                    l_left += l_column.Width;
                }
            }
        }

        ///<summary>
        ///Sets the left and top coordinates of the updatable object passed in parameter.
        ///</summary>
        internal void SetItemBounds(XListViewItem item)
        {
            // Lays out from the previous item's bounds, so items must be laid out in index order.
            // An item added at index 0 with no columns keeps its old bounds.
            if (item.Index > 0)
            {
                XListViewItem l_previousItem = m_items[item.Index - 1];
                Rectangle l_itemRectangle = new Rectangle(0, l_previousItem.Bounds.Bottom, l_previousItem.Bounds.Width, m_itemHeight);
                item.Bounds = l_itemRectangle;
            }
            else if (m_columns.Count > 0)
            {
                XColumnHeader l_firstColumn = m_columns[0];
                Rectangle l_itemRectangle = new Rectangle(0, GetColumnHeaderHeight(), l_firstColumn.Width, m_itemHeight);
                item.Bounds = l_itemRectangle;
            }

            int l_left = m_columns.Count > 0 ? m_columns[0].Width : 0;
            for (int i = 0; i < item.SubItems.Count; i++)
            {
                XListViewSubItem l_itemToUpdate = item.SubItems[i];
                if (i + 1 < m_columns.Count)
                {
                    XColumnHeader l_column = m_columns[i + 1];
                    Rectangle l_itemRectangle = new Rectangle(l_left, item.Bounds.Top, l_column.Width, m_itemHeight);
                    l_itemToUpdate.Bounds = l_itemRectangle;
                    l_left += l_column.Width;
                }
            }
        }

        /// <summary>
        ///  Sets the bounds of a column header.
        /// </summary>
        /// <param name="header">The header to update.</param>
        public void SetColumnBounds(XColumnHeader header)
        {
            Rectangle l_headerRectangle;

            // Chains from the previous header's right edge, so headers must be positioned from the
            // first to the last.
            if (header.Index > 0)
            {
                XColumnHeader l_previousColumn = m_columns[header.Index - 1];
                l_headerRectangle = new Rectangle(
                                        l_previousColumn.Bounds.Right,
                                        0,
                                        header.Width,
                                        m_columnHeight
                                    );
            }
            else
            {
                l_headerRectangle = new Rectangle(
                                        0,
                                        0,
                                        header.Width,
                                        m_columnHeight
                                    );
            }

            header.Bounds = l_headerRectangle;
        }

        /// <summary>
        ///  Fires the click event, passing the row that was clicked.
        /// </summary>
        /// <param name="rowIndex">The index of the row that was clicked.</param>
        /// <param name="listViewItem">The row item of the row that was clicked.</param>
        protected void OnRowClick(int rowIndex, XListViewItem listViewItem)
        {
            if (this.RowClick != null)
            {
                this.RowClick(rowIndex, listViewItem);
            }
        }

        /// <summary>
        ///  Fires the click event, passing the column header that was clicked.
        /// </summary>
        /// <param name="header">The header of the column that was clicked.</param>
        protected void OnColumnHeaderClick(XColumnHeader header)
        {
            if (this.ColumnHeaderClick != null)
            {
                this.ColumnHeaderClick(header);
            }
        }

        /// <summary>
        ///  Refreshes the screen when the update timer elapses.
        /// </summary>
        protected void m_updateTimer_Tick(object sender, System.EventArgs e)
        {
            Invalidate();
        }

        private void m_items_ItemRemoved(XListViewItem item)
        {
            // Detaches the item's checkbox from this control's children before the reference is
            // dropped.
            if (this.Controls.Contains(item.CheckboxControl))
            {
                this.Controls.Remove(item.CheckboxControl);
            }
            item.CheckboxControl = null;

            // Keeps the cursor on an existing row after a removal. When the list becomes empty,
            // the cursor becomes -1.
            if (m_cursorIndex >= this.Items.Count)
            {
                m_cursorIndex = this.Items.Count - 1;
            }
            // Resets the scroller range and moves it back to position 0 after every removal.
            this.InitializeScroller();
        }

        private void m_items_ItemAdded(XListViewItem item)
        {
            if (!this.Controls.Contains(item.CheckboxControl))
            {
                // Added at zero size so it takes no space until the first paint gives it real
                // bounds.
                item.CheckboxControl.Size = new Size(0, 0);
                this.Controls.Add(item.CheckboxControl);
                this.UpdateScrollerMaxPosition();
            }
        }

        private void m_items_ItemClearing(object sender, EventArgs e)
        {
            // The rows' checkboxes leave this control's children with the rows, as a removed row's do: else they
            // stay over the next rows' own, which a click or Check all then misses.
            foreach (XListViewItem item in m_items)
            {
                this.Controls.Remove(item.CheckboxControl);
            }
        }

        private void m_items_ItemClear(object sender, EventArgs e)
        {
            // After a clear, the view and the cursor go back to the top, so no stale index points
            // past the empty list.
            this.m_firstViewedItemIndex = 0;
            this.m_cursorIndex = 0;

            this.UpdateScrollerMaxPosition();
        }
        #endregion

        #region Interacting methods

        /// <summary>
        ///  Gets the focus, and allow this object to be in edit mode.
        /// </summary>
        /// <param name="e">The arguments pertaining to this event.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if (!m_editing)
            {
                if (this.m_editionObserver != null)
                {
                    this.m_editionObserver.NotifyEnterEditMode(this);
                }
            }
        }

        /// <summary>
        ///  Modifies the way the selection should be removed when the focus is lost.
        /// </summary>
        /// <param name="e">The arguments pertaining to this event.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (this.m_editing)
            {
                this.m_editing = false;
                this.OnEndEditMode();

                this.Invalidate();
            }
        }

        /// <summary>
        /// Modifies the way the item is selected, and sets the SelectedIndex for this control.
        /// </summary>
        /// <param name="e">The arguments pertaining to this event.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus first can enter edit mode through OnGotFocus before the click is
            // handled.
            Focus();

            int l_columnHeaderHeight = GetColumnHeaderHeight();
            // Finds the clicked header by adding up column widths from the left. Clicks right of
            // the last column hit no header.
            if (e.Y < l_columnHeaderHeight)
            {
                int l_headerWidth = 0;
                foreach (XColumnHeader l_col in m_columns)
                {
                    l_headerWidth += l_col.Width;
                    if (e.X < l_headerWidth)
                    {
                        this.OnColumnHeaderClick(l_col);
                        Rectangle l_oClientRect
                            = new Rectangle(
                                0,
                                0,
                                this.ClientRectangle.Width,
                                this.GetColumnHeaderHeight()
                            );
                        // Only the header strip is repainted, so sort arrows changed by a
                        // ColumnHeaderClick handler show up.
                        Invalidate(l_oClientRect);
                        break;
                    }
                }
            }
            else
            {
                if (!m_editing)
                {
                    if (this.m_editionObserver != null)
                    {
                        this.m_editionObserver.NotifyEnterEditMode(this);
                    }
                }

                if (Selectable)
                {
                    // Converts the click to an item index, including the scroll offset. With first
                    // row 4, a click at Y 55 (header 30, rows 20) gives 1 + 4 = 5.
                    int l_rowNumber = ((e.Y - l_columnHeaderHeight) / m_itemHeight);
                    l_rowNumber += this.m_firstViewedItemIndex;

                    if (l_rowNumber < m_items.Count)
                    {
                        // Repaints the row that loses the cursor before the cursor moves.
                        this.InvalidateItem(this.m_cursorIndex);

                        this.m_cursorIndex = l_rowNumber;

                        XListViewItem l_item = m_items[l_rowNumber];

                        if (MultiSelectable)
                        {
                            // In multiselection, a click toggles only the clicked row and leaves
                            // the others as they are.
                            l_item.Selected = !l_item.Selected;
                        }
                        else
                        {
                            if (this.SelectedItems.Count > 0)
                            {
                                // The old selected row is repainted before it is cleared, so its
                                // highlight is erased.
                                this.InvalidateItem(this.SelectedItems[0].Index);
                                this.SelectedItems[0].Selected = false;
                            }
                            l_item.Selected = true;
                        }
                        // RowClick fires after the selection has changed, so handlers see the new
                        // state.
                        this.OnRowClick(l_rowNumber, l_item);

                        this.InvalidateItem(l_rowNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Modifies the way the cursor is reset to the top, and to enter edit mode if the mouse was moved.
        /// </summary>
        /// <param name="e">The arguments pertaining to this event.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover selection works only in single selection, and it goes through SelectedIndex,
            // so the cursor moves with the mouse.
            if (this.SelectItemOnMouseMove && m_selectable && !m_multiSelectable)
            {
                // Y above the bottom of the header is dropped by the check below.
                int l_rowNumber = ((e.Y - GetColumnHeaderHeight()) / m_itemHeight);
                l_rowNumber += this.m_firstViewedItemIndex;
                if (e.Y >= GetColumnHeaderHeight() && l_rowNumber >= 0 && l_rowNumber < this.Items.Count)
                {
                    this.SelectedIndex = l_rowNumber;
                }
            }
        }
        #endregion

        #region Paint and style methods
        /// <summary>
        /// Overrides the default OnPaint method.
        /// </summary>
        /// <param name="e">The arguments pertaining to this event.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            PaintEventArgs myArgs = e;

            paintListView(myArgs);
        }

        /// <summary>
        /// Modifies the way the background is painted.
        /// </summary>
        /// <param name="e">The arguments pertaining to this event.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        #endregion
        #region Screen drawing methods

        private void InvalidateItem(int index)
        {
            if (index >= 0 && index < this.Items.Count)
            {
                Rectangle l_bounds = this.Items[index].Bounds;
                // Pads 2 px above and below and spans the full width, so the cursor frame and
                // shadow, drawn just outside the row, are also repainted.
                Rectangle l_toInvalidate = new Rectangle(l_bounds.X - 2, l_bounds.Y - 2, this.Width, this.ItemHeight + 4);
                Invalidate(l_toInvalidate);
            }
        }

        /// <summary>
        /// Paints the items.
        /// </summary>
        private void paintListView(System.Windows.Forms.PaintEventArgs e)
        {
            PaintEventArgs myArgs = e;

            if (ClientRectangle.IntersectsWith(e.ClipRectangle))
            {
                // The whole clip area is filled first, so space below the last row shows the base
                // row color, or the disabled color.
                myArgs.Graphics.FillRectangle(
                    ((Enabled ? m_brushEnabledCell : m_brushDisabledCell) as Brush),
                    myArgs.ClipRectangle
                    );
            }
            if (this.m_showColumnHeader)
            {
                paintColumnHeaders(myArgs);
                paintColumnHeadersStyle(myArgs);
            }

            paintListViewItems(myArgs);
            paintListViewItemsStyle(myArgs);
            paintCursorBox(myArgs);

            // Drawn after the items so the edit arrows lie on top of the rows.
            this.drawEditionArrows(e.Graphics);

            if (BorderStyle != BorderStyle.None)
            {
                myArgs.Graphics.DrawRectangle(
                    m_editing ? m_penBorderEditing : m_penBorder,
                    new Rectangle(
                        ClientRectangle.X,
                        ClientRectangle.Y,
                        ClientRectangle.Width - 1,
                        ClientRectangle.Height - 1
                    )
                   );
            }
        }

        /// <summary>
        /// Paints the headers.
        /// </summary>
        private void paintColumnHeaders(System.Windows.Forms.PaintEventArgs e)
        {
            Brush l_headerBackBrush;

            for (int i = 0; i < m_columns.Count; i++)
            {
                XColumnHeader l_columnHeader = m_columns[i];

                Rectangle l_headerBounds = l_columnHeader.Bounds;
   
                if (l_headerBounds.IntersectsWith(e.ClipRectangle))
                {
                    Rectangle l_headerArrowBounds = l_headerBounds;
                    // The sort arrow takes the rightmost 20 px of the header.
                    l_headerArrowBounds.X = l_headerArrowBounds.Right - 20;
                    l_headerArrowBounds.Width = 20;

                    Rectangle l_headerTextBounds = l_headerBounds;
                    l_headerTextBounds.Height -= 2;
                    l_headerTextBounds.Width -= 6;
                    l_headerTextBounds.X += m_itemTextHorizontalMargin;

                    if (l_columnHeader.SortOrder != SortOrder.None)
                    {
                        // Together with the 6 px already removed, a sorted column's text loses 20
                        // px, so it never runs under the arrow.
                        l_headerTextBounds.Width -= 20 - 6;
                    }

                    using (SolidBrush l_backHeaderBrush = new SolidBrush(l_columnHeader.BackColor))
                    {
                        using (SolidBrush l_foreHeaderBrush = new SolidBrush(l_columnHeader.ForeColor))
                        {
                            // The header brushes are disposed at the end of each column, so the
                            // disabled fill brush is taken from the shared field.
                            l_headerBackBrush = Enabled ? l_backHeaderBrush as Brush : m_brushDisabledCell;
                            e.Graphics.FillRectangle(l_headerBackBrush, l_headerBounds);

                            this.SplitCrLfAndDrawText(
                                e.Graphics,
                                l_columnHeader.Text,
                                l_columnHeader.Font,
                                l_foreHeaderBrush,
                                l_headerTextBounds,
                                m_stringFormatHeader);
                            this.drawSortingTriangle(e.Graphics, l_headerArrowBounds, l_columnHeader.SortOrder);
                        }
                    }
                }
            }
        }

        private void drawEditionArrows(
            Graphics g)
        {
            if (this.m_editing && this.m_drawEditionArrow)
            {
                // Semi-transparent 15 px strokes with arrow caps point up and down from the
                // center, to show that Up/Down are active while editing.
                using (Pen l_pen = new Pen(Color.FromArgb(130, RalsanexColors.FocusBackColor), 15))
                {
                    l_pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                    l_pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                    g.DrawLine(l_pen, Width / 2, Height / 2 + 1, Width / 2, (Height / 2) + 30);
                    g.DrawLine(l_pen, Width / 2, Height / 2 - 1, Width / 2, (Height / 2) - 30);
                }
            }
        }

        private void drawSortingTriangle(
            Graphics g,
            Rectangle bounds,
            SortOrder sortOrder)
        {
            // Places the 5 px high triangle around the vertical center of the arrow area. With a
            // 30 px header, the top is 0 + 15 - 2 - 1 = 12.
            int l_top = bounds.Top + (bounds.Height / 2) - (5 / 2) - 1;

            // draw the sorting triangle only if there is room for the triangle.
            if (bounds.Height > 5 && bounds.Width > 14)
            {
                switch (sortOrder)
                {
                    case SortOrder.None:
                        break;
                    case SortOrder.Ascending:
                        // Each row grows by one pixel on each side, so the point is at the top
                        // (rows 1, 3, 5, 7 and 9 pixels wide).
                        for (int i = 0; i < 5; i++)
                        {
                            g.DrawLine(
                                m_penGray,
                                bounds.Left + 4 + (5 - 1) - i,
                                l_top + i,
                                bounds.Left + 4 + (5) + i,
                                l_top + i
                                );
                        }
                        break;
                    case SortOrder.Descending:
                        // Rows shrink from 10 px down to 2 px, so the point is at the bottom. It
                        // starts one pixel lower than the ascending shape.
                        for (int i = 0; i < 5; i++)
                        {
                            g.DrawLine(
                                m_penGray,
                                bounds.Left + 4 + i,
                                l_top + 1 + i,
                                bounds.Left + 4 + (10 - 1) - i,
                                l_top + 1 + i
                                );
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Paints the headers style.
        /// </summary>
        private void paintColumnHeadersStyle(System.Windows.Forms.PaintEventArgs e)
        {
            int l_headerWidth = 0;
            for (int i = 0; i < m_columns.Count; i++)
            {
                XColumnHeader l_oCol = m_columns[i];
                // Separators are drawn 2 px left of each column's start. The first one, at -2,
                // falls outside the control.
                e.Graphics.DrawLine(m_penLightGray, l_headerWidth - 2, 6, l_headerWidth - 2, this.m_columnHeight - 8);
                l_headerWidth += l_oCol.Width;
            }

            // Three lines in darkening shades along the bottom 3 px of the header imitate a
            // gradient. They use m_columnHeight even when the header is hidden.
            e.Graphics.DrawLine(
                m_penGradient1,
                0,
                m_columnHeight - 3,
                ClientRectangle.Width,
                m_columnHeight - 3
                );
            e.Graphics.DrawLine(
                m_penGradient2,
                0,
                m_columnHeight - 2,
                ClientRectangle.Width,
                m_columnHeight - 2
                );
            e.Graphics.DrawLine(
                m_penGradient3,
                0,
                m_columnHeight - 1,
                ClientRectangle.Width,
                m_columnHeight - 1
                );
        }


        private void drawCursorBackground(
            Graphics g,
            int itemIndex,
            Rectangle itemBounds)
        {
            if (!this.m_cursorNavigation)
            {
                return;
            }
            if (!m_editing)
            {
                return;
            }

            if (itemIndex == this.m_cursorIndex)
            {
				// Only the cursor row gets the translucent tint, and only while editing with
				// cursor navigation on.
				using(SolidBrush l_cursorBrush = new SolidBrush(Color.FromArgb(100, RalsanexColors.FocusBackColor)))
				{
                	g.FillRectangle(l_cursorBrush, itemBounds);
				}
            }
        }

        /// <summary>
        /// Draws a box around the current cursor item.
        /// </summary>
        private void paintCursorBox(System.Windows.Forms.PaintEventArgs e)
        {
            if (!m_editing)
            {
                return;
            }
            if (!this.m_cursorNavigation)
            {
                return;
            }
            if (this.Items.Count <= 0)
            {
                return;
            }
            // The frame is drawn only when the cursor is a valid index within or just past the
            // viewed rows. Rows out of view have stale off-screen bounds.
            if (m_cursorIndex < m_firstViewedItemIndex)
            {
                return;
            }
            if (m_cursorIndex > m_firstViewedItemIndex + GetNumberOfViewableItems() || m_cursorIndex >= m_items.Count)
            {
                return;
            }
            if (m_cursorIndex < 0)
            {
                return;
            }

            Rectangle l_bounds = this.Items[this.m_cursorIndex].Bounds;

            using (Pen l_pen = new Pen(RalsanexColors.FocusBackColor, 1))
            {
                using (Pen l_oShadowPen = new Pen(Color.FromArgb(130, RalsanexColors.FocusBackColor), 1))
                {
                    // The frame spans the control width, not just column 0. The shadow lines are
                    // drawn one pixel outside it.
                    Rectangle l_bounds2 = new Rectangle(l_bounds.X + 1, l_bounds.Y, this.Width - 5, ItemHeight);
                    e.Graphics.DrawLine(l_oShadowPen, l_bounds.X - 1, l_bounds2.Y - 1, l_bounds2.X - 1, l_bounds2.Y + l_bounds2.Height + 1);
                    e.Graphics.DrawLine(l_oShadowPen, l_bounds2.X + l_bounds2.Width + 1, l_bounds2.Y - 1, l_bounds2.X + l_bounds2.Width + 1, l_bounds2.Y + l_bounds2.Height + 1);
                    e.Graphics.DrawLine(l_oShadowPen, l_bounds2.X - 1, l_bounds2.Y - 1, l_bounds2.X + l_bounds2.Width + 1, l_bounds2.Y - 1);
                    e.Graphics.DrawLine(l_oShadowPen, l_bounds2.X - 1, l_bounds2.Y + l_bounds2.Height + 1, l_bounds2.X + l_bounds2.Width + 1, l_bounds2.Y + l_bounds2.Height + 1);
                    e.Graphics.DrawRectangle(l_pen, l_bounds2);
                }
            }
        }

        /// <summary>
        /// Paints the items.
        /// </summary>
        private void paintListViewItems(System.Windows.Forms.PaintEventArgs e)
        {
            StringFormat l_oStringFormatItem = new StringFormat();

            // Starts negative so that item m_firstViewedItemIndex gets visible row 0. It then
            // rises by one per item, including items that are not drawn.
            int l_visibleIndex = 0 - m_firstViewedItemIndex;
            // Inclusive index of the last row that fits. With first 3 and 5 viewable rows, rows 3
            // to 7 are drawn.
            int l_lastVisibleItem = m_firstViewedItemIndex + GetNumberOfViewableItems() - 1;

            for (int i = 0; i < m_items.Count; i++)
            {
                XListViewItem l_item = m_items[i];
                // do not optimize with the IntersectsWith line, because the first item computes 
                // the sizes of all the other items as well.
                SetItemBounds(l_item, l_visibleIndex);

                if (i >= m_firstViewedItemIndex && i <= l_lastVisibleItem)
                {
                    Rectangle l_intersectionRectangle = l_item.Bounds;

                    Rectangle l_r = new Rectangle(l_item.Bounds.X, l_item.Bounds.Y, Width - 2, ItemHeight);

                    // The row is painted where any of it (not only its first column) is to be repainted.
                    if (l_r.IntersectsWith(e.ClipRectangle))
                    {
                        using (SolidBrush l_backBrushItem = new SolidBrush(l_item.BackColor))
                        {
                            using (SolidBrush l_foreBrushItem = new SolidBrush(l_item.ForeColor))
                            {
                                SolidBrush l_usedBackBrush = SelectListViewItemBackBrush(l_item.Selected, l_backBrushItem, i);
                                e.Graphics.FillRectangle(l_usedBackBrush, l_r);
                                drawCursorBackground(e.Graphics, i, l_intersectionRectangle);

                                // fill blank spot
                                Rectangle l_lastSectionBounds = l_item.SubItems.Count > 0 ? l_item.SubItems[l_item.SubItems.Count - 1].Bounds : l_item.Bounds;
                                // Fills the part of the row to the right of the last cell, so a
                                // row narrower than the control still looks like one full band.
                                if (l_lastSectionBounds.X < Width - 2)
                                {
                                    Rectangle l_fillBlankSpotBounds
                                        = new Rectangle(
                                                    l_lastSectionBounds.Right,
                                                    l_item.Bounds.Y,
                                                    (Width - l_lastSectionBounds.Right) - 2,
                                                    ItemHeight
                                                );
                                    l_usedBackBrush = SelectListViewItemBackBrushForBlankSpot(l_item.Selected, i);
                                    e.Graphics.FillRectangle(l_usedBackBrush, l_fillBlankSpotBounds);
                                    drawCursorBackground(e.Graphics, i, l_fillBlankSpotBounds);
                                }


                                if (Enabled)
                                {
                                    l_usedBackBrush = l_item.Selected ? m_brushHighlightText : l_foreBrushItem;
                                }
                                else
                                {
                                    l_usedBackBrush = m_disabledTextBrush;
                                }

                                l_oStringFormatItem.Alignment = l_item.StringAlignment;
                                l_oStringFormatItem.LineAlignment = StringAlignment.Center;

                                Rectangle l_iconAndTextRectangle = l_intersectionRectangle;
                                l_iconAndTextRectangle.X += m_itemTextHorizontalMargin;
                                l_iconAndTextRectangle.Width -= (m_itemTextHorizontalMargin * 2);

                                if (m_checkBoxes)
                                {
                                    // When checkboxes are shown, the text and icon area moves
                                    // right by one margin plus the checkbox width, so text does
                                    // not run under the box: the width the box is given below
                                    // (a row added since the last paint has its box at zero size).
                                    l_iconAndTextRectangle.X += this.m_itemTextHorizontalMargin + CheckBoxWidth;
                                    l_iconAndTextRectangle.Width -= this.m_itemTextHorizontalMargin + CheckBoxWidth;
                                }

                                Rectangle l_textRectangle = l_iconAndTextRectangle;
                                l_textRectangle.X += l_item.TextMargins.Left;
                                this.SplitCrLfAndDrawText(
                                    e.Graphics,
                                    l_item.Text,
                                    l_item.Font,
                                    l_usedBackBrush,
                                    l_textRectangle,
                                    l_oStringFormatItem);

                                if (l_item.Icon != null)
                                {
                                    Point l_imagePoint = l_intersectionRectangle.Location;
                                    l_imagePoint.Y += (l_intersectionRectangle.Height / 2) - (l_item.Icon.Height / 2);
                                    l_imagePoint.X = GetImageHorizontalPosition(l_item.IconHorizontalAlignment, l_iconAndTextRectangle, l_item.Icon.Width, l_item.IconMargins.Left);
                                    DrawImage(e.Graphics, l_item.Icon, l_imagePoint);
                                }


                                Rectangle l_checkBounds = l_intersectionRectangle;
                                l_checkBounds.Size = new Size(CheckBoxWidth, CheckBoxWidth);
                                l_checkBounds.Y += (l_intersectionRectangle.Height / 2) - (l_checkBounds.Height / 2);
                                // The checkbox is a fixed 20x20 box, centered vertically in the
                                // row. It is placed with an 8 px margin in the item's first cell.
                                l_checkBounds.X = GetImageHorizontalPosition(l_item.CheckboxHorizontalAlignment, l_intersectionRectangle, l_checkBounds.Width, 8);
                                // Recomputed here because l_usedBackBrush was reused for the text
                                // brush above. The checkbox back color must match the row fill,
                                // not the text color.
                                l_usedBackBrush = SelectListViewItemBackBrush(l_item.Selected, l_backBrushItem, i);

                                // Checkbox controls are children of this control. Painting is
                                // where they are moved, recolored and shown, so they follow
                                // scrolling only after a repaint.
                                l_item.CheckboxControl.Bounds = l_checkBounds;
                                l_item.CheckboxControl.BackColor = l_usedBackBrush.Color;
                                l_item.CheckboxControl.Visible = this.CheckBoxes;

                                for (int k = 0; k < l_item.SubItems.Count; k++)
                                {
                                    XListViewSubItem l_subItem = l_item.SubItems[k];
                                    Rectangle l_intersectionSubItemRectangle = l_subItem.Bounds;

                                    if (l_intersectionSubItemRectangle.IntersectsWith(e.ClipRectangle))
                                    {
                                        using (SolidBrush l_backBrushSubItem = new SolidBrush(l_subItem.BackColor))
                                        {
                                            using (SolidBrush l_foreBrushSubItem = new SolidBrush(l_subItem.ForeColor))
                                            {
                                                l_usedBackBrush = SelectListViewItemBackBrush(l_item.Selected, l_backBrushSubItem, i);
                                                e.Graphics.FillRectangle(l_usedBackBrush, l_intersectionSubItemRectangle);
                                                drawCursorBackground(e.Graphics, i, l_intersectionSubItemRectangle);

                                                l_usedBackBrush = l_item.Selected ? m_brushHighlightText : l_foreBrushSubItem;

                                                l_oStringFormatItem.Alignment = l_subItem.StringAlignment;
                                                l_oStringFormatItem.LineAlignment = StringAlignment.Center;

                                                l_intersectionSubItemRectangle.X += m_itemTextHorizontalMargin;
                                                l_intersectionSubItemRectangle.Width -= (m_itemTextHorizontalMargin * 2);
                                                this.SplitCrLfAndDrawText(
                                                    e.Graphics,
                                                    l_subItem.Text,
                                                    l_subItem.Font,
                                                    l_usedBackBrush,
                                                    l_intersectionSubItemRectangle,
                                                    l_oStringFormatItem);

                                                if (l_subItem.Icon != null)
                                                {
                                                    Point l_imagePoint = l_intersectionSubItemRectangle.Location;
                                                    l_imagePoint.Y += (l_intersectionSubItemRectangle.Height / 2) - (l_subItem.Icon.Height / 2);
                                                    l_imagePoint.X = GetImageHorizontalPosition(l_subItem.IconHorizontalAlignment, l_intersectionSubItemRectangle, l_subItem.Icon.Width, 2);
                                                    DrawImage(e.Graphics, l_subItem.Icon, l_imagePoint);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Checkboxes of rows that are not drawn are hidden and parked at a fixed spot,
                    // so a checkbox from a row scrolled away never stays over the visible rows.
                    l_item.CheckboxControl.Visible = false;
                    l_item.CheckboxControl.Location = new Point(10, 10);
                    l_item.CheckboxControl.BringToFront();
                }

                l_visibleIndex++;
            }
            l_oStringFormatItem.Dispose();
        }

        private void SplitCrLfAndDrawText(
            Graphics graphics,
            string text,
            Font font,
            Brush brush,
            Rectangle bounds,
            StringFormat stringFormat)
        {
            // The text must not be null, because Split is called on it directly.
            string[] l_lines = text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            // Each line of the split gets an equal share of the height. A "\r\n" pair counts as a
            // single line break, so "A\r\nB" gives two pieces, "A" and "B", and in a 20 px cell
            // each piece gets 10 px. Any remainder of the integer division is left blank at the
            // bottom.
            int l_lineHeight = bounds.Height / l_lines.Length;
            int l_currentTextLocation = bounds.Top;

            for (int i = 0; i < l_lines.Length; i++)
            {
                Rectangle l_textRectangle = bounds;
                l_textRectangle.Y = l_currentTextLocation;
                l_textRectangle.Height = l_lineHeight;
                graphics.DrawString(l_lines[i], font, brush, l_textRectangle, stringFormat);
                l_currentTextLocation += l_lineHeight;
            }
        }

        private void DrawImage(
            Graphics graphics,
            Image image,
            Point location)
        {
            // SourceOver blends icon transparency with the row fill already painted.
            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            graphics.DrawImage(image, location);
        }

        private Color BackgroundImageColor(
            Image image)
        {
            // The image is copied into a Bitmap so its top-left pixel can be read. The copy is
            // disposed right away.
            Bitmap l_bmp = new Bitmap(image);
            Color l_col = l_bmp.GetPixel(0, 0);
            l_bmp.Dispose();
            return l_col;
        }

        private int GetImageHorizontalPosition(
            HorizontalAlignment horizontalAlignment,
            Rectangle itemBounds,
            int imageWidth,
            int margin)
        {
            int l_imageHorizontalPosition = itemBounds.X;
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    // Centers the image in the cell. A 16 px icon in an 80 px cell at X 100 lands
                    // at 100 + 40 - 8 = 132.
                    l_imageHorizontalPosition += (itemBounds.Width / 2) - (imageWidth / 2);
                    break;
                case HorizontalAlignment.Left:
                    l_imageHorizontalPosition += margin;
                    break;
                case HorizontalAlignment.Right:
                    // Right alignment keeps the margin from the right edge. A 16 px icon in an 80
                    // px cell at X 100 with margin 2 lands at 162.
                    l_imageHorizontalPosition += (itemBounds.Width - imageWidth - margin);
                    break;
            }
            return l_imageHorizontalPosition;
        }

        private SolidBrush SelectListViewItemBackBrush(
            bool isRowSelected,
            SolidBrush itemBackColorBrush,
            int itemIndex)
        {
            // Selection wins over alternation and item colors, whether or not the control is
            // enabled.
            if (isRowSelected)
            {
                return m_brushHighlight;
            }

            if (this.Enabled)
            {
                if (this.AutoAlternateRowsBackColor)
                {
                    // Alternation applies only to items whose own back color equals the base row
                    // color. An item given any other color keeps that color on both even and odd
                    // rows.
                    if (itemBackColorBrush.Color == m_brushEnabledCell.Color)
                    {
                        // Parity counts from the first item in the collection, not from the first
                        // viewed row, so a row keeps its color while scrolling.
                        if (itemIndex % 2 == 0)
                        {
                            return this.m_brushEnabledCell;
                        }
                        else
                        {
                            return this.m_brushEnabledCellAlternate;
                        }
                    }
                    else
                    {
                        return itemBackColorBrush;
                    }
                }
                else
                {
                    return itemBackColorBrush;
                }
            }

            return m_brushDisabledCell;
        }

        private SolidBrush SelectListViewItemBackBrushForBlankSpot(
            bool isRowSelected,
            int itemIndex)
        {
            if (isRowSelected)
            {
                return m_brushHighlight;
            }

            if (this.Enabled)
            {
                if (this.AutoAlternateRowsBackColor)
                {
                    // The blank space past the last column ignores the item's own color and
                    // follows only the alternation or the base color.
                    if (itemIndex % 2 == 0)
                    {
                        return this.m_brushEnabledCell;

                    }
                    else
                    {
                        return this.m_brushEnabledCellAlternate;
                    }
                }
                else
                {
                    return this.m_brushEnabledCell;
                }
            }

            return this.m_brushDisabledCell;
        }

        private void paintListViewItemsStyle(System.Windows.Forms.PaintEventArgs e)
        {
            if (!this.m_showGridLines)
            {
                return;
            }

            Pen l_gridPen = this.Enabled ? m_penEnabledGrid : m_penDisabledGrid;

            // Draw lines
            int l_columnHeaderHeight = GetColumnHeaderHeight();
            // Horizontal grid lines follow the row pitch from below the header to the bottom,
            // whether or not rows exist there.
            for (int i = l_columnHeaderHeight; i < Height; i += m_itemHeight)
            {
                e.Graphics.DrawLine(l_gridPen, 0, i, ClientRectangle.Width, i);
            }

            int l_width = 0;
            for (int i = 0; i < m_columns.Count; i++)
            {
                XColumnHeader l_column = m_columns[i];
                l_width += l_column.Width;
                // Vertical lines sit on each column's right edge.
                e.Graphics.DrawLine(l_gridPen, l_width, l_columnHeaderHeight, l_width, ClientRectangle.Bottom);
            }
        }
        #endregion

        #region IEditable members

        /// <summary>
        ///   Process some keystrokes, and activates the cursor or the selectable index navigation.
        /// </summary>
        /// <param name="keyData">The key that was pressed.</param>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Outside edit mode, keys go through the normal dialog handling.
            if (!m_editing)
            {
                return base.ProcessDialogKey(keyData);
            }

            // We may be in cursor navigation only, if AllowKeypadNavigation is
            // true
            if (m_allowKeypadNavigation)
            {
                // we are afterall in cursor navigation, so we
                // allow the arrow keys to move the cursor around.
                if (!ProcessArrowKeys(keyData))
                {
                    // or we may be allowing only very simple actions, i.e. accept/cancel.
                    if (m_editing)
                    {
                        // Enter on an empty list counts as a cancel, because there is nothing to
                        // accept.
                        if (keyData == Keys.Return && this.Items.Count <= 0)
                        {
                            //
                            // nothing in the list and enter pressed, so we cancel
                            //
                            this.OnCancel();
                            this.OnEndEditMode();
                            return true;
                        }
                        // Escape always cancels. Without checkboxes, Enter selects the cursor row
                        // and accepts. Both end edit mode.
                        if (keyData == Keys.Escape || (keyData == Keys.Return && !this.CheckBoxes))
                        {
                            //
                            // esc must always cancel the acceptation
                            //
                            if (keyData == Keys.Return)
                            {
                                this.SelectItemAtCursor();
                                this.OnAccept();
                            }
                            else
                            {
                                this.OnCancel();
                            }
                            this.OnEndEditMode();
                            return true;
                        }
                        else if (keyData == Keys.Return
                            &&
                            this.CheckBoxes
                            )
                        {
                            // With checkboxes, Enter toggles the cursor row's check and stays in
                            // edit mode. Only rows with the checkbox enabled toggle.
                            if (this.Selectable)
                            {
                                this.SelectItemAtCursor();
                            }
                            if (m_cursorIndex >= 0 && m_cursorIndex < this.Items.Count && this.Items[m_cursorIndex].CheckBoxEnabled)
                            {
                                this.Items[m_cursorIndex].Checked = !this.Items[m_cursorIndex].Checked;
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    // if the arrow keys were processed
                    return true;
                }

            }
            return base.ProcessDialogKey(keyData);
        }

        private bool ProcessArrowKeys(Keys key)
        {
            // With an empty list the arrows are not consumed, so Enter and Escape handling still
            // runs.
            if (this.Items.Count <= 0)
            {
                return false;
            }

            bool l_returnValue = false;
            // Left and Right are consumed without action, so they do not move focus while editing.
            if (key == Keys.Right || key == Keys.Left)
            {
                l_returnValue = true;
            }
            else if (key == Keys.Down)
            {
                if (this.m_cursorNavigation)
                {
                    if (this.m_cursorIndex < this.Items.Count - 1)
                    {
                        this.InvalidateItem(m_cursorIndex);

                        this.m_cursorIndex++;

                        // Pixel position of the cursor row's bottom counted from the top of the list. Once
                        // it passes the control height, the view scrolls so the cursor is the last
                        // row: with cursor 7 and 5 rows, the first row becomes 3.
                        int l_cursorPosition = this.ColumnHeadersHeight + ((this.m_cursorIndex + 1) * this.ItemHeight);

                        if (l_cursorPosition > this.Height)
                        {
                            int l_oneScreenItemCount = GetNumberOfViewableItems();
                            m_firstViewedItemIndex = (m_cursorIndex - l_oneScreenItemCount) + 1;
                            this.Invalidate();
                        }
                        else
                        {
                            this.InvalidateItem(m_cursorIndex);
                        }
                    }
                    // Keeps the external scroller at the same first row as the keypad scrolling.
                    if (this.m_scrollerControl != null && this.m_scrollerControl.CurrentPosition != m_firstViewedItemIndex)
                    {
                        this.m_scrollerControl.CurrentPosition = m_firstViewedItemIndex;
                        Invalidate();
                    }

                    l_returnValue = true;
                }
                else if (this.SelectedIndexNavigation && this.Selectable && !this.MultiSelectable)
                {
                    if (this.SelectedIndex < this.Items.Count - 1)
                    {
                        // The view is brought to the selection before stepping, so the step starts
                        // from a visible row.
                        this.AdjustScreenToSeeSelectedIndex();

                        this.InvalidateItem(this.SelectedIndex);

                        this.SelectedIndex += 1;

                        int l_cursorPosition = this.ColumnHeadersHeight + ((this.SelectedIndex + 1) * this.ItemHeight);

                        if (l_cursorPosition > this.Height)
                        {
                            int l_oneScreenItemCount = GetNumberOfViewableItems();
                            this.m_firstViewedItemIndex = (this.SelectedIndex - l_oneScreenItemCount) + 1;
                            this.Invalidate();
                        }
                        else
                        {
                            this.InvalidateItem(this.SelectedIndex);
                        }
                    }
                    if (this.m_scrollerControl != null && this.m_scrollerControl.CurrentPosition != m_firstViewedItemIndex)
                    {
                        this.m_scrollerControl.CurrentPosition = m_firstViewedItemIndex;
                        Invalidate();
                    }

                    l_returnValue = true;
                }
                else
                {
                    // With neither cursor nor selection navigation, Down scrolls the external
                    // scroller one row. Without a scroller it does nothing but is still consumed.
                    if (this.m_scrollerControl != null)
                    {
                        this.m_scrollerControl.ScrollLineDown();
                    }
                    l_returnValue = true;
                }
            }
            else if (key == Keys.Up)
            {
                if (this.m_cursorNavigation)
                {
                    if (this.m_cursorIndex > 0)
                    {
                        this.InvalidateItem(m_cursorIndex);

                        this.m_cursorIndex--;

                        // Moving up past the top row scrolls so the cursor becomes the first row.
                        if (m_cursorIndex < this.m_firstViewedItemIndex)
                        {
                            this.m_firstViewedItemIndex = this.m_cursorIndex;
                            this.Invalidate();
                        }
                        else
                        {
                            this.InvalidateItem(m_cursorIndex);
                        }
                    }

                    if (this.m_scrollerControl != null && this.m_scrollerControl.CurrentPosition != m_firstViewedItemIndex)
                    {
                        this.m_scrollerControl.CurrentPosition = m_firstViewedItemIndex;
                        Invalidate();
                    }
                }
                else if (this.SelectedIndexNavigation && this.Selectable && !this.MultiSelectable)
                {
                    if (this.SelectedIndex > 0)
                    {
                        this.AdjustScreenToSeeSelectedIndex();

                        this.InvalidateItem(this.SelectedIndex);

                        this.SelectedIndex -= 1;
                        if (m_cursorIndex < this.m_firstViewedItemIndex)
                        {
                            this.m_firstViewedItemIndex = this.SelectedIndex;

                            this.Invalidate();
                        }
                        else
                        {
                            this.InvalidateItem(this.SelectedIndex);
                        }
                    }
                    if (this.m_scrollerControl != null && this.m_scrollerControl.CurrentPosition != m_firstViewedItemIndex)
                    {
                        this.m_scrollerControl.CurrentPosition = m_firstViewedItemIndex;
                        Invalidate();
                    }
                }
                else
                {
                    if (this.m_scrollerControl != null)
                    {
                        this.m_scrollerControl.ScrollLineUp();
                    }
                }
                // Up is always reported as handled, even when nothing moved.
                l_returnValue = true;
            }
            return l_returnValue;
        }

        /// <summary>
        /// Cancel the next mouse click.
        /// </summary>
        public void CancelEdition()
        {
            // Leaves edit mode silently: no EndEditMode, Cancel or Accept is raised.
            if (this.m_editing)
            {
                this.m_editing = false;
                this.Invalidate();
            }
        }

        /// <summary>
        ///  Called when a key change state, and that this control has focus.
        /// </summary>
        public bool EnterEditModeOnKeyDown()
        {
            // A key press enters edit mode only when keypad navigation is allowed. Otherwise it
            // ends edit mode and raises EndEditMode.
            if (m_allowKeypadNavigation)
            {
                m_editing = true;
                this.Invalidate();
            }
            else
            {
                this.OnEndEditMode();
            }
            // Always returns false.
            return false;
        }

        /// <summary>
        ///  Called when a key change state, and that this control has focus.
        /// </summary>
        public bool EnterEditModeOnKeyUp()
        {
            // do nothing
            return false;
        }

        /// <summary>
        ///   Verify if this control enters edit mode or not.
        /// </summary>
        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            m_editionObserver = editionObserver;
        }

        /// <summary>
        ///  Raised when this control is ending the edition mode.
        /// </summary>
        public event System.EventHandler EndEditMode;

        /// <summary>
        ///  Raised when editing is canceled.
        /// </summary>
        public event System.EventHandler Cancel;

        /// <summary>
        ///  Raised when editing is accepted.
        /// </summary>
        public event System.EventHandler Accept;

        /// <summary>
        ///  The method called to raise the Accept event.
        /// </summary>
        protected void OnAccept()
        {
            if (Accept != null)
            {
                Accept(this, EventArgs.Empty);
            }
        }

        /// <summary>
        ///  The method called to raise the Cancel event.
        /// </summary>
        protected void OnCancel()
        {
            if (Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
        }

        /// <summary>
        ///  End the edit mode.
        /// </summary>
        protected void OnEndEditMode()
        {
            // The flag is cleared before the event, so handlers already see the control as not
            // editing.
            m_editing = false;
            Invalidate();
            if (EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Designer code
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The shared pens and brushes are released only when disposing and only after
            // InitializeComponent has run.
            if (disposing && components != null)
            {
                // Clearing the items first raises ItemRemoved for each item while the control
                // still exists, which detaches their checkboxes.
                m_items.Clear();
                m_updateTimer.Dispose();
                m_penBorder.Dispose();
                m_penGradient1.Dispose();
                m_penGradient2.Dispose();
                m_penGradient3.Dispose();
                m_penBorderEditing.Dispose();
                m_penEnabledGrid.Dispose();
                m_penDisabledGrid.Dispose();
                m_penGray.Dispose();
                m_brushEnabledCell.Dispose();
                m_brushEnabledCellAlternate.Dispose();
                m_brushDisabledCell.Dispose();
                m_brushHighlight.Dispose();
                m_brushHighlightText.Dispose();
                m_disabledTextBrush.Dispose();
                m_penLightGray.Dispose();

                // Detached under the same condition it was attached, so the scroller drops its
                // reference to this control.
                if (m_scrollerControl != null
                   &&
                   m_autoScroll
                   )
                {
                    m_scrollerControl.Scroll -= new ScrollEventHandler(m_scrollerControl_Scroll);
                }

                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
