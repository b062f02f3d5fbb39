// Stand-in for DevComponents DotNetBar (not served): the controls that show items: ribbon control with its tabs and
// panels, ribbon bar, item panel, bar. Each lays its items out in a flow panel; a ribbon tab shows its panel.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A control holding a list of items shown in a flow panel.</summary>
    public partial class ItemControl : Control, IItemHost
    {
        private readonly BaseItem root = new BaseItem();
        internal readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Margin = new Padding(0) };
        private bool layoutSuspended;

        public ItemControl()
        {
            root.host = this;
            root.SubItems.Host = this;
            Controls.Add(flow);
        }

        public SubItemsCollection Items => root.SubItems;
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public ElementStyle TitleStyle { get; set; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; set; } = new ElementStyle();
        public eOrientation LayoutOrientation
        {
            get => flow.FlowDirection == FlowDirection.TopDown ? eOrientation.Vertical : eOrientation.Horizontal;
            set => flow.FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
        }
        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }

        // Controls a designer places in the panel itself (job validator tabs of 010, 158) lie above the items' flow.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != flow) flow.SendToBack();
        }

        // The panel lays its items out once shown, also where a designer resumed its layout without performing it.
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); PerformLayout(); }

        // Sized to its contents (AutoSize), the panel takes the room of the controls placed on it and of its items.
        public override Size GetPreferredSize(Size proposedSize)
        {
            int width = 0, height = 0, itemsWidth = 0, itemsHeight = 0;
            foreach (Control c in Controls)
            {
                if (c == flow) continue;
                var size = c.AutoSize ? c.GetPreferredSize(Size.Empty) : c.Size;
                width = Math.Max(width, c.Left + size.Width + c.Margin.Right);
                height = Math.Max(height, c.Top + size.Height + c.Margin.Bottom);
            }
            foreach (Control c in flow.Controls)
            {
                var size = (c.AutoSize ? c.GetPreferredSize(Size.Empty) : c.Size) + c.Margin.Size;
                if (flow.FlowDirection == FlowDirection.TopDown) { itemsWidth = Math.Max(itemsWidth, size.Width); itemsHeight += size.Height; }
                else { itemsWidth += size.Width; itemsHeight = Math.Max(itemsHeight, size.Height); }
            }
            return new Size(Math.Max(width, itemsWidth), Math.Max(height, itemsHeight));
        }

        public void BeginUpdate() { layoutSuspended = true; }
        public void EndUpdate() { layoutSuspended = false; RefreshItems(); }
        public void RecalcLayout() => RefreshItems();

        public virtual void RefreshItems()
        {
            if (layoutSuspended) return;
            ItemLayout.Fill(flow, Items);
        }
    }

    /// <summary>A group of ribbon items with a title under them.</summary>
    public partial class RibbonBar : ItemControl
    {
        private readonly Label title = new Label { Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleCenter, Height = 16 };
        public RibbonBar()
        {
            Controls.Add(title);
            title.SendToBack();
            flow.BringToFront();
        }
        public override string Text { get => base.Text; set { base.Text = value; title.Text = value; } }

        // A bar that no designer gave a width (the host's home tab) takes the width its items need in as many rows as
        // its height holds, as the ribbon lays its bars out.
        public override void RefreshItems()
        {
            base.RefreshItems();
            if (Width > 1 && !sizedToItems) return;
            int total = 0, widest = 0, tallest = 1;
            foreach (Control view in flow.Controls)
            {
                // Items that size themselves to their text are measured as they will be laid out (their texts may come
                // after they are added).
                var size = view.AutoSize ? view.GetPreferredSize(Size.Empty) : view.Size;
                total += size.Width + view.Margin.Horizontal;
                widest = Math.Max(widest, size.Width + view.Margin.Horizontal);
                tallest = Math.Max(tallest, size.Height + view.Margin.Vertical);
            }
            // Before the ribbon docks it, the bar has no height yet: the ribbon's panel height (124) stands for it.
            int rows = Math.Max(1, ((Height > title.Height ? Height : 124) - title.Height) / tallest);
            sizedToItems = true;
            // The bar shows all its items; the ribbon panel scrolls the bars that the window does not hold.
            Width = Math.Max(TextRenderer.MeasureText(Text ?? "", title.Font).Width + 8, Math.Max(widest, (total + rows - 1) / rows) + 8);
        }
        private bool sizedToItems;
        // Shown for the first time, the bar measures its items again with the texts the resources gave them.
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (sizedToItems) RefreshItems(); }
        public bool AutoSizeItems { get; set; }
        public bool ResizeItemsToFit { get; set; }
        public bool TitleVisible { get => title.Visible; set => title.Visible = value; }
        public bool OverflowButtonVisible { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public Image OverflowButtonImage { get; set; }
        public bool FadeEffect { get; set; }
    }

    /// <summary>A panel of items in rows or columns.</summary>
    public partial class ItemPanel : ItemControl
    {
        // A panel takes a panel's size until it is docked or sized (a scrolling table docked in a panel of no size
        // makes Mono's scroll bars throw).
        protected override Size DefaultSize => new Size(200, 100);
        public bool MultiLine { get => flow.WrapContents; set => flow.WrapContents = value; }
        public new bool AutoScroll { get => flow.AutoScroll; set => flow.AutoScroll = value; }
    }

    /// <summary>A bar of items (tool bar, menu bar or dock bar).</summary>
    public partial class Bar : ItemControl
    {
        private eBarState barState = eBarState.Docked;
        public eBarState BarState
        {
            get => barState;
            set { if (barState == value) return; barState = value; BarStateChanged?.Invoke(this, new BarStateChangedEventArgs(value) { Bar = this }); }
        }
        public bool AutoHide { get => barState == eBarState.AutoHide; set => BarState = value ? eBarState.AutoHide : eBarState.Docked; }
        public bool CanHide { get; set; }
        public bool CloseSingleTab { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        public bool CanDockTab { get; set; } = true;
        public bool CanUndock { get; set; } = true;
        public bool LayoutType { get; set; }
        public bool GrabHandleStyle { get; set; }
        public bool DockTabStripHeight { get; set; }
        public int SelectedDockTab { get; set; }
        public event BarStateChangedEventHandler BarStateChanged;
        public event DockTabClosingEventHandler DockTabClosing;
        public event DotNetBarManager.DockTabChangeEventHandler DockTabChange;
        public event BarClosingEventHandler BarClosing;
    }

    /// <summary>The ribbon: a strip of tab items over the panel of the selected tab, and the other items beside them.</summary>
    public partial class RibbonControl : Control, IItemHost
    {
        private readonly BaseItem root = new BaseItem();
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
        private readonly BaseItem quick = new BaseItem();
        private RibbonTabItem selected;

        public RibbonControl()
        {
            root.host = this;
            root.SubItems.Host = this;
            quick.host = this;
            quick.SubItems.Host = this;
            Controls.Add(strip);
            Height = 150;
        }

        public SubItemsCollection Items => root.SubItems;
        public SubItemsCollection QuickToolbarItems => quick.SubItems;
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; set; } = new ElementStyle();
        public bool CaptionVisible { get; set; }
        public bool CanCustomize { get; set; }
        public bool AutoExpand { get; set; }
        public bool Expanded { get; set; } = true;
        public bool MdiSystemItemVisible { get; set; }
        public bool KeyTipsEnabled { get; set; }
        public bool UseCustomizeDialog { get; set; }
        public bool TabGroupsVisible { get; set; }
        public RibbonLocalization SystemText { get; } = new RibbonLocalization();
        public Font KeyTipsFont { get; set; }
        public int TabGroupHeight { get; set; }
        public ContextMenuStrip GlobalContextMenuBar { get; set; }
        public event EventHandler SelectedRibbonTabChanged;

        public RibbonTabItem SelectedRibbonTabItem
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                foreach (BaseItem item in Items)
                    if (item is RibbonTabItem tab)
                    {
                        tab.SetSelected(tab == value);
                        if (tab.Panel != null) tab.Panel.Visible = tab == value;
                    }
                value?.Panel?.BringToFront();
                SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RecalcLayout() => RefreshItems();
        public void BeginUpdate() { }
        public void EndUpdate() => RefreshItems();
        public void RefreshItems()
        {
            ItemLayout.Fill(strip, Items);
            foreach (BaseItem item in Items)
                if (item is RibbonTabItem tab && tab.Panel != null && tab.Panel.Parent != this) Controls.Add(tab.Panel);
            if (selected == null || !selected.Visible)
                foreach (BaseItem item in Items) if (item is RibbonTabItem tab && tab.Visible) { SelectedRibbonTabItem = tab; break; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RibbonPanel p) { p.Dock = DockStyle.Fill; p.BringToFront(); p.Visible = selected?.Panel == p; }
        }
    }

    /// <summary>A tab of the ribbon: selecting it shows its panel.</summary>
    public partial class RibbonTabItem : ButtonItem
    {
        private RibbonPanel panel;
        /// <summary>The tab's panel; a selected tab shows it at once.</summary>
        public RibbonPanel Panel
        {
            get => panel;
            set { panel = value; if (value != null && base.Checked) { value.Visible = true; value.BringToFront(); } }
        }
        public eRibbonTabColor ColorTable { get; set; }
        public string Group { get; set; }
        public new bool Checked
        {
            get => base.Checked;
            set { base.Checked = value; if (value && Ribbon != null) Ribbon.SelectedRibbonTabItem = this; }
        }
        public RibbonControl Ribbon { get { for (var c = View.Parent; c != null; c = c.Parent) if (c is RibbonControl r) return r; return Owner as RibbonControl; } }
        public void Select() { if (Ribbon != null) Ribbon.SelectedRibbonTabItem = this; }
        internal void SetSelected(bool value) { base.Checked = value; }
        public override void RaiseClick() { Select(); base.RaiseClick(); }
    }
    public enum eRibbonTabColor { Default, Orange, Green, Magenta }

    /// <summary>The panel of a ribbon tab: it holds ribbon bars side by side.</summary>
    public partial class RibbonPanel : Panel
    {
        // Bars wider together than the window scroll sideways, so that the last ones (the plug-ins' tools) stay reachable.
        public RibbonPanel() { AutoScroll = true; }
        // Mono loses the scroll range of a panel hidden while scrolled (a tab switch): the panel hides at its start and,
        // shown again, scrolls back to where it was.
        private Point scrolled;
        protected override void SetVisibleCore(bool value)
        {
            if (!value && AutoScrollPosition != Point.Empty) { scrolled = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y); AutoScrollPosition = Point.Empty; }
            base.SetVisibleCore(value);
            if (value && scrolled != Point.Empty) { AutoScrollPosition = scrolled; scrolled = Point.Empty; }
        }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; set; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; set; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; set; } = new ElementStyle();
        public Color CanvasColor { get; set; }

        // Bars whose designer leaves their place to the resources (the plug-ins' tabs) stand side by side from the left.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RibbonBar && e.Control.Dock == DockStyle.None) e.Control.Dock = DockStyle.Left;
        }
    }
}

