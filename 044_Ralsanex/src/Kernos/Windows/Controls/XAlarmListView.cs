/*
 * Draws a list of alarm rows as a custom WinForms control that cannot take focus; each row is
 * ItemHeight pixels tall and sits at y = index * ItemHeight, with no offset. OnPaint clears the
 * client area with BackColor, passes each row that meets the clip rectangle to DrawItem, and then
 * draws the rounded border and grid lines so they lie over the row fills. DrawItem uses
 * HistoryMode to choose a two-state or three-state background painter. Both painters shade the row
 * by its alarm state and can add a narrow history indicator strip at the left edge; DrawItem then
 * draws the row's images and text cell by cell across the columns. Each colour, size and shape
 * property stores a changed value and invalidates the control, so the next paint reads it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Rows are painted entirely in OnPaint from the Columns and Items collections; there are no
    /// child controls, so the layout is rebuilt from the stored values on every paint.
    /// </summary>
    [ToolboxItem(true)]
    [Designer(typeof(XAlarmListViewDesigner))]
    public class XAlarmListView : Control
    {
        /// <summary>
        /// Container released in Dispose; InitializeComponent creates it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, not during finalization,
        /// and then lets the base control release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default font to Tahoma 9 pt; text cells whose InheritFont flag is set draw with
        /// this font.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular);
        }

        #region Class Members

        /// <summary>
        /// Chooses the row painter: OnOff uses the two-state background, and any other mode uses
        /// the three-state background, which also reads each item's HistoryState.
        /// </summary>
        private HistoryMode m_historyMode = HistoryMode.OnOff;

        /// <summary>
        /// Column widths set the x position of each cell and of each vertical grid line; both
        /// collections are built in the constructor with this control passed in.
        /// </summary>
        private XAlarmListViewColumnCollection m_columns;
        private XAlarmListViewItemCollection m_items;

        /// <summary>
        /// Default palette; each colour is read fresh on every paint through its property, so a
        /// change shows on the next repaint.
        /// </summary>
        private Color m_borderColor = RalsanexColors.BorderColor;
        private Color m_alarmOnColor = RalsanexColors.AlarmAppendageOnColor;
        private Color m_alarmOffColor = RalsanexColors.AlarmAppendageOffColor;
        private Color m_noAlarmResultColor = RalsanexColors.AlarmAppendageNoResultColor;
        /// <summary>
        /// Solid fill for the history indicator strip in two-state mode, and for items whose
        /// HistoryState is HistoryOn in three-state mode.
        /// </summary>
        private Color m_historyOnColor = RalsanexColors.AlarmIndicatorHistoryOnBackColor;
        private Color m_alarmOnForeColor = RalsanexColors.HightlightText;
        private Color m_alarmOffForeColor = RalsanexColors.NormalText;
        private Color m_noAlarmResultForeColor = RalsanexColors.NormalText;
        private Color m_disabledTextColor = RalsanexColors.DisabledText;
        /// <summary>
        /// The same pen colour draws both the vertical and the horizontal grid lines.
        /// </summary>
        private Color m_gridLinesColor = RalsanexColors.WindowBackground;
        /// <summary>
        /// When false, horizontal grid lines start at the history indicator width and do not cross
        /// the strip.
        /// </summary>
        private bool m_drawHistoryHorizontalGridLine = true;

        /// <summary>
        /// Width in pixels of the history strip at x = 0; when the strip is present, the first
        /// column and all later columns are shifted right by this amount.
        /// </summary>
        private int m_historyIndicatorWidth = 14;
        private bool m_historyIndicatorPresent = true;

        /// <summary>
        /// Row pitch in pixels; every row rectangle, invalidation rectangle and grid line position
        /// is a multiple of this value.
        /// </summary>
        private int m_itemHeight = 20;
        /// <summary>
        /// Inset applied only to text rectangles, not to images; with 2 on each side, a
        /// 100-pixel-wide, 20-pixel-high cell gives a 96 x 16 text area.
        /// </summary>
        private Margins m_textMargins = new Margins(2, 2, 2, 2);

        /// <summary>
        /// Corners of the outer border and the end rows that may be rounded; the painters drop
        /// corners from this set depending on the row's position.
        /// </summary>
        private Corners m_roundedCorners = Corners.All;


        #endregion Class Members

        #region Constructors

        /// <summary>
        /// Creates a new instance of AlarmList
        /// </summary>
        public XAlarmListView()
        {
            // The control cannot be selected and is left out of the tab order.
            this.SetStyle(ControlStyles.Selectable, false);
            // This style must be set before BackColor is set to Transparent, because WinForms
            // rejects a transparent back colour on a control that does not support it.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            TabStop = false;
            this.BackColor = Color.Transparent;

            // Double buffering stops flicker from the several overlapping fills drawn for each
            // row.
            this.DoubleBuffered = true;
            this.m_columns = new XAlarmListViewColumnCollection(this);
            this.m_items = new XAlarmListViewItemCollection(this);

            // Runs after the collections exist, so the font set here is in place before any paint
            // can read it.
            InitializeComponent();

        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Read-only reference; callers change the columns through the collection itself, and the
        /// designer serialises its contents.
        /// </summary>
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XAlarmListViewColumnCollection Columns
        {
            get { return this.m_columns; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        public XAlarmListViewItemCollection Items
        {
            get { return this.m_items; }
        }

        /// <summary>
        /// Like the other appearance properties, the setter invalidates only when the value
        /// actually changes, so assigning the same value does not repaint.
        /// </summary>
        public int HistoryIndicatorWidth
        {
            get { return this.m_historyIndicatorWidth; }
            set
            {
                if (this.m_historyIndicatorWidth != value)
                {
                    this.m_historyIndicatorWidth = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Default for every row; an item whose InheritHistoryIndicatorPresence is false can
        /// override it in the three-state painter and in the grid line code.
        /// </summary>
        public bool HistoryIndicatorPresent
        {
            get { return this.m_historyIndicatorPresent; }
            set
            {
                if (this.m_historyIndicatorPresent != value)
                {
                    this.m_historyIndicatorPresent = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(HistoryMode), "OnOff")]
        public HistoryMode HistoryMode
        {
            get { return this.m_historyMode; }
            set
            {
                if (this.m_historyMode != value)
                {
                    this.m_historyMode = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Changing the height invalidates the whole control, because every row below the first
        /// moves when the pitch changes.
        /// </summary>
        public int ItemHeight
        {
            get { return this.m_itemHeight; }
            set
            {
                if (this.m_itemHeight != value)
                {
                    this.m_itemHeight = value;
                    this.Invalidate();
                }
            }
        }

        public Color BorderColor
        {
            get { return this.m_borderColor; }
            set
            {
                if (this.m_borderColor != value)
                {
                    this.m_borderColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color AlarmOnColor
        {
            get { return this.m_alarmOnColor; }
            set
            {
                if (this.m_alarmOnColor != value)
                {
                    this.m_alarmOnColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color AlarmOffColor
        {
            get { return this.m_alarmOffColor; }
            set
            {
                if (this.m_alarmOffColor != value)
                {
                    this.m_alarmOffColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color NoAlarmResultColor
        {
            get { return this.m_noAlarmResultColor; }
            set
            {
                if (this.m_noAlarmResultColor != value)
                {
                    this.m_noAlarmResultColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color HistoryOnColor
        {
            get { return this.m_historyOnColor; }
            set
            {
                if (this.m_historyOnColor != value)
                {
                    this.m_historyOnColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color AlarmOnForeColor
        {
            get { return this.m_alarmOnForeColor; }
            set
            {
                if (this.m_alarmOnForeColor != value)
                {
                    this.m_alarmOnForeColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color AlarmOffForeColor
        {
            get { return this.m_alarmOffForeColor; }
            set
            {
                if (this.m_alarmOffForeColor != value)
                {
                    this.m_alarmOffForeColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color NoAlarmResultForeColor
        {
            get { return this.m_noAlarmResultForeColor; }
            set
            {
                if (this.m_noAlarmResultForeColor != value)
                {
                    this.m_noAlarmResultForeColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color DisabledTextColor
        {
            get { return this.m_disabledTextColor; }
            set
            {
                if (this.m_disabledTextColor != value)
                {
                    this.m_disabledTextColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color GridLinesColor
        {
            get { return this.m_gridLinesColor; }
            set
            {
                if (this.m_gridLinesColor != value)
                {
                    this.m_gridLinesColor = value;
                    this.Invalidate();
                }
            }
        }

        public bool HistoryHorizontalGridLineVisible
        {
            get { return this.m_drawHistoryHorizontalGridLine; }
            set
            {
                if (this.m_drawHistoryHorizontalGridLine != value)
                {
                    this.m_drawHistoryHorizontalGridLine = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// A flag combination of corners; the painters mask it per row through RemoveACorner and
        /// RemoveAllWithoutACorner.
        /// </summary>
        [Description("Gets or sets the RoundedCorners mode of the label .")]
        [Editor(typeof(CornersEditor), typeof(UITypeEditor))]
        [Category("Appearance")]
        [DefaultValue(typeof(Corners), "All")]
        public Corners RoundedCorners
        {
            get { return m_roundedCorners; }
            set
            {
                if (m_roundedCorners != value)
                {
                    m_roundedCorners = value;
                    Invalidate();
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Empties both collections and then repaints the whole control, so only the background and
        /// an empty border remain.
        /// </summary>
        public void Clear()
        {
            this.m_columns.Clear();
            this.m_items.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Gives each column a running left edge; for widths 100, 60 and 80 the Left values are 0,
        /// 100 and 160. DrawItemTextAndImage and DrawVerticalGridLines do not read Left; they add
        /// up the widths themselves.
        /// </summary>
        internal void UpdateColumnBounds()
        {
            int left = 0;
            foreach (XAlarmListViewColumn column in this.Columns)
            {
                column.Left = left;
                left += column.Width;
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored. For a valid index, only that row's band is repainted:
        /// with ItemHeight 20, index 3 invalidates y 60 to 80 across the full width.
        /// </summary>
        public void InvalidateItem(int index)
        {
            if (index >= 0 && index < this.Items.Count)
            {
                Rectangle bounds = new Rectangle(0, index * ItemHeight, Width, ItemHeight);
                this.Invalidate(bounds);
            }
        }

        /// <summary>
        /// Draws multiline text by splitting it on any line-break form; a null or empty string
        /// draws nothing.
        /// </summary>
        private void SplitCrLfAndDrawText(Graphics graphics, string text, Font font, Brush brush, Rectangle bounds, StringFormat stringFormat)
        {
            if (string.IsNullOrEmpty(text))
                return;

            string[] split = text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            // Each line gets an equal slice of the bounds height, so with a 16-pixel-high text
            // area and two lines each slice is 8 pixels. A "\r\n" pair counts as a single line
            // break, so a string with one CRLF takes two slices.
            int height = bounds.Height / split.Length;
            int top = bounds.Top;

            for (int i = 0; i < split.Length; i++)
            {
                SizeF size = graphics.MeasureString(split[i], font);

                Rectangle newBounds = bounds;
                // Each line is placed at the running top plus half the full bounds height, minus
                // half its own measured height. With bounds top 22, height 16, two lines and a
                // text height of 14, line one gets Y = 22 + 8 - 7 = 23 and line two gets Y = 30 +
                // 8 - 7 = 31.
                newBounds.Y = top + bounds.Height / 2 - (int)(size.Height / 2);
                newBounds.Height = height;
                graphics.DrawString(split[i], font, brush, newBounds, stringFormat);

                top += height;
            }
        }

        /// <summary>
        /// When BackColor is Transparent, as the constructor sets it, this fill has zero alpha and
        /// adds nothing visible.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);

                // Every row is visited, but DrawItem skips any row that misses the clip rectangle,
                // so an InvalidateItem call redraws only one row.
                for (int i = 0; i < Items.Count; i++)
                {
                    DrawItem(e.Graphics, i, e.ClipRectangle);
                }

                // Drawn after all rows so the border and grid lines sit on top of the row fills.
                DrawBorderAndGridLine(e.Graphics);
            }
        }

        private void DrawItem(Graphics g, int index, Rectangle clipRectangle)
        {
            // The width is Width - 1 so the right edge of the fill stays inside the border line.
            Rectangle itemBounds = new Rectangle(0, index * ItemHeight, Width - 1, ItemHeight);
            if (clipRectangle.IntersectsWith(itemBounds))
            {
                // The background painters receive this wrapper; text and images use the raw
                // Graphics.
                GraphicsHelper2D graphics = new GraphicsHelper2D(g);

                if (this.HistoryMode == HistoryMode.OnOff)
                {
                    DrawIndicatorBackgroundTwoState(graphics, index, itemBounds);
                }
                else
                {
                    DrawIndicatorBackgroundThreeState(graphics, index, itemBounds);
                }
                DrawItemTextAndImage(g, index, itemBounds);
            }
        }

        /// <summary>
        /// With items present, the border hugs the rows: it is Items.Count * ItemHeight + 1 high,
        /// so 3 rows of 20 give 61. With no items it spans the full control height plus one.
        /// </summary>
        private void DrawBorderAndGridLine(Graphics g)
        {
            GraphicsHelper2D graphics = new GraphicsHelper2D(g);

            using (Pen p = new Pen(BorderColor))
            {
                using (Pen gridp = new Pen(GridLinesColor))
                {
                    if (Items.Count > 0)
                    {
                        DrawVerticalGridLines(g, gridp);
                        DrawHorizontalGridLines(g, gridp);

                        int bottom = Items.Count * ItemHeight;
                        // The value 14 matches the radius of 7 that the row painters pass, which
                        // DrawFillRectangleCorners doubles, so the row fills follow the same curve
                        // as this border.
                        GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(new Rectangle(0, 0, Width, bottom + 1), 14, m_roundedCorners);
                        g.DrawPath(p, path);
                        path.Dispose();
                    }
                    else
                    {
                        GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(new Rectangle(0, 0, Width, Height + 1), 14, m_roundedCorners);
                        g.DrawPath(p, path);
                        path.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Disabled items always take DisabledTextColor, whatever their alarm state. Any other
        /// state value falls back to the no-result colour, the same as NotAvailable.
        /// </summary>
        private Color GetItemForeColor(int index)
        {
            XAlarmListViewItem item = this.Items[index];

            // Disabled items use the DisabledTextColor property for their row text.
            if (!item.Enabled)
                return m_disabledTextColor;

            switch (item.AlarmState)
            {
                case XAlarmState.NotAvailable:
                    return NoAlarmResultForeColor;
                case XAlarmState.AlarmOn:
                    return AlarmOnForeColor;
                case XAlarmState.AlarmOff:
                    return AlarmOffForeColor;
                default:
                    return NoAlarmResultForeColor;
            }
        }

        /// <summary>
        /// A disabled row takes the control's BackColor when the control has a parent and the
        /// window background otherwise, so it looks unshaded.
        /// </summary>
        private Color GetItemBackColor(int index)
        {
            XAlarmListViewItem item = this.Items[index];

            if (!item.Enabled)
            {
                if (Parent != null)
                    return BackColor;

                return RalsanexColors.WindowBackground;
            }

            switch (item.AlarmState)
            {
                case XAlarmState.NotAvailable:
                    return NoAlarmResultColor;
                case XAlarmState.AlarmOn:
                    return AlarmOnColor;
                case XAlarmState.AlarmOff:
                    return AlarmOffColor;
                default:
                    return NoAlarmResultColor;
            }
        }

        /// <summary>
        /// Maps the item's history state to a fill colour: AlarmOn and HistoryOff reuse the alarm
        /// on and alarm off colours, HistoryOn has its own colour, and unknown values fall back to
        /// the no-result colour.
        /// </summary>
        private Color GetItemHistoryBackColor(int index)
        {
            XAlarmListViewItem item = this.Items[index];

            switch (item.HistoryState)
            {
                case XHistoryState.NotAvailable:
                    return NoAlarmResultColor;
                case XHistoryState.AlarmOn:
                    return AlarmOnColor;
                case XHistoryState.HistoryOff:
                    return AlarmOffColor;
                case XHistoryState.HistoryOn:
                    return m_historyOnColor;
                default:
                    return NoAlarmResultColor;
            }
        }

        /// <summary>
        /// All cells of the row share one brush, so every subitem takes the row's fore colour; only
        /// fonts can differ from cell to cell.
        /// </summary>
        private void DrawItemTextAndImage(Graphics g, int index, Rectangle itemBounds)
        {
            using (Brush foreBrush = new SolidBrush(GetItemForeColor(index)))
            {
                int left;

                XAlarmListViewItem item = this.Items[index];

                // Reads Columns[0], so at least one column must exist before any row is painted.
                // The first column's image is placed to the right of the history strip when the
                // strip is present.
                Rectangle imageRectangle = new Rectangle(this.m_historyIndicatorPresent ? this.m_historyIndicatorWidth : 0, itemBounds.Y, this.Columns[0].Width, itemBounds.Height);
                this.DrawImage(g, item.Image, item.ImageAlign, item.ImageMargins, imageRectangle);

                Rectangle textBounds;
                // Centred text with a strip present is laid out over 0 to Columns[0].Width,
                // ignoring the strip, so it centres on the first column's own width. left is still
                // advanced past the strip for the following cells.
                if (item.StringAlignment == StringAlignment.Center && this.m_historyIndicatorPresent)
                {
                    left = 0;
                    textBounds = new Rectangle(left, itemBounds.Y, this.Columns[0].Width, itemBounds.Height);
                    // With a 14-pixel strip and a first column 100 wide, the centred text box runs
                    // from x 2 with width 96 after margins, while left becomes 14 and then 114
                    // after the first column.
                    left = this.m_historyIndicatorPresent ? this.m_historyIndicatorWidth : 0;
                }
                else
                {
                    left = this.m_historyIndicatorPresent ? this.m_historyIndicatorWidth : 0;
                    textBounds = new Rectangle(left, itemBounds.Y, this.Columns[0].Width, itemBounds.Height);
                }

                textBounds.X += m_textMargins.Left;
                textBounds.Y += m_textMargins.Top;
                textBounds.Width -= m_textMargins.Left + m_textMargins.Right;
                textBounds.Height -= m_textMargins.Top + m_textMargins.Bottom;

                StringFormat format = new StringFormat();
                format.Alignment = item.StringAlignment;

                SplitCrLfAndDrawText(g, item.Text, item.InheritFont ? Font : item.Font, foreBrush, textBounds, format);
                format.Dispose();
                left += this.Columns[0].Width;

                for (int columnIndex = 1; columnIndex < this.Columns.Count; columnIndex++)
                {
                    // Column n reads SubItems[n - 1]. When the item has fewer subitems, the cell
                    // stays blank, but left still advances so later columns keep their positions.
                    if (this.Items[index].SubItems.Count >= columnIndex)
                    {
                        XAlarmListViewSubItem subItem = item.SubItems[columnIndex - 1];

                        // Subitem cells use ItemHeight rather than itemBounds.Height; both come
                        // from the same value in DrawItem.
                        imageRectangle = new Rectangle(left, itemBounds.Y, this.Columns[columnIndex].Width, this.ItemHeight);
                        this.DrawImage(g, subItem.Image, subItem.ImageAlign, subItem.ImageMargins, imageRectangle);

                        textBounds = new Rectangle(left, itemBounds.Y, this.Columns[columnIndex].Width, this.ItemHeight);

                        textBounds.X += m_textMargins.Left;
                        textBounds.Y += m_textMargins.Top;
                        textBounds.Width -= m_textMargins.Left + m_textMargins.Right;
                        textBounds.Height -= m_textMargins.Top + m_textMargins.Bottom;

                        StringFormat subFormat = new StringFormat();
                        subFormat.Alignment = subItem.StringAlignment;

                        SplitCrLfAndDrawText(g, subItem.Text, subItem.InheritFont ? Font : subItem.Font, foreBrush, textBounds, subFormat);
                        subFormat.Dispose();

                    }
                    // Advanced whether or not the cell was drawn, so it always equals the strip
                    // offset plus the widths of all columns up to this one.
                    left += this.Columns[columnIndex].Width;
                }
            }
        }

        /// <summary>
        /// Places an image at its natural size inside the cell from its alignment; a null image
        /// draws nothing.
        /// </summary>
        private void DrawImage(Graphics g, Image image, ContentAlignment imageAlign, Margins imageMargins, Rectangle bounds)
        {
            if (image == null)
                return;

            float x;
            float y;

            switch (imageAlign)
            {
                case ContentAlignment.MiddleCenter:
                    // Centred alignments use integer halves and ignore the margins: an 18-pixel
                    // image in a 100-pixel cell at x 14 starts at 14 + 50 - 9 = 55.
                    x = bounds.X + bounds.Width / 2 - image.Width / 2;
                    y = bounds.Y + bounds.Height / 2 - image.Height / 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    x = bounds.X + imageMargins.Left;
                    y = bounds.Y + bounds.Height / 2 - image.Height / 2;
                    break;
                case ContentAlignment.TopCenter:
                    // TopCenter centres X and offsets Y by the top margin.
                    // Unlisted alignments, such as TopLeft, use the left and top margins.
                    x = bounds.X + bounds.Width / 2 - image.Width / 2;
                    y = bounds.Y + imageMargins.Top;
                    break;
                case ContentAlignment.TopRight:
                    // Right alignments subtract the image width and the right margin from the
                    // cell's right edge; bottom alignments do the same with the height and the
                    // bottom margin.
                    x = bounds.X + bounds.Width - image.Width - imageMargins.Right;
                    y = bounds.Y + imageMargins.Top;
                    break;
                case ContentAlignment.BottomCenter:
                    x = bounds.X + bounds.Width / 2 - image.Width / 2;
                    y = bounds.Y + bounds.Height - image.Height - imageMargins.Bottom;
                    break;
                case ContentAlignment.BottomLeft:
                    x = bounds.X + imageMargins.Left;
                    y = bounds.Y + bounds.Height - image.Height - imageMargins.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    x = bounds.X + bounds.Width - image.Width - imageMargins.Right;
                    y = bounds.Y + bounds.Height - image.Height - imageMargins.Bottom;
                    break;
                case ContentAlignment.MiddleRight:
                    x = bounds.X + bounds.Width - image.Width - imageMargins.Right;
                    y = bounds.Y + bounds.Height / 2 - image.Height / 2;
                    break;
                default:
                    x = bounds.X + imageMargins.Left;
                    y = bounds.Y + imageMargins.Top;
                    break;
            }

            Point startPoint = new Point((int)x, (int)y);

            // Tests the control's Enabled, not the item's. When the control is disabled the image
            // is drawn in greyed form, while the background painters draw no row fill at all.
            if (Enabled)
            {
                g.DrawImage(image, new Rectangle(startPoint.X, startPoint.Y, image.Width, image.Height));
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, image, startPoint.X, startPoint.Y, Color.FromArgb(50, SystemColors.ControlLightLight));
            }
        }

        /// <summary>
        /// Clears one corner flag. The XOR runs only when the flag is already set, so it can never
        /// add a corner; All with BottomLeft removed leaves the other three.
        /// </summary>
        private Corners RemoveACorner(Corners cornersProcess, Corners cornertoRemove)
        {

            if ((cornersProcess & (cornertoRemove)) != 0)
            {
                cornersProcess ^= cornertoRemove;
            }

            return cornersProcess;



        }

        /// <summary>
        /// Keeps only the given corner if it was requested and otherwise returns None, so a row end
        /// can round at most that one corner.
        /// </summary>
        private Corners RemoveAllWithoutACorner(Corners cornersProcess, Corners cornerToKeep)
        {
            if ((cornersProcess & (cornerToKeep)) != 0)
            {
                cornersProcess = cornerToKeep;
            }
            else
            {
                cornersProcess = Corners.None;
            }

            return cornersProcess;
        }

        /// <summary>
        /// Without a position argument, the bottom corners are removed and only the requested top
        /// corners stay rounded.
        /// </summary>
        private void DrawFillRectangleCorners(Graphics g, Rectangle rec, int radius, Brush br1, Brush br2, Corners corners)
        {
            DrawFillRectangleCorners(g, rec, radius, br1, br2, corners, RoundedEdgePosition.None);
        }

        /// <summary>
        /// Fills a rectangle twice with a rounded path: first with the solid base brush, then with
        /// the overlay brush, whose partly transparent gradient lets the base colour show through.
        /// </summary>
        private void DrawFillRectangleCorners(Graphics g, Rectangle rec, int radius, Brush br1, Brush br2, Corners corners, RoundedEdgePosition roundedEdgeLimitation)
        {
            //remove some corners
            if (roundedEdgeLimitation == RoundedEdgePosition.None)
            {
                corners = RemoveACorner(corners, Corners.BottomLeft);
                corners = RemoveACorner(corners, Corners.BottomRight);

            }

            // Positions that match none of these branches, such as Top, leave the requested
            // corners unchanged, so a single row drawn with Top keeps both its top and bottom
            // corners.
            if (roundedEdgeLimitation == RoundedEdgePosition.Bottom)
            {
                corners = RemoveACorner(corners, Corners.TopLeft);
                corners = RemoveACorner(corners, Corners.TopRight);

            }

            if (roundedEdgeLimitation == RoundedEdgePosition.Right)
            {
                corners = RemoveACorner(corners, Corners.BottomLeft);
                corners = RemoveACorner(corners, Corners.TopLeft);

            }

            if (roundedEdgeLimitation == RoundedEdgePosition.Left)
            {
                corners = RemoveACorner(corners, Corners.TopRight);
                corners = RemoveACorner(corners, Corners.BottomRight);

            }

            if (roundedEdgeLimitation == RoundedEdgePosition.BottomLeft)
            {
                corners = RemoveAllWithoutACorner(corners, Corners.BottomLeft);
            }

            if (roundedEdgeLimitation == RoundedEdgePosition.BottomRight)
            {
                corners = RemoveAllWithoutACorner(corners, Corners.BottomRight);
            }

            if (roundedEdgeLimitation == RoundedEdgePosition.TopLeft)
            {
                corners = RemoveAllWithoutACorner(corners, Corners.TopLeft);
            }

            if (roundedEdgeLimitation == RoundedEdgePosition.TopRight)
            {
                corners = RemoveAllWithoutACorner(corners, Corners.TopRight);
            }


            // The rectangle is grown by one pixel each way so adjacent fills meet without a gap.
            // The radius is doubled, so the callers' 7 becomes the 14 used for the outer border.
            GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(new Rectangle(rec.X, rec.Y, rec.Width + 1, rec.Height + 1), radius * 2, corners);
            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            // Anti-aliasing is needed for smooth curves; the caller's smoothing mode is restored
            // afterwards so later text and line drawing is unaffected.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(br1, path);
            g.FillPath(br2, path);
            g.SmoothingMode = oldSmoothingMode;
            path.Dispose();
        }

        /// <summary>
        /// Two-state painter: the row fill comes from the alarm state only, and the strip is
        /// painted in HistoryOnColor when the item's HistoryOn flag is set. When the control is
        /// disabled it draws nothing, so the row shows only the background.
        /// </summary>
        private void DrawIndicatorBackgroundTwoState(GraphicsHelper2D graphics, int index, Rectangle itemBounds)
        {
            if (!Enabled)
                return;

            Rectangle historyBounds = new Rectangle(0, index * ItemHeight, m_historyIndicatorWidth, ItemHeight);

            Color historyColor = GetItemBackColor(index);
            // 50 * 255 / 100 gives alpha 127 (half-opaque white) and 25 * 255 / 100 gives alpha 63
            // (quarter-opaque black) in integer arithmetic.
            Color topColor = Color.FromArgb(50 * 255 / 100, Color.White);
            Color bottomColor = Color.FromArgb(25 * 255 / 100, Color.Black);

            // The horizontal blend runs from darkened at the left edge, through fully transparent
            // at the midpoint, to lightened at the right edge. Drawn over the solid row colour,
            // this gives a shaded bar.
            ColorBlend indicatorColors = new ColorBlend(3);
            indicatorColors.Colors[0] = bottomColor;
            indicatorColors.Colors[1] = Color.FromArgb(0, historyColor);
            indicatorColors.Colors[2] = topColor;
            indicatorColors.Positions[0] = 0.0f;
            indicatorColors.Positions[1] = 0.5f;
            indicatorColors.Positions[2] = 1.0f;

            Brush backBrush;

            // Disabled items get a plain solid fill without the gradient.
            if (Items[index].Enabled)
            {
                backBrush = new LinearGradientBrush(itemBounds, bottomColor, topColor, LinearGradientMode.Horizontal);
                ((LinearGradientBrush)backBrush).InterpolationColors = indicatorColors;
            }
            else
            {
                backBrush = new SolidBrush(historyColor);
            }

            using (Brush historyBrush = new SolidBrush(historyColor))
            {
                using (backBrush)
                {
                    using (Brush historyOnBrush = new SolidBrush(HistoryOnColor))
                    {
                        // The row's position chooses the shape: a single row and the first row use
                        // Top, the last row uses Bottom, and middle rows are plain rectangles. The
                        // strip then rounds only the corners on its outer left side.
                        if (Items.Count == 1)
                        {
                            DrawFillRectangleCorners(graphics.Graphics, itemBounds, 7, historyBrush, backBrush, m_roundedCorners, RoundedEdgePosition.Top);
                            if (m_historyIndicatorPresent && Items[index].HistoryOn && Items[index].Enabled)
                            {
                                DrawFillRectangleCorners(graphics.Graphics, historyBounds, 7, historyBrush, historyOnBrush, m_roundedCorners,RoundedEdgePosition.Left);
                            }

                        }
                        else if (index == 0)
                        {
                            DrawFillRectangleCorners(graphics.Graphics, itemBounds, 7, historyBrush, backBrush, m_roundedCorners, RoundedEdgePosition.Top);
                            if (m_historyIndicatorPresent && Items[index].HistoryOn && Items[index].Enabled)
                            {
                                DrawFillRectangleCorners(graphics.Graphics, historyBounds, 7, historyBrush, historyOnBrush, m_roundedCorners, RoundedEdgePosition.TopLeft);
                            }
                        }
                        else if (index == Items.Count - 1)
                        {
                            DrawFillRectangleCorners(graphics.Graphics, itemBounds, 7, historyBrush, backBrush, m_roundedCorners, RoundedEdgePosition.Bottom);
                            if (m_historyIndicatorPresent && Items[index].HistoryOn && Items[index].Enabled)
                            {
                                DrawFillRectangleCorners(graphics.Graphics, historyBounds, 7, historyBrush, historyOnBrush, m_roundedCorners, RoundedEdgePosition.BottomLeft);
                            }
                        }
                        else
                        {
                            // Middle rows need no curves, so the smoothing mode is saved and
                            // restored around plain rectangle fills.
                            SmoothingMode oMode = graphics.Graphics.SmoothingMode;
                            graphics.Graphics.FillRectangle(historyBrush, itemBounds);
                            graphics.Graphics.FillRectangle(backBrush, itemBounds);
                            graphics.Graphics.SmoothingMode = oMode;
                            if (m_historyIndicatorPresent && Items[index].HistoryOn && Items[index].Enabled)
                            {
                                graphics.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                                graphics.Graphics.FillRectangle(historyBrush, historyBounds);
                                graphics.Graphics.FillRectangle(historyOnBrush, historyBounds);
                                graphics.Graphics.SmoothingMode = oMode;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Three-state painter: the row is shaded by its alarm state as in two-state mode, and the
        /// strip is coloured separately by the item's HistoryState, which GetItemHistoryBackColor
        /// maps to a colour.
        /// </summary>
        private void DrawIndicatorBackgroundThreeState(GraphicsHelper2D graphics, int index, Rectangle itemBounds)
        {
            if (!Enabled)
                return;

            Rectangle historyBounds = new Rectangle(0, index * ItemHeight, m_historyIndicatorWidth, ItemHeight);

            Color alarmColor = GetItemBackColor(index);
            Color historyColor = GetItemHistoryBackColor(index);

            Color topColor = Color.FromArgb(50 * 255 / 100, Color.White);
            Color bottomColor = Color.FromArgb(25 * 255 / 100, Color.Black);

            ColorBlend alarmColorBlend = new ColorBlend(3);
            alarmColorBlend.Colors[0] = bottomColor;
            alarmColorBlend.Colors[1] = Color.FromArgb(0, alarmColor);
            alarmColorBlend.Colors[2] = topColor;
            alarmColorBlend.Positions[0] = 0.0f;
            alarmColorBlend.Positions[1] = 0.5f;
            alarmColorBlend.Positions[2] = 1.0f;

            Brush alarmColorBrush;
            if (Items[index].Enabled)
            {
                alarmColorBrush = new LinearGradientBrush(itemBounds, bottomColor, topColor, LinearGradientMode.Horizontal);
                (alarmColorBrush as LinearGradientBrush).InterpolationColors = alarmColorBlend;
            }
            else
            {
                alarmColorBrush = new SolidBrush(alarmColor);
            }

            Brush historyColorBrush;
            // A HistoryOn strip is filled solid. Any other history state gets the same shaded
            // gradient, tinted with the history colour.
            if (Items[index].HistoryState == XHistoryState.HistoryOn)
            {
                historyColorBrush = new SolidBrush(historyColor);
            }
            else
            {
                topColor = Color.FromArgb(50 * 255 / 100, Color.White);
                bottomColor = Color.FromArgb(25 * 255 / 100, Color.Black);

                alarmColorBlend = new ColorBlend(3);
                alarmColorBlend.Colors[0] = bottomColor;
                alarmColorBlend.Colors[1] = Color.FromArgb(0, historyColor);
                alarmColorBlend.Colors[2] = topColor;
                alarmColorBlend.Positions[0] = 0.0f;
                alarmColorBlend.Positions[1] = 0.5f;
                alarmColorBlend.Positions[2] = 1.0f;

                // The gradient spans the whole row, not just the strip, so the strip shows only
                // its left end. With a 300-pixel row and a 14-pixel strip, that is under five
                // percent of the blend, close to the darkened stop.
                historyColorBrush = new LinearGradientBrush(itemBounds, bottomColor, topColor, LinearGradientMode.Horizontal);
                (historyColorBrush as LinearGradientBrush).InterpolationColors = alarmColorBlend;

            }

            // A per-item override: the control-wide strip flag applies only to items that inherit
            // it.
            bool historyPresent = Items[index].InheritHistoryIndicatorPresence ? m_historyIndicatorPresent : Items[index].HistoryIndicatorPresent;

            using (Brush historyBrush = new SolidBrush(alarmColor))
            {
                using (alarmColorBrush)
                {
                    using (Brush historyOnBrush = new SolidBrush(historyColor))
                    {
                        using (historyColorBrush)
                        {
                            if (Items.Count == 1)
                            {
                                DrawFillRectangleCorners(graphics.Graphics, itemBounds, 7, historyBrush, alarmColorBrush, m_roundedCorners, RoundedEdgePosition.Top);
                                // Unlike two-state mode, the strip is drawn for every enabled item
                                // that has one, whatever its history state; the colour alone shows
                                // that state.
                                if (historyPresent && Items[index].Enabled)
                                {
                                    DrawFillRectangleCorners(graphics.Graphics, historyBounds, 7, historyOnBrush, historyColorBrush, m_roundedCorners, RoundedEdgePosition.Left);
                                }
                            }
                            else if (index == 0)
                            {
                                DrawFillRectangleCorners(graphics.Graphics, itemBounds, 7, historyBrush, alarmColorBrush, m_roundedCorners, RoundedEdgePosition.Top);
                                if (historyPresent && Items[index].Enabled)
                                {
                                    DrawFillRectangleCorners(graphics.Graphics, historyBounds, 7, historyOnBrush, historyColorBrush, m_roundedCorners, RoundedEdgePosition.TopLeft);
                                }
                            }
                            else if (index == Items.Count - 1)
                            {
                                DrawFillRectangleCorners(graphics.Graphics, itemBounds, 7, historyBrush, alarmColorBrush, m_roundedCorners, RoundedEdgePosition.Bottom);
                                if (historyPresent && Items[index].Enabled)
                                {
                                    DrawFillRectangleCorners(graphics.Graphics, historyBounds, 7, historyOnBrush, historyColorBrush, m_roundedCorners, RoundedEdgePosition.BottomLeft);
                                }
                            }
                            else
                            {
                                SmoothingMode oMode = graphics.Graphics.SmoothingMode;

                                graphics.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                                graphics.Graphics.FillRectangle(historyBrush, itemBounds);
                                graphics.Graphics.FillRectangle(alarmColorBrush, itemBounds);
                                graphics.Graphics.SmoothingMode = oMode;

                                if (historyPresent && Items[index].Enabled)
                                {
                                    graphics.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                                    graphics.Graphics.FillRectangle(historyOnBrush, historyBounds);
                                    graphics.Graphics.FillRectangle(historyColorBrush, historyBounds);
                                    graphics.Graphics.SmoothingMode = oMode;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The strip separator is drawn row by row, only when the control-wide strip flag is set
        /// and the row itself has a strip. Column separators are then drawn across every row.
        /// </summary>
        private void DrawVerticalGridLines(Graphics g, Pen pen)
        {
            int left = 0;

            if (m_historyIndicatorPresent)
            {
                foreach (XAlarmListViewItem item in Items)
                {
                    if ((item.InheritHistoryIndicatorPresence && m_historyIndicatorPresent) ||
                        (!item.InheritHistoryIndicatorPresence && item.HistoryIndicatorPresent))
                    {
                        // Uses the item's own Index to find its row, so that index must match the
                        // item's position in Items.
                        int top = item.Index * ItemHeight;
                        int bottom = top + ItemHeight;
                        g.DrawLine(pen, m_historyIndicatorWidth, top, m_historyIndicatorWidth, bottom);
                    }
                }
                left = m_historyIndicatorWidth;
            }


            if (Items.Count > 0)
            {
                // Equals Items.Count * ItemHeight, the bottom of the last row; the outer
                // Items.Count check means an empty list draws no column lines.
                int bottom = (Items.Count - 1) * ItemHeight + ItemHeight;

                // Draws a line after each column except the last, whose right side is the border.
                // With a 14-pixel strip and widths 100, 60 and 80, the lines fall at x 114 and
                // 174.
                for (int columnIndex = 0; columnIndex < Columns.Count - 1; columnIndex++)
                {
                    left += Columns[columnIndex].Width;
                    g.DrawLine(pen, left, 0, left, bottom);
                }
            }
        }

        /// <summary>
        /// Draws Items.Count - 1 lines between rows and none on the outer edges, which the border
        /// covers. Three rows of 20 give lines at y 20 and 40.
        /// </summary>
        private void DrawHorizontalGridLines(Graphics g, Pen pen)
        {
            int top = 0;
            // The start offset uses the indicator width even when no strip is shown.
            int left = m_drawHistoryHorizontalGridLine ? 0 : m_historyIndicatorWidth;

            for (int itemIndex = 0; itemIndex < Items.Count - 1; itemIndex++)
            {
                top += ItemHeight;
                // Stops at Width - 1, matching the right edge of the row fills drawn in DrawItem.
                g.DrawLine(pen, left, top, Width - 1, top);
            }
        }

        #endregion Methods
    }

}
