// Stand-in for DevComponents DotNetBar (not served): the ribbon form, tab control, dock site, managers and tooltips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>The main window of a ribbon application: a plain form.</summary>
    public partial class RibbonForm : Form
    {
        public bool EnableGlass { get; set; }
        public bool CloseEnabled { get; set; } = true;
        public bool RenderFormIcon { get; set; }
        public bool RenderFormText { get; set; }
    }

    /// <summary>A tab control whose tabs are items and whose pages are panels.</summary>
    public partial class SuperTabControl : Control
    {
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
        private readonly BaseItem root = new BaseItem();
        private SuperTabItem selected;

        public SuperTabControl()
        {
            root.SubItems.Host = new Relay(this);
            Controls.Add(strip);
        }
        private sealed class Relay : IItemHost
        {
            private readonly SuperTabControl owner;
            public Relay(SuperTabControl o) { owner = o; }
            public void RefreshItems() => owner.RefreshTabs();
        }

        public SubItemsCollection Tabs => root.SubItems;
        public eSuperTabStyle TabStyle { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public bool CloseButtonOnTabsVisible { get; set; }
        public bool ReorderTabsEnabled { get; set; }
        public bool TabsVisible { get => strip.Visible; set => strip.Visible = value; }
        public Font TabFont { get; set; }
        public Font SelectedTabFont { get; set; }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public eTabItemColor TabItemColor { get; set; }
        public int SelectedTabIndex
        {
            get => selected == null ? -1 : Tabs.IndexOf(selected);
            set => SelectedTab = value >= 0 && value < Tabs.Count ? (SuperTabItem)Tabs[value] : null;
        }
        public SuperTabItem SelectedTab
        {
            get => selected;
            set
            {
                if (selected == value) return;
                var old = selected;
                selected = value;
                foreach (BaseItem item in Tabs)
                    if (item is SuperTabItem tab)
                    {
                        tab.SetSelected(tab == value);
                        if (tab.AttachedControl != null) tab.AttachedControl.Visible = tab == value;
                    }
                value?.AttachedControl?.BringToFront();
                SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, value));
            }
        }
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;
        public event EventHandler<SuperTabStripTabItemCloseEventArgs> TabItemClose;

        public void BeginUpdate() { }
        public void EndUpdate() => RefreshTabs();
        public SuperTabItem CreateTab(string text)
        {
            var panel = new SuperTabControlPanel();
            var tab = new SuperTabItem { Text = text, AttachedControl = panel };
            panel.TabItem = tab;
            Controls.Add(panel);
            Tabs.Add(tab);
            return tab;
        }
        public void CloseTab(SuperTabItem tab) { Tabs.Remove(tab); if (tab.AttachedControl != null) Controls.Remove(tab.AttachedControl); }

        internal void RefreshTabs()
        {
            ItemLayout.Fill(strip, Tabs);
            foreach (BaseItem item in Tabs)
                if (item is SuperTabItem tab && tab.AttachedControl != null && tab.AttachedControl.Parent != this) Controls.Add(tab.AttachedControl);
            if (selected == null || !Tabs.Contains(selected) || !selected.Visible)
            {
                selected = null;
                foreach (BaseItem item in Tabs) if (item is SuperTabItem tab && tab.Visible) { SelectedTab = tab; break; }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is SuperTabControlPanel p) { p.Dock = DockStyle.Fill; p.BringToFront(); p.Visible = selected?.AttachedControl == p; }
        }
    }

    public partial class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue) { OldValue = oldValue; NewValue = newValue; }
        public BaseItem OldValue { get; }
        public BaseItem NewValue { get; }
    }
    public partial class SuperTabStripTabItemCloseEventArgs : CancelEventArgs
    {
        public SuperTabStripTabItemCloseEventArgs(BaseItem tab) { Tab = tab; }
        public BaseItem Tab { get; }
    }

    /// <summary>A page of a SuperTabControl.</summary>
    public partial class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
    }

    /// <summary>A tab of a SuperTabControl: selecting it shows its attached panel.</summary>
    public partial class SuperTabItem : ButtonItem
    {
        private Control attached;
        /// <summary>The tab's page; a selected tab shows it at once.</summary>
        public Control AttachedControl
        {
            get => attached;
            set { attached = value; if (value != null && base.Checked) { value.Visible = true; value.BringToFront(); } }
        }
        public eTabItemColor PredefinedColor { get; set; }
        public bool IsSelected => Checked;
        public bool CloseButtonVisible { get; set; }
        public SuperTabControl TabControl { get { for (var c = AttachedControl?.Parent; c != null; c = c.Parent) if (c is SuperTabControl t) return t; return null; } }
        internal void SetSelected(bool value) { base.Checked = value; }
        public override void RaiseClick() { var t = TabControl; if (t != null) t.SelectedTab = this; base.RaiseClick(); }
    }

    /// <summary>Where dock bars stand at one side of the form.</summary>
    public partial class DockSite : Panel
    {
        public DocumentDockContainer DocumentDockContainer { get; set; }
        public bool AccessibleRoleName { get; set; }

        // A site at a side of the form that holds bars is resized by dragging its inner edge: a splitter docked just
        // inside it.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent == null || (Dock != DockStyle.Left && Dock != DockStyle.Right && Dock != DockStyle.Bottom) || Width == 0 || Height == 0) return;
            splitter = new Splitter { Dock = Dock, MinExtra = 50, MinSize = 50 };
            Parent.Controls.Add(splitter);
            Parent.Controls.SetChildIndex(splitter, Parent.Controls.GetChildIndex(this));
        }
        private Splitter splitter;

        /// <summary>A site shows while its bar shows: a hidden bar leaves no empty site or edge.</summary>
        internal void ShowBar(bool value) { Visible = value; if (splitter != null) splitter.Visible = value; }
    }
    public partial class DocumentDockContainer { }

    /// <summary>The panel a dock bar shows for one of its tabs.</summary>
    public partial class PanelDockContainer : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; set; } = new ElementStyle();
        public DockContainerItem DockContainerItem { get; set; }
    }

    /// <summary>A tab of a dock bar, holding a control.</summary>
    public partial class DockContainerItem : BaseItem
    {
        public Control Control { get; set; }
        public Image Image { get; set; }
        protected override Control CreateView() => Control ?? new Panel();
        protected override void UpdateView(Control control) { }
    }

    /// <summary>Keeps the dock bars of a form.</summary>
    /// <summary>The manager's bars, also found by name (null when none has it).</summary>
    public class BarCollection : List<Bar>
    {
        public Bar this[string name] => Find(bar => bar.Name == name);
    }

    public partial class DotNetBarManager : Component
    {
        public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

        public DotNetBarManager() { }
        public DotNetBarManager(IContainer container) { container?.Add(this); }
        public Control ParentForm { get; set; }
        public BarCollection Bars { get; } = new BarCollection();
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite FillDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public string LicenseKey { get; set; }
    }

    /// <summary>The application's colour style: kept, the controls draw plainly.</summary>
    public partial class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) { container?.Add(this); }
        public eStyle ManagerStyle { get; set; }
        public Color ManagerColorTint { get; set; }
        public static eStyle Style { get; set; }
        public static void ChangeStyle(eStyle style, Color tint) { Style = style; }
    }

    /// <summary>Shows the tooltip info set for a control when the mouse rests on it.</summary>
    public partial class SuperTooltip : Component
    {
        private readonly ToolTip tip = new ToolTip();
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        public SuperTooltip() { }
        public SuperTooltip(IContainer container) { container?.Add(this); }
        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public bool DefaultFont { get; set; }
        public int MaximumWidth { get; set; }
        public bool PositionBelowControl { get; set; }
        public bool CheckOnScreenPosition { get; set; }
        public bool MinimumTooltipSize { get; set; }
        public int DelayTooltipHideDuration { get; set; }
        public int TooltipDuration { get => tip.AutoPopDelay / 1000; set => tip.AutoPopDelay = Math.Max(1, value) * 1000; }
        public bool IgnoreFormActiveState { get; set; }
        public bool ShowTooltipImmediately { get; set; }
        public string LicenseKey { get; set; }

        public void SetSuperTooltip(object target, SuperTooltipInfo info)
        {
            if (info == null) infos.Remove(target); else infos[target] = info;
            var control = target as Control ?? (target as BaseItem)?.View;
            if (control != null) tip.SetToolTip(control, info == null ? null : info.ToString());
        }
        public SuperTooltipInfo GetSuperTooltip(object target) => infos.TryGetValue(target, out var i) ? i : null;
        public void ShowTooltip(object target) { }
        public void ShowTooltip(object target, Point location) { }
        public void HideTooltip() { }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A tooltip's header, body and footer.</summary>
    public partial class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color, true, false, Size.Empty) { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color,
            bool headerVisible, bool footerVisible, Size customSize)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText; BodyImage = bodyImage; FooterImage = footerImage;
            Color = color; HeaderVisible = headerVisible; FooterVisible = footerVisible; CustomSize = customSize;
        }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        public bool HeaderVisible { get; set; } = true;
        public bool FooterVisible { get; set; }
        public Size CustomSize { get; set; }
        public override string ToString()
            => string.Join(Environment.NewLine, new[] { HeaderVisible ? HeaderText : null, BodyText, FooterVisible ? FooterText : null }.Where(t => !string.IsNullOrEmpty(t)));
    }

    /// <summary>A bar of image buttons in tabs: the selected tab's buttons side by side, each framed around its image,
    /// named by its tooltip under the pointer and clicked with the mouse (the bar takes no focus from its owner).</summary>
    public partial class BubbleBar : Control
    {
        private readonly ToolTip tip = new ToolTip();
        private BubbleButton hot;

        public BubbleBar()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public List<BubbleBarTab> Tabs { get; } = new List<BubbleBarTab>();
        public BubbleBarTab SelectedTab { get; set; }

        private List<KeyValuePair<BubbleButton, Rectangle>> Bubbles()
        {
            var buttons = SelectedTab?.Buttons.Where(b => b.Visible).ToList() ?? new List<BubbleButton>();
            int side = Math.Max(ImageSizeNormal.Height, 16) + 8;
            int x = (ClientSize.Width - buttons.Count * side - Math.Max(0, buttons.Count - 1) * ButtonSpacing) / 2;
            int y = Alignment == eBubbleButtonAlignment.Bottom ? ClientSize.Height - side - 4 : 4;
            return buttons.Select((b, i) => new KeyValuePair<BubbleButton, Rectangle>(b, new Rectangle(x + i * (side + ButtonSpacing), y, side, side))).ToList();
        }

        private BubbleButton ButtonAt(Point point) => Bubbles().FirstOrDefault(p => p.Value.Contains(point)).Key;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var bubble in Bubbles())
            {
                Rectangle r = bubble.Value;
                if (bubble.Key.Image != null)
                {
                    e.Graphics.DrawImage(bubble.Key.Image, new Rectangle(r.X + 4, r.Y + 4, r.Width - 8, r.Height - 8));
                }

                e.Graphics.DrawRectangle(bubble.Key == hot ? SystemPens.Highlight : SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var bubble = Bubbles().FirstOrDefault(p => p.Value.Contains(e.Location));
            if (bubble.Key != hot)
            {
                hot = bubble.Key;
                if (string.IsNullOrEmpty(hot?.TooltipText))
                {
                    tip.Hide(this);
                }
                else
                {
                    tip.Show(hot.TooltipText, this, bubble.Value.Left, bubble.Value.Bottom + 2, 5000);
                }

                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot = null;
            tip.Hide(this);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            BubbleButton button = ButtonAt(e.Location);
            if (button != null && button.Enabled && e.Button == MouseButtons.Left)
            {
                button.RaiseClick(eEventSource.Mouse, e.Button);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }

            base.Dispose(disposing);
        }
    }
    public partial class BubbleBarTab : Component
    {
        public BubbleBarTab() { }
        public List<BubbleButton> Buttons { get; } = new List<BubbleButton>();
        public string Text { get; set; }
        public string Name { get; set; }
    }
    public partial class BubbleButton : Component
    {
        public string Name { get; set; }
        public string TooltipText { get; set; }
        public Image Image { get; set; }
        public Image ImageLarge { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public event ClickEventHandler Click;
        public void RaiseClick() => RaiseClick(eEventSource.Code, MouseButtons.Left);
        internal void RaiseClick(eEventSource source, MouseButtons button) => Click?.Invoke(this, new ClickEventArgs(source, button));
    }

    public delegate void ClickEventHandler(object sender, ClickEventArgs e);
    /// <summary>A click on a bubble button: what made it.</summary>
    public class ClickEventArgs : EventArgs
    {
        public ClickEventArgs(eEventSource source, MouseButtons button) { EventSource = source; Button = button; }
        public eEventSource EventSource { get; }
        public MouseButtons Button { get; }
    }

    /// <summary>Where the quick-access toolbar is customized: nothing to show here.</summary>
    public partial class QatCustomizePanel : UserControl { }
}

namespace DevComponents.Editors
{
    /// <summary>An entry of a combo box: its text, value and image.</summary>
    public partial class ComboItem
    {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }
        public string Text { get; set; }
        public object Value { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        // A list box shows the entry by this text, and a plain combo box takes no null text.
        public override string ToString() => Text ?? "";
    }
}
