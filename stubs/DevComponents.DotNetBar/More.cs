// Stand-in for DevComponents DotNetBar (not served): further members the callers set on items, bars and controls
// (looks, layout hints, quick-access toolbar, dock layout files), kept or turned into plain Windows Forms behaviour.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public partial class BaseItem
    {
        public AccessibleRole AccessibleRole { get; set; }
        public Color ForeColor { get; set; }
        public Size Size { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public bool IsMouseOver => view != null && view.ClientRectangle.Contains(view.PointToClient(Control.MousePosition));
        public bool Focused => view != null && view.Focused;
        public void Focus() { view?.Focus(); }
        private EventHandler mouseHover;
        public event EventHandler MouseHover { add { mouseHover += value; View.MouseHover += value; } remove { mouseHover -= value; View.MouseHover -= value; } }
        internal void RaiseMouseHover() => mouseHover?.Invoke(this, EventArgs.Empty);
        public event MouseEventHandler MouseDown { add => View.MouseDown += value; remove => View.MouseDown -= value; }
        public event MouseEventHandler MouseUp { add => View.MouseUp += value; remove => View.MouseUp -= value; }
        public event EventHandler EnabledChanged { add => View.EnabledChanged += value; remove => View.EnabledChanged -= value; }
    }

    public partial class SubItemsCollection
    {
        public void InsertRange(int index, BaseItem[] items) { foreach (var i in items) Insert(index++, i); }
    }

    public partial class ButtonItem
    {
        public bool AutoDisposeImages { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        /// <summary>Buttons of one option group act as radio buttons: checking one unchecks the others.</summary>
        public string OptionGroup { get; set; }
        public Point PopupOffset { get; set; }
        public bool RibbonWordWrap { get; set; }
        public event EventHandler PopupShowing;
        private void PopupShowingRaise() => PopupShowing?.Invoke(this, EventArgs.Empty);
    }

    public partial class LabelItem
    {
        public bool DividerStyle { get; set; }
        public bool FontBold { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingRight { get; set; }
        public float SymbolSize { get; set; }
        public string Symbol { get; set; }
    }

    public partial class ItemContainer
    {
        public Size FixedSize { get; set; }
        public eTitlePosition TitlePosition { get; set; }
        public string TitleText { get; set; }
        public bool TitleVisible { get; set; }
    }

    public partial class TextBoxItem
    {
        public ItemMargin Margin { get; } = new ItemMargin();
        public Color WatermarkColor { get; set; }
    }

    public partial class ComboBoxItem
    {
        public int DropDownHeight { get => box.DropDownHeight; set => box.DropDownHeight = Math.Max(1, value); }
        public int DropDownWidth { get => box.DropDownWidth; set => box.DropDownWidth = Math.Max(1, value); }
        public bool AlwaysShowCaption { get; set; }
    }

    public partial class QatCustomizeItem
    {
        public Control PopupControl => null;
        public void ClosePopup() { }
    }

    public partial class SuperTabItem
    {
        public bool GlobalItem { get; set; }
    }

    public partial class ItemControl
    {
        public string LicenseKey { get; set; }
        public int ItemSpacing { get; set; }
    }

    public partial class RibbonBar
    {
        public bool AutoSizeIncludesTitle { get; set; }
        public ElementStyle BackgroundMouseOverStyle { get; set; } = new ElementStyle();
        public int MaximumOverflowTextLength { get; set; }
    }

    public partial class ItemPanel
    {
        public bool ReserveLeftSpace { get; set; }
    }

    public partial class ListBoxAdv
    {
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
    }

    public partial class Bar
    {
        public eTabStripAlignment DockTabAlignment { get; set; }
        public event DockTabClosingEventHandler DockTabClosed;
        /// <summary>The dock tab shown; the bar shows its control.</summary>
        public DockContainerItem SelectedDockContainerItem
        {
            get => selectedDock;
            set
            {
                selectedDock = value;
                foreach (BaseItem i in Items) if (i is DockContainerItem d && d.Control != null) d.Control.Visible = d == value;
            }
        }
        private DockContainerItem selectedDock;
        public void RecalcSize() => RefreshItems();
        protected override void SetVisibleCore(bool value) { shown = value; base.SetVisibleCore(value); (Parent as DockSite)?.ShowBar(value); }
        private bool shown = true;
        private readonly HashSet<DockContainerItem> shownDocks = new HashSet<DockContainerItem>();
        /// <summary>Puts a floating or hidden bar back in its dock.</summary>
        public void ReDock() { BarState = eBarState.Docked; Visible = true; }

        private readonly FlowLayoutPanel dockTabs = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };

        /// <summary>A dock bar (one holding dock tabs) shows the selected tab's control filling it, and a button per
        /// tab under it when there are several; other bars lay their items out in a row.</summary>
        public override void RefreshItems()
        {
            var docks = new List<DockContainerItem>();
            foreach (BaseItem i in Items) if (i is DockContainerItem d && d.Visible) docks.Add(d);
            // A dock bar shows while one of its tabs does, as the library's bars do: a hidden bar shows again when a tab
            // of it is made visible (the host ticks a window back as a tab of the right bar), and hides with its last tab.
            bool tabShown = docks.Exists(d => !shownDocks.Contains(d)), lastTabHidden = docks.Count == 0 && shownDocks.Count > 0;
            shownDocks.Clear();
            shownDocks.UnionWith(docks);
            if (tabShown && !shown) Show();
            if (lastTabHidden)
            {
                foreach (BaseItem i in Items) if (i is DockContainerItem d && d.Control != null) d.Control.Visible = false;
                Hide();
            }
            if (docks.Count == 0) { base.RefreshItems(); return; }
            flow.Visible = false;
            dockTabs.Controls.Clear();
            foreach (var d in docks)
            {
                if (d.Control != null) { d.Control.Dock = DockStyle.Fill; if (d.Control.Parent != this) Controls.Add(d.Control); d.Control.BringToFront(); }
                if (docks.Count > 1)
                {
                    var tab = new Button { Text = d.Text, AutoSize = true, FlatStyle = FlatStyle.Flat };
                    var item = d;
                    tab.Click += (s, e) => SelectedDockContainerItem = item;
                    dockTabs.Controls.Add(tab);
                }
            }
            if (dockTabs.Parent != this) Controls.Add(dockTabs);
            if (selectedDock == null || !docks.Contains(selectedDock)) SelectedDockContainerItem = docks[0];
            else SelectedDockContainerItem = selectedDock;
        }
    }

    public partial class BarStateChangedEventArgs
    {
        public Bar Bar { get; internal set; }
    }

    public partial class RibbonControl
    {
        private string qatLayout = "";
        public event EventHandler ExpandedChanged;
        /// <summary>The quick-access toolbar's items, by name, as a layout string saved in the settings.</summary>
        public string QatLayout
        {
            get => string.Join(",", QuickToolbarItems.Cast<BaseItem>().Select(i => i.Name));
            set { qatLayout = value ?? ""; }
        }
        public bool QatLayoutChanged { get; set; }
        public bool QatPositionedBelowRibbon { get; set; }
        public RibbonStrip RibbonStrip => ribbonStrip ?? (ribbonStrip = new RibbonStrip { Ribbon = this });
        private RibbonStrip ribbonStrip;
        public void RemoveItemFromQuickAccessToolbar(BaseItem item) { QuickToolbarItems.Remove(item); QatLayoutChanged = true; }
        public void AddItemToQuickAccessToolbar(BaseItem item) { QuickToolbarItems.Add(item); QatLayoutChanged = true; }
    }

    /// <summary>The strip of the ribbon that holds tabs and caption items.</summary>
    public class RibbonStrip
    {
        public SubItemsCollection CaptionItems => captionRoot.SubItems;
        /// <summary>The quick-access toolbar items of the ribbon the strip belongs to.</summary>
        public SubItemsCollection QuickToolbarItems => Ribbon?.QuickToolbarItems ?? captionRoot.SubItems;
        internal RibbonControl Ribbon { get; set; }
        private readonly BaseItem captionRoot = new BaseItem();
        /// <summary>The caption items of the given type.</summary>
        public List<BaseItem> GetItems(string name, Type type)
            => CaptionItems.Cast<BaseItem>().Where(i => type.IsInstanceOfType(i) && (string.IsNullOrEmpty(name) || i.Name == name)).ToList();
    }
    /// <summary>A system caption item (minimize, maximize, close) of the ribbon's caption.</summary>
    public class SystemCaptionItem : BaseItem { }

    /// <summary>The menu and close boxes at the end of a super tab strip (items the designers name and list).</summary>
    public class SuperTabControlBox : BaseItem
    {
        public BaseItem MenuBox { get; } = new BaseItem();
        public BaseItem CloseBox { get; } = new BaseItem();
    }

    // Designers bracket its initialisation with BeginInit/EndInit (the job validator tabs of 010 and 158).
    public partial class SuperTabControl : System.ComponentModel.ISupportInitialize
    {
        public ImageList ImageList { get; set; }
        public SuperTabControlPanel SelectedPanel => selected?.AttachedControl as SuperTabControlPanel;

        public void BeginInit() { SuspendLayout(); }

        public void EndInit() { ResumeLayout(); }
    }

    public partial class SuperTabControlPanel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public SuperTabPanelColorTable PanelColor { get; set; }
    }

    public partial class SuperTooltip
    {
        public string Name { get; set; }
        public bool ShowTooltipDescription { get; set; }
    }

    public partial class StyleManager
    {
        public string Name { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public partial class DotNetBarManager
    {
        public string Name { get; set; }
        public event BarClosingEventHandler BarClosing;
        public event DockTabClosingEventHandler DockTabClosed;
        /// <summary>Floats a dock tab: its control is shown in a tool window at the location given.</summary>
        public void Float(DockContainerItem item, Point location)
        {
            if (item?.Control == null) return;
            var window = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, Text = item.Text, StartPosition = FormStartPosition.Manual, Location = location, ShowInTaskbar = false };
            window.Size = item.Control.Size.IsEmpty ? new Size(400, 300) : item.Control.Size;
            item.Control.Dock = DockStyle.Fill;
            window.Controls.Add(item.Control);
            window.Show(ParentForm as Form);
        }
        /// <summary>Saves which bars are visible and their state, one line per bar.</summary>
        public void SaveLayout(string path)
            => File.WriteAllLines(path, Bars.Select(b => b.Name + "\t" + b.Visible + "\t" + b.BarState));
        public void SaveDefinition(string path) => SaveLayout(path);
        /// <summary>Restores what SaveLayout wrote; bars not named stay as they are.</summary>
        public void LoadLayout(string path)
        {
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                var bar = Bars.FirstOrDefault(b => b.Name == parts[0]);
                if (bar == null || parts.Length < 3) continue;
                bar.Visible = parts[1] == bool.TrueString;
                if (Enum.TryParse(parts[2], out eBarState state)) bar.BarState = state;
            }
        }
        public void LoadDefinition(string path) => LoadLayout(path);
    }


    public partial class ElementStyle
    {
        public string Description { get; set; }
        public bool UseMnemonic { get; set; }
    }

    /// <summary>The look of a PanelEx: colours (direct or scheme parts), border, text alignment.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int BorderWidth { get; set; }
        public int GradientAngle { get; set; }
        public Image BackgroundImage { get; set; }
        public bool WordWrap { get; set; }
    }

    /// <summary>The ribbon's own texts (quick-access toolbar menu and dialog, minimize and maximize).</summary>
    public class RibbonLocalization
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
    }

    /// <summary>The space around an item, side by side.</summary>
    public class ItemMargin
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    /// <summary>A colour given directly or as a part of the colour scheme.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public int Alpha { get; set; } = 255;
        public eColorSchemePart ColorSchemePart { get; set; }
    }


    public partial class LabelX
    {
        public int PaddingLeft { get => Padding.Left; set => Padding = new System.Windows.Forms.Padding(value, Padding.Top, Padding.Right, Padding.Bottom); }
        public eOrientation TextOrientation { get; set; }
    }

    public enum eBubbleButtonAlignment { Top, Bottom }

    // Designers bracket its initialisation with BeginInit/EndInit (152's event type selector).
    public partial class BubbleBar : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }

        public void EndInit() { ResumeLayout(); }

        public eBubbleButtonAlignment Alignment { get; set; }
        public bool AntiAlias { get; set; }
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public ElementStyle ButtonBackAreaStyle { get; set; } = new ElementStyle();
        public bool ButtonBackgroundStretch { get; set; }
        public int ButtonSpacing { get; set; }
        public Size ImageSizeLarge { get; set; }
        public Size ImageSizeNormal { get; set; }
        public string LicenseKey { get; set; }
        public bool TabsVisible { get; set; }
        public void RecalcLayout() { }
    }

    public partial class BubbleBarTab
    {
        public BubbleBarTab(IContainer container) { container?.Add(this); }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color DarkBorderColor { get; set; }
        public Color LightBorderColor { get; set; }
        public eTabItemColor PredefinedColor { get; set; }
        public Color TextColor { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public partial class CheckBoxX
    {
        public Color TextColor { get => ForeColor; set => ForeColor = value; }
    }
    public partial class TextBoxX
    {
        public bool PreventEnterBeep { get; set; }
    }
    public partial class GroupPanel
    {
        public Color DisabledBackColor { get; set; }
        public eTitleImagePosition TitleImagePosition { get; set; }
    }
    public partial class CircularProgress
    {
        public bool FocusCuesEnabled { get; set; }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>The colours of a tab panel: kept, the panel draws plainly.</summary>
    public class SuperTabPanelColorTable
    {
        public SuperTabPanelItemColorTable Default { get; set; } = new SuperTabPanelItemColorTable();
    }
    public class SuperTabPanelItemColorTable
    {
        public Color Background { get; set; }
        public Color InnerBorder { get; set; }
        public Color OuterBorder { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    /// <summary>The two colours a metro colour scheme is made from.</summary>
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor) { CanvasColor = canvasColor; BaseColor = baseColor; }
        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}

namespace DevComponents.AdvTree
{
    using DevComponents.DotNetBar;

    public enum eView { Tree, Tile }

    public partial class AdvTree
    {
        public bool AllowExternalDrop { get; set; }
        public bool AllowUserToResizeColumns { get; set; }
        public bool ColumnsVisible { get; set; }
        public bool DoubleClickTogglesNode { get; set; } = true;
        public bool DragDropNodeCopyEnabled { get; set; }
        public bool GridColumnLines { get; set; }
        public string LicenseKey { get; set; }
        public Size TileSize { get; set; }
        public eView View { get; set; }
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        public event EventHandler SelectionChanged;
        public new event AdvTreeNodeEventHandler AfterExpand;
        public new event AdvTreeNodeEventHandler AfterCollapse;
        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); AfterExpand?.Invoke(this, new AdvTreeNodeEventArgs(e.Node as Node)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); AfterCollapse?.Invoke(this, new AdvTreeNodeEventArgs(e.Node as Node)); }
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            AfterNodeSelectRaise(e);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            (e.Node as Node)?.RaiseDoubleClick(e);
        }
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            (e.Node as Node)?.RaiseMouseUp(e);
        }
    }

    /// <summary>The named element styles of a tree.</summary>
    public class ElementStyleCollection : System.Collections.ObjectModel.Collection<ElementStyle>
    {
        public ElementStyle this[string name] => this.FirstOrDefault(s => s.Name == name || s.Class == name);
    }

    public partial class Node
    {
        public string Name { get => base.Name; set => base.Name = value; }
        public eNodeExpandVisibility ExpandVisibility { get; set; }
        public Image ImageExpanded { get; set; }
        public bool Selectable { get; set; } = true;
        public ElementStyle Style { get; set; }
        public AdvTree TreeControl => TreeView as AdvTree;
        public event EventHandler NodeDoubleClick;
        public event MouseEventHandler NodeMouseUp;
        internal void RaiseDoubleClick(TreeNodeMouseClickEventArgs e) => NodeDoubleClick?.Invoke(this, e);
        internal void RaiseMouseUp(TreeNodeMouseClickEventArgs e) => NodeMouseUp?.Invoke(this, e);
    }

    public partial class NodeCollection
    {
        /// <summary>The nodes named key (by Name, or by Text when none has that name), in children too when asked.</summary>
        public Node[] Find(string key, bool searchAllChildren)
        {
            var byName = inner.Find(key, searchAllChildren).OfType<Node>().ToArray();
            if (byName.Length > 0) return byName;
            var found = new List<Node>();
            void Walk(TreeNodeCollection nodes)
            {
                foreach (TreeNode n in nodes) { if (n.Text == key && n is Node x) found.Add(x); if (searchAllChildren) Walk(n.Nodes); }
            }
            Walk(inner);
            return found.ToArray();
        }
    }
}

namespace DevComponents.DotNetBar.Ribbon
{
    /// <summary>The ribbon's namespace of helpers, which callers import without naming one; it holds the ribbon's
    /// quick-access toolbar position names so that it exists.</summary>
    public enum eQatPosition { AboveRibbon, BelowRibbon }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    /// <summary>The super grid's style namespace, which a caller imports without naming a type; its one type is the
    /// alignment a style may carry, so that the namespace exists.</summary>
    public enum Alignment { NotSet, TopLeft, MiddleLeft, BottomLeft, TopCenter, MiddleCenter, BottomCenter, TopRight, MiddleRight, BottomRight }
}
