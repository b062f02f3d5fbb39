// Stand-in for DevComponents DotNetBar (not served): the items callers create (button, check box, label, container,
// hosted control, combo box, text box, tabs), each shown as a plain Windows Forms control.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A button; with sub-items it opens them as a drop-down menu.</summary>
    public partial class ButtonItem : BaseItem
    {
        private bool isChecked;
        private Image image;

        public ButtonItem() { }
        public ButtonItem(string name) { Name = name; }
        public ButtonItem(string name, string text) { Name = name; Text = text; }

        public Image Image { get => image; set { image = value; Refresh(); } }
        public Image ImageSmall { get; set; }
        public int ImageIndex { get; set; } = -1;
        public eButtonStyle ButtonStyle { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eButtonColor ColorTable { get; set; }
        public ePopupSide PopupSide { get; set; }
        public eShortcut Shortcut { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public Size FixedSize { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public SuperTooltipInfo SuperTooltip { get; set; }
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && !string.IsNullOrEmpty(OptionGroup) && Parent != null)
                    foreach (BaseItem other in Parent.SubItems)
                        if (other != this && other is ButtonItem b && b.OptionGroup == OptionGroup) b.Checked = false;
                Refresh();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler CheckedChanged;
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;

        protected override Control CreateView()
        {
            var b = new ItemButton { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
            b.FlatAppearance.BorderSize = 0;
            b.Click += (s, e) => RaiseClick();
            return b;
        }
        protected override void UpdateView(Control control)
        {
            var b = (Button)control;
            b.Text = Text.Replace("<br/>", "\n");
            b.Image = image;
            b.TextImageRelation = image == null ? TextImageRelation.Overlay
                : ImagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            b.BackColor = isChecked ? SystemColors.ControlDark : Color.Transparent;
        }

        public override void RaiseClick()
        {
            // A button of an option group is checked by its click, as a radio button is; another one toggles.
            if (AutoCheckOnClick) Checked = !Checked || !string.IsNullOrEmpty(OptionGroup);
            base.RaiseClick();
            if (SubItems.Count > 0 && View.IsHandleCreated) Popup(View.PointToScreen(new Point(0, View.Height)));
        }

        /// <summary>Opens the sub-items as a menu at the screen point.</summary>
        public void Popup(Point screenPoint)
        {
            var menu = new ContextMenuStrip();
            var open = new PopupOpenEventArgs();
            PopupShowingRaise();
            PopupOpen?.Invoke(this, open);
            if (open.Cancel) { menu.Dispose(); return; }
            // The entries take the sub-items as the handlers above have just set them.
            AddEntries(menu.Items, SubItems);
            menu.Closed += (s, e) => PopupClose?.Invoke(this, EventArgs.Empty);
            menu.Show(screenPoint);
        }
        public void Popup(int x, int y) => Popup(new Point(x, y));

        internal static ToolStripItem MenuEntry(BaseItem item)
        {
            // Texts marked up for the item's own look (a line break, a grey path) show as plain text.
            var text = System.Text.RegularExpressions.Regex.Replace(item.Text.Replace("<br/>", "  "), "<[^>]+>", "");
            var entry = new ToolStripMenuItem(text) { Enabled = item.Enabled, Name = item.Name };
            if (item is ButtonItem b) { entry.Image = b.Image; entry.Checked = b.Checked; }
            if (item is CheckBoxItem c) entry.Checked = c.Checked;
            // Resting on an entry is hovering over the item (the host fills its recent-file lists then); a sub-menu
            // shows the sub-items the item holds when it opens.
            entry.MouseHover += (s, e) => item.RaiseMouseHover();
            AddEntries(entry.DropDownItems, item.SubItems);
            // A check box item's entry turns it over before its Click, as a click on its own check box does.
            if (item is CheckBoxItem box) entry.Click += (s, e) => box.SetChecked(box.CheckBoxStyle == eCheckBoxStyle.RadioButton || !box.Checked, eEventSource.Mouse);
            if (item.SubItems.Count == 0) entry.Click += (s, e) => item.RaiseClick();
            else entry.DropDownOpening += (s, e) => { entry.DropDownItems.Clear(); AddEntries(entry.DropDownItems, item.SubItems); };
            return entry;
        }

        // A container (a gallery of recent files) lays its items out in the menu itself.
        private static void AddEntries(ToolStripItemCollection entries, SubItemsCollection items)
        {
            foreach (BaseItem sub in items)
                if (!sub.Visible) continue;
                else if (sub is ItemContainer) AddEntries(entries, sub.SubItems);
                // A control container (a panel of check boxes) shows its control in the menu.
                else if (sub is ControlContainerItem box && box.Control != null) entries.Add(new ToolStripControlHost(box.Control) { AutoSize = false, Size = box.Control.Size });
                else entries.Add(MenuEntry(sub));
        }
    }

    /// <summary>An item's button takes no focus, as a bar's items do not: the control being edited keeps it (the
    /// host's Cut, Copy and Paste find their window by the focus). Disabled, by itself or its bar, it shows the bar's
    /// color: Mono etches a disabled button's text from its back color, and from a transparent one it came out dark,
    /// as an enabled button's.</summary>
    internal sealed class ItemButton : Button
    {
        public ItemButton() { SetStyle(ControlStyles.Selectable, false); }

        public override Color BackColor
        {
            get { var color = base.BackColor; return Enabled || color.A != 0 ? color : SystemColors.Control; }
            set => base.BackColor = value;
        }
    }

    public enum eShortcut { None }

    public partial class ApplicationButton : ButtonItem { }

    /// <summary>A check box or radio button item.</summary>
    public partial class CheckBoxItem : BaseItem
    {
        private bool isChecked;
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public bool ThreeState { get; set; }
        public CheckState CheckState { get => isChecked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value == CheckState.Checked; }
        public bool Checked
        {
            get => isChecked;
            set => SetChecked(value, eEventSource.Code);
        }
        public event CheckBoxChangeEventHandler CheckedChanging;
        public event CheckBoxChangeEventHandler CheckedChanged;

        internal void SetChecked(bool value, eEventSource source)
        {
            if (isChecked == value) return;
            var args = new CheckBoxChangeEventArgs(source);
            CheckedChanging?.Invoke(this, args);
            if (args.Cancel) { Refresh(); return; }
            isChecked = value;
            if (value && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (BaseItem other in Parent.SubItems)
                    if (other != this && other is CheckBoxItem c && c.CheckBoxStyle == eCheckBoxStyle.RadioButton) c.SetChecked(false, source);
            Refresh();
            CheckedChanged?.Invoke(this, args);
        }

        protected override Control CreateView()
        {
            ButtonBase box = CheckBoxStyle == eCheckBoxStyle.RadioButton ? new RadioButton { AutoCheck = false } : (ButtonBase)new CheckBox { AutoCheck = false };
            box.AutoSize = true;
            box.Click += (s, e) => { SetChecked(CheckBoxStyle == eCheckBoxStyle.RadioButton || !isChecked, eEventSource.Mouse); RaiseClick(); };
            return box;
        }
        protected override void UpdateView(Control control)
        {
            control.Text = Text;
            if (control is CheckBox c) c.Checked = isChecked; else ((RadioButton)control).Checked = isChecked;
        }
    }

    public enum eCheckBoxPosition { Left, Right, Top, Bottom }

    /// <summary>A line of text.</summary>
    public partial class LabelItem : BaseItem
    {
        public LabelItem() { }
        public LabelItem(string name) { Name = name; }
        public LabelItem(string name, string text) { Name = name; Text = text; }
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Color BackColor { get; set; } = Color.Transparent;
        public Image Image { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool WordWrap { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public eBorderType BorderType { get; set; }
        public eBorderSide BorderSide { get; set; }
        public Color SingleLineColor { get; set; }
        public int PaddingLeft { get; set; }
        public Font Font { get; set; }
        protected override void UpdateView(Control control)
        {
            base.UpdateView(control);
            control.ForeColor = ForeColor;
            if (Font != null) control.Font = Font;
        }
    }

    /// <summary>A box of items laid out in a row or a column.</summary>
    public partial class ItemContainer : BaseItem, IItemHost
    {
        public ItemContainer() { SubItems.Host = this; }
        public eOrientation LayoutOrientation { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public bool MultiLine { get; set; }
        public int ItemSpacing { get; set; }
        public bool ResizeItemsToFit { get; set; }
        public Size MinimumSize { get; set; }
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public ElementStyle TitleStyle { get; set; } = new ElementStyle();

        protected override Control CreateView()
            => new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = MultiLine, Margin = new Padding(0) };
        protected override void UpdateView(Control control)
        {
            var panel = (FlowLayoutPanel)control;
            panel.FlowDirection = LayoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            ItemLayout.Fill(panel, SubItems);
        }
        void IItemHost.RefreshItems() { Refresh(); Owner?.RefreshItems(); }
    }

    public partial class GalleryContainer : ItemContainer { }

    /// <summary>An item that shows a Windows Forms control of the caller's.</summary>
    public partial class ControlContainerItem : BaseItem
    {
        private Control control;
        public ControlContainerItem() { }
        public ControlContainerItem(string name) { Name = name; }
        // A control given after the item was laid out replaces the empty place the item showed until then.
        public Control Control
        {
            get => control;
            set { control = value; ResetView(); if (Parent is IItemHost container) container.RefreshItems(); else Owner?.RefreshItems(); }
        }
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        protected override Control CreateView() => control ?? new Panel { Size = Size.Empty };
        protected override void UpdateView(Control c) { }
    }

    /// <summary>A drop-down list of items.</summary>
    public partial class ComboBoxItem : BaseItem
    {
        private readonly ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public ComboBoxItem() { box.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e); }
        public ComboBoxItem(string name, string text) : this() { Name = name; Text = text; }
        public ComboBox ComboBoxEx => box;
        public ComboBox.ObjectCollection Items => box.Items;
        public int SelectedIndex { get => box.SelectedIndex; set => box.SelectedIndex = value; }
        public object SelectedItem { get => box.SelectedItem; set => box.SelectedItem = value; }
        public int ComboWidth { get => box.Width; set => box.Width = value; }
        public int ItemHeight { get; set; }
        public bool FontCombo { get; set; }
        public ComboBoxStyle DropDownStyle { get => box.DropDownStyle; set => box.DropDownStyle = value; }
        public event EventHandler SelectedIndexChanged;
        protected override Control CreateView() => box;
        protected override void UpdateView(Control c) { }
    }

    /// <summary>A text box item.</summary>
    public partial class TextBoxItem : BaseItem
    {
        private readonly TextBox box = new TextBox();
        public TextBoxItem() { box.TextChanged += (s, e) => InputTextChanged?.Invoke(this); }
        public TextBox TextBox => box;
        public int TextBoxWidth { get => box.Width; set => box.Width = value; }
        public string ControlText { get => box.Text; set => box.Text = value; }
        public string WatermarkText { get; set; }
        public event TextBoxItemChangeEventHandler InputTextChanged;
        protected override Control CreateView() => box;
        protected override void UpdateView(Control c) { }
    }
    public delegate void TextBoxItemChangeEventHandler(object sender);

    /// <summary>The quick-access toolbar's customize item: nothing to show here.</summary>
    public partial class QatCustomizeItem : BaseItem
    {
        protected override Control CreateView() => new Panel { Size = Size.Empty };
    }

    /// <summary>A command shared by items: its Executed handler runs when one of them is clicked.</summary>
    public partial class Command : Component
    {
        public Command() { }
        public Command(IContainer container) { container?.Add(this); }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public event EventHandler Executed;
        public void Execute() => Execute(this);
        internal void Execute(object source) { if (Enabled) Executed?.Invoke(source, EventArgs.Empty); }
    }

    /// <summary>Shows a list of items in a Windows Forms control.</summary>
    internal static class ItemLayout
    {
        public static void Fill(Control target, SubItemsCollection items)
        {
            target.SuspendLayout();
            while (target.Controls.Count > 0) target.Controls.RemoveAt(target.Controls.Count - 1);
            foreach (BaseItem item in items)
                if (item.Visible) target.Controls.Add(item.View);
            target.ResumeLayout(true);
        }
    }
}
