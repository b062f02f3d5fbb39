/*
 * Shows a list of items as a fixed pool of child buttons under an optional gradient header,
 * stacked vertically or, when collapsed, laid side by side along the bottom edge. The pool size
 * comes from the control's size and the item height. InitializePageFolderItemButtons disposes and
 * rebuilds the pool, SetPageFolderItemButtonsBounds places it, and RefreshItemButtons binds item i
 * to button i and hides the spare buttons; items beyond the pool size get no button. Selection is
 * an index into Items: a button click sets it with a flag that also raises
 * SelectedChangeCommitted, and removals from the collection shift or clear it. Items ask for
 * repaints through the two PaintRequest overloads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class PageFolder : XControl
    {
        internal const int DefaultHeight = 69;

        private const int ItemDefaultHeight = 32;
        private const int HeaderDefaultHeight = 17;
        /// <summary>
        /// Negative, so consecutive buttons overlap by one pixel; the collapsed layout uses the
        /// same value as its horizontal step.
        /// </summary>
        private const int ItemVerticalGap = -1;
        private Margins m_margins;
        private readonly PageFolderItemCollection m_items;
        private int m_itemHeight;
        private Color m_borderColor;
        private ContentAlignment m_textAlign = ContentAlignment.MiddleLeft;
        private Color m_headerForeColor;
        private Color m_headerBackColor1;
        private int m_headerTextHeight;
        /// <summary>
        /// -1 means nothing is selected; any other value is a valid index into m_items that the
        /// setter has checked.
        /// </summary>
        private int m_selectedIndex = -1;
        /// <summary>
        /// Set by SuspendPaint and briefly by PaintRequest; while it is set, OnPaint draws nothing
        /// and PaintRequest does nothing.
        /// </summary>
        private bool m_suspendPaint;
        /// <summary>
        /// True only while a button click is being handled, so that the SelectedIndex setter can
        /// tell user changes from code changes.
        /// </summary>
        private bool m_userIndexChange;
        private int m_maxDisplayedItems;
        private bool m_headerVisible;
        private bool m_collapsed;

        /// <summary>
        /// Buttons owned by this control and added to Controls; button i always shows m_items[i],
        /// so only the first m_maxDisplayedItems items can be shown.
        /// </summary>
        private readonly System.Collections.Generic.List<PageFolderItemButton> m_displayedButtons = new System.Collections.Generic.List<PageFolderItemButton>();

        public PageFolder()
        {
            m_items = new PageFolderItemCollection(this);
            m_margins = new Margins(0, 0, 0, 0);
            m_itemHeight = ItemDefaultHeight;
            m_headerTextHeight = HeaderDefaultHeight;
            m_headerForeColor = RalsanexColors.HeaderText;
            m_headerBackColor1 = RalsanexColors.Border;
            Font = RalsanexFonts.CreateDefault(8);
            base.BackColor = RalsanexColors.PanelBack;
            TabStop = false;
            // WinForms accepts Color.Transparent as a back color only after this style is enabled,
            // so it must precede the next line.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            m_borderColor = RalsanexColors.Border;
            Text = Properties.Resources.PageFolderText;
            DoubleBuffered = true;
            // Builds the pool from the size the control has at construction; OnResize rebuilds it
            // once the real size is known.
            InitializePageFolderItemButtons();
            RefreshItemButtons();
            // Keeps m_selectedIndex pointing at the same item when earlier items are removed.
            m_items.ItemRemovedAt += m_pageFolderItemsCollection_ItemRemovedAt;
        }

        /// <summary>
        /// A general PaintRequest.
        /// </summary>
        public void PaintRequest()
        {
            // When painting has been suspended through SuspendPaint, the whole request is skipped,
            // including rebinding buttons to items.
            if (!m_suspendPaint)
            {
                // The flag stops OnPaint from drawing while buttons are being rebound and shown or
                // hidden; Invalidate then schedules a single repaint.
                m_suspendPaint = true;
                RefreshItemButtons();
                m_suspendPaint = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Paints a specific PageFolderItem that may be contained in the collection.
        /// </summary>
        public void PaintRequest(PageFolderItem pageFolderItem)
        {
            // IndexOf returns -1 for an item that is not in the collection, which this check
            // skips.
            int index = m_items.IndexOf(pageFolderItem);
            // Items at or beyond the pool size have no button, so nothing is repainted for them.
            if (index >= 0 && index < m_displayedButtons.Count)
            {
                m_displayedButtons[index].AssociatedPageFolderItem = pageFolderItem;
                m_displayedButtons[index].Invalidate();
            }
        }

        /// <summary>
        /// Grants access to the underlying PageFolderItemCollection.
        /// </summary>
        public PageFolderItemCollection Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// The designer default shown here matches the constructor value of ItemDefaultHeight.
        /// </summary>
        [DefaultValue(ItemDefaultHeight)]
        public int PageFolderItemHeight
        {
            get { return m_itemHeight; }
            set
            {
                // The pool size depends on the item height, so the buttons are rebuilt, not just
                // moved.
                if (m_itemHeight != value)
                {
                    m_itemHeight = value;
                    InitializePageFolderItemButtons();
                    RefreshItemButtons();
                    PaintRequest();
                }
            }
        }

        public bool HeaderVisible
        {
            get { return m_headerVisible; }
            set
            {
                // A visible header takes m_headerTextHeight pixels instead of 2, which can change
                // how many buttons fit.
                if (m_headerVisible != value)
                {
                    m_headerVisible = value;
                    InitializePageFolderItemButtons();
                    RefreshItemButtons();
                }
            }
        }

        public bool Collapsed
        {
            get { return m_collapsed; }
            set
            {
                // Collapsed mode counts buttons from the width instead of the height, so the pool
                // is rebuilt.
                if (m_collapsed != value)
                {
                    m_collapsed = value;
                    InitializePageFolderItemButtons();
                    RefreshItemButtons();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the margins around the outside edge of the page folder.
        /// </summary>
        public Margins Margins
        {
            get { return m_margins; }
            set
            {
                // Margins do not change the button count, so the buttons are only moved, not
                // rebuilt.
                m_margins = value;
                SetPageFolderItemButtonsBounds();
                PaintRequest();
            }
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlign
        {
            get { return m_textAlign; }
            set
            {
                // Used only for the header text drawn in DrawPageFolder.
                m_textAlign = value;
                PaintRequest();
            }
        }

        /// <summary>
        /// Gets/Sets the BackColor of the page folder.
        /// </summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Gets/Sets the BorderColor of the page folder.
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        public void SuspendPaint()
        {
            m_suspendPaint = true;
        }

        /// <summary>
        /// Only clears the flag; nothing is redrawn until a later PaintRequest, Invalidate or
        /// resize.
        /// </summary>
        public void ResumePaint()
        {
            m_suspendPaint = false;
        }

        public Color HeaderForeColor
        {
            get { return m_headerForeColor; }
            set
            {
                m_headerForeColor = value;
                PaintRequest();
            }
        }

        public Color HeaderBackColor
        {
            get { return m_headerBackColor1; }
            set { m_headerBackColor1 = value; }
        }

        [DefaultValue(HeaderDefaultHeight)]
        public int HeaderHeight
        {
            get { return m_headerTextHeight; }
            set
            {
                // No equality check here, so every assignment rebuilds the pool.
                m_headerTextHeight = value;
                InitializePageFolderItemButtons();
                PaintRequest();
            }
        }

        [Browsable(false), DefaultValue(-1)]
        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                // Validates before changing any state: -1 clears the selection, while any other
                // value must be below Count and name an enabled item, otherwise it throws and the
                // old index stays.
                if (m_selectedIndex != value)
                {
                    int oldIndex = m_selectedIndex;
                    if (value >= m_items.Count || value < -1)
                        throw new IndexOutOfRangeException();
                    if (value != -1 && !m_items[value].Enabled)
                        throw new ArgumentException("The item cannot be selected because it's disabled.");

                    m_selectedIndex = value;
                    // SelectedChangeCommitted fires only for button clicks and always before
                    // SelectedIndexChanged.
                    if (m_userIndexChange)
                        OnSelectedChangeCommitted(EventArgs.Empty);
                    OnSelectedIndexChanged(EventArgs.Empty);
                    // oldIndex may be -1 or stale, hence the bounds check; both repaints go
                    // through each item's ParentItem, so that reference must be set.
                    if (oldIndex >= 0 && oldIndex < m_items.Count)
                        m_items[oldIndex].ParentItem.PaintRequest(m_items[oldIndex]);
                    if (m_selectedIndex != -1)
                        m_items[m_selectedIndex].ParentItem.PaintRequest(m_items[m_selectedIndex]);
                }
            }
        }

        public event EventHandler SelectedIndexChanged;

        public event EventHandler SelectedChangeCommitted;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageFolderItem SelectedItem
        {
            get
            {
                return m_selectedIndex >= 0 ? m_items[m_selectedIndex] : null;
            }
            set
            {
                // Searches by reference; null or an item not in Items throws, so this setter
                // cannot clear the selection.
                bool found = false;
                for (int i = 0; i < m_items.Count; i++)
                {
                    if (m_items[i] == value)
                    {
                        SelectedIndex = i;
                        found = true;
                        break;
                    }
                }
                if (!found)
                    throw new IndexOutOfRangeException("The item doesn't exist in the collection.");
            }
        }

        private void CalculateMaxDisplayablePageFolderItems()
        {
            // A hidden header still reserves 2 pixels at the top.
            int headerTextHeight = m_headerVisible ? m_headerTextHeight : 2;

            if (m_collapsed)
            {
                // Collapsed count is width divided by item height, with no minimum: a width of 100
                // and item height 32 gives 3, and a width under 32 gives 0.
                m_maxDisplayedItems = (int)Math.Floor((double)Bounds.Width / (double)m_itemHeight);
                return;
            }
            // Each further row costs itemHeight - 1 pixels. With height 69, item height 32 and a
            // hidden header: (69 - 2) / 31 = 2.16, giving 2; with a 17-pixel header: 52 / 31 =
            // 1.67, giving 1.
            m_maxDisplayedItems = (int)Math.Floor((double)(Bounds.Height - headerTextHeight) / (m_itemHeight + ItemVerticalGap));
            // Expanded mode always keeps at least one button, even in a very short control.
            if (m_maxDisplayedItems <= 0)
                m_maxDisplayedItems = 1;
        }

        private void InitializePageFolderItemButtons()
        {
            CalculateMaxDisplayablePageFolderItems();

            // Only a collapsed control can reach 0 here, and then the existing buttons are left as
            // they are.
            if (m_maxDisplayedItems > 0)
            {
                // Old buttons are removed and disposed before the new pool is created, so their
                // SelectionChange handlers go with them.
                foreach (PageFolderItemButton PageFolderItemButton in m_displayedButtons)
                {
                    Controls.Remove(PageFolderItemButton);
                    PageFolderItemButton.Dispose();
                }
                m_displayedButtons.Clear();

                for (int i = 0; i < m_maxDisplayedItems; i++)
                {
                    PageFolderItemButton PageFolderItemButton = new PageFolderItemButton();
                    PageFolderItemButton.SelectionChange += m_displayedButtons_Click;
                    // New buttons stay hidden until RefreshItemButtons binds an item to them.
                    PageFolderItemButton.Visible = false;
                    PageFolderItemButton.ScaleFactor = ScaleFactor;
                    m_displayedButtons.Add(PageFolderItemButton);
                    Controls.Add(PageFolderItemButton);
                }

                SetPageFolderItemButtonsBounds();
            }
        }

        private void SetPageFolderItemButtonsBounds()
        {
            CalculateMaxDisplayablePageFolderItems();

            // Guards against a pool smaller than the new count when this is called without a
            // rebuild, for example from the Margins setter.
            int count = m_maxDisplayedItems < m_displayedButtons.Count ? m_maxDisplayedItems : m_displayedButtons.Count;
            int itemHeight = m_itemHeight;

            if (m_collapsed)
            {
                int x = ClientRectangle.X + Margins.Left;
                int y = ClientRectangle.Bottom - itemHeight - Margins.Bottom;
                // Width 100, no margins and 3 buttons give 33 each; x then advances by 32, so
                // neighbours overlap by one pixel. Buttons sit flush with the bottom margin.
                int itemWidth = (int)Math.Floor((float)(ClientRectangle.Width - Margins.Left - Margins.Right) / count);
                for (int i = 0; i < count; i++)
                {
                    m_displayedButtons[i].Bounds = new Rectangle(x, y, itemWidth, itemHeight);
                    x += itemWidth + ItemVerticalGap;
                }
            }
            else
            {
                int headerTextHeight = m_headerVisible ? m_headerTextHeight : 2;
                int x = ClientRectangle.X + Margins.Left;
                // With no margins and a 17-pixel header, y = 17 - 1 - 1 = 15, so the first button
                // overlaps the bottom of the header.
                int y = ClientRectangle.Y + Margins.Top + headerTextHeight + ItemVerticalGap - 1;
                int itemWidth = ClientRectangle.Width - Margins.Left - Margins.Right;
                for (int i = 0; i < count; i++)
                {
                    m_displayedButtons[i].Bounds = new Rectangle(x, y, itemWidth, itemHeight);
                    // With item height 32, the buttons start at y = 15, 46, 77 and so on.
                    y += m_itemHeight + ItemVerticalGap;
                }
            }
        }

        private void RefreshItemButtons()
        {
            // Binds by position only; buttons past the item count are hidden rather than removed.
            int count = m_maxDisplayedItems < m_displayedButtons.Count ? m_maxDisplayedItems : m_displayedButtons.Count;
            for (int i = 0; i < count; i++)
            {
                if (i < m_items.Count)
                {
                    m_displayedButtons[i].AssociatedPageFolderItem = m_items[i];
                    m_displayedButtons[i].Visible = true;
                }
                else
                {
                    m_displayedButtons[i].Visible = false;
                }
            }
        }

        protected void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        private void m_pageFolderItemsCollection_ItemRemovedAt(object sender, TypedCollectionBaseItemArgs<PageFolderItem> args)
        {
            // Removing the selected item clears the index without raising SelectedIndexChanged.
            if (args.Index == m_selectedIndex)
                m_selectedIndex = -1;
            else if (m_selectedIndex > args.Index)
                m_selectedIndex--;
        }

        private void OnSelectedChangeCommitted(EventArgs e)
        {
            if (SelectedChangeCommitted != null)
                SelectedChangeCommitted(this, e);
        }

        /// <summary>
        /// Draws only the header band across the top of the control; the item buttons paint
        /// themselves.
        /// </summary>
        private void DrawPageFolder(Graphics g, PageFolder pageFolder)
        {
            if (!pageFolder.HeaderVisible)
                return;

            Color backColor = RalsanexColors.PanelBack;

            Color l_topGradientColor = pageFolder.HeaderBackColor;
            // The gradient goes from HeaderBackColor at 0, through the same color at alpha 180 at
            // 0.8, to black at alpha 30 at 1, so its lower part is translucent.
            Color l_bottomGradientColor = Color.FromArgb(30, Color.Black);
            ColorBlend topGradientColorBlend = new ColorBlend(3);
            topGradientColorBlend.Colors[0] = l_topGradientColor;
            topGradientColorBlend.Colors[1] = Color.FromArgb(180, pageFolder.HeaderBackColor);
            topGradientColorBlend.Colors[2] = l_bottomGradientColor;
            topGradientColorBlend.Positions[0] = 0.0f;
            topGradientColorBlend.Positions[1] = 0.8f;
            topGradientColorBlend.Positions[2] = 1.0f;

            // Width is reduced by one so that the right border line falls inside the client area.
            Rectangle topRect = new Rectangle(0, 0, pageFolder.ClientRectangle.Width - 1, pageFolder.HeaderHeight);

            using (Pen borderPen = new Pen(pageFolder.BorderColor))
            {
                using (LinearGradientBrush topGradientBrush = new LinearGradientBrush(topRect, l_topGradientColor, l_bottomGradientColor, LinearGradientMode.Vertical))
                {
                    using (Brush backBrush = new SolidBrush(backColor))
                    {
                        topGradientBrush.InterpolationColors = topGradientColorBlend;

                        g.DrawRectangle(borderPen, topRect);
                        // The solid panel color is laid down first, so the translucent part of the
                        // gradient blends over it instead of over whatever shows through the
                        // transparent control.
                        g.FillRectangle(backBrush, topRect.X + 1, topRect.Y + 1, topRect.Width - 1, topRect.Height - 1);

                        g.DrawRectangle(borderPen, topRect);
                        g.FillRectangle(topGradientBrush, topRect.X + 1, topRect.Y + 1, topRect.Width - 1, topRect.Height - 1);
                    }
                }
            }

            // The text uses the whole header rectangle, the control's Text and its TextAlign.
            ControlPainter.DrawText(g, topRect, pageFolder.Text, pageFolder.TextAlign, pageFolder.Font, pageFolder.HeaderForeColor);
        }

        protected override void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Stored heights are scaled in place, together with each item's margins, before the
            // base class scales the bounds.
            m_headerTextHeight = ScaleFactor.ScaleHeight(m_headerTextHeight, ScaleFrom.Relative);
            m_itemHeight = ScaleFactor.ScaleHeight(m_itemHeight, ScaleFrom.Relative);
            foreach (PageFolderItem item in m_items)
                item.Scale(ScaleFactor, ScaleFrom.Relative);
            base.OnScaleControl(factor, specified);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // While painting is suspended, neither the header nor the base painting runs.
            if (m_suspendPaint) return;
            DrawPageFolder(e.Graphics, this);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Clears every child control, not only the buttons, before the pool is rebuilt for the
            // new size.
            Controls.Clear();
            InitializePageFolderItemButtons();
            RefreshItemButtons();
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        private void m_displayedButtons_Click(object sender, EventArgs eventArgs)
        {
            PageFolderItemButton buttonSender = sender as PageFolderItemButton;
            if (buttonSender != null)
            {
                // The flag is set only around this assignment, so only clicks raise
                // SelectedChangeCommitted; if the bound item is no longer in Items, IndexOf gives
                // -1 and the selection is cleared.
                m_userIndexChange = true;
                SelectedIndex = m_items.IndexOf(buttonSender.AssociatedPageFolderItem);
                m_userIndexChange = false;
            }
        }

        public void Collapse()
        {
            Collapsed = true;
        }

        public void Expand()
        {
            Collapsed = false;
        }
    }
}
