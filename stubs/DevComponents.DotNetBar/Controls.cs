// Stand-in for DevComponents DotNetBar (not served): its stand-alone controls, each the Windows Forms control it extends
// (button, label, check box, text box, combo box, group and plain panels, line, progress, list view, list box).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class ButtonX : Button
    {
        public ButtonX() { FlatStyle = FlatStyle.Flat; }
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eShape Shape { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool Checked { get; set; }
        public SubItemsCollection SubItems { get; } = new BaseItem().SubItems;
        public SuperTooltipInfo SuperTooltip { get; set; }
        public Image ImageSmall { get; set; }
    }
    public enum eShape { None }

    public partial class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public bool WordWrap { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool SingleLineColor { get; set; }
        public eBorderType BorderType { get; set; }
        public eBorderSide BorderSide { get; set; }
        public new StringAlignment TextAlignment { get; set; }
    }

    /// <summary>A panel with a plain or coloured background.</summary>
    public partial class PanelEx : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public Color DisabledBackColor { get; set; }
    }

    public partial class ListBoxAdv : ListBox
    {
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
    }

    /// <summary>The style of an element: colours, border, corners, text alignment. The stand-in keeps them; the
    /// controls draw plainly.</summary>
    public partial class ElementStyle
    {
        public string Class { get; set; } = "";
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color BorderColor { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType Border { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eCornerType CornerType { get; set; }
        public eCornerType CornerTypeBottomLeft { get; set; }
        public eCornerType CornerTypeBottomRight { get; set; }
        public eCornerType CornerTypeTopLeft { get; set; }
        public eCornerType CornerTypeTopRight { get; set; }
        public int CornerDiameter { get; set; }
        public Color TextColor { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public eStyleTextTrimming TextTrimming { get; set; }
        public bool WordWrap { get; set; }
        public Font Font { get; set; }
        public int MarginBottom { get; set; }
        public int MarginLeft { get; set; }
        public int MarginRight { get; set; }
        public int MarginTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public Image BackgroundImage { get; set; }
        public string Name { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public partial class CheckBoxX : CheckBox
    {
        public eCheckBoxStyle CheckBoxStyle
        {
            get => style;
            set => style = value;
        }
        private eCheckBoxStyle style;
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public object CheckValue { get; set; }
        public object CheckValueChecked { get; set; }
        public object CheckValueUnchecked { get; set; }
        public event CheckBoxXChangeEventHandler CheckedChangedEx;

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && style == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckBoxX x && x.style == eCheckBoxStyle.RadioButton) x.Checked = false;
            base.OnCheckedChanged(e);
            CheckedChangedEx?.Invoke(this, new CheckBoxXChangeEventArgs());
        }
        protected override void OnClick(EventArgs e)
        {
            if (style == eCheckBoxStyle.RadioButton && Checked) { base.OnClick(e); return; }
            base.OnClick(e);
        }
    }
    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);
    public partial class CheckBoxXChangeEventArgs : EventArgs { }

    public partial class TextBoxX : TextBox
    {
        public ElementStyle Border { get; set; } = new ElementStyle();
        public string WatermarkText { get; set; }
        public bool ButtonCustom { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool FocusHighlightEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public partial class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        public string WatermarkText { get; set; }
        public bool DisabledBackColor { get; set; }
        public bool FocusHighlightEnabled { get; set; }
        public bool RenderBorder { get; set; }

        /// <summary>In an owner-draw mode the control draws its items' text itself; a DrawItem handler draws after it.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                e.DrawBackground();
                var color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }

            base.OnDrawItem(e);
        }
    }

    /// <summary>A titled group of controls: a group box.</summary>
    public partial class GroupPanel : GroupBox
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; set; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; set; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; set; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public bool DrawTitleBox { get; set; }
        public bool IsShadowEnabled { get; set; }
        public eTitlePosition TitlePosition { get; set; }
        public bool AutoScroll { get; set; }
    }

    /// <summary>A straight line across the control.</summary>
    public partial class Line : Control
    {
        public Color ForeColorLine { get; set; }
        public int Thickness { get; set; } = 1;
        public bool VerticalLine { get; set; }
        public bool DashStyle { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var pen = new Pen(ForeColor, Thickness))
                if (VerticalLine) e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
                else e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
        }
    }

    /// <summary>A busy indicator: a ring of dots that turns while it is started.</summary>
    public partial class CircularProgress : Control
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        private int step;
        public CircularProgress()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            timer.Tick += (s, e) => { step = (step + 1) % 12; Invalidate(); };
        }
        public eCircularProgressType ProgressBarType { get; set; }
        public Color ProgressColor { get; set; } = Color.SteelBlue;
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public bool IsRunning { get => timer.Enabled; set => timer.Enabled = value; }
        public int AnimationSpeed { get => timer.Interval; set => timer.Interval = Math.Max(1, value); }
        public int Value { get; set; }
        public int Maximum { get; set; } = 100;
        public bool ProgressTextVisible { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public void Start() => IsRunning = true;
        public void Stop() { IsRunning = false; Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRunning) return;
            int r = Math.Min(Width, Height) / 2 - 3;
            for (int i = 0; i < 12; i++)
            {
                double a = i * Math.PI / 6;
                int x = Width / 2 + (int)(r * Math.Cos(a)), y = Height / 2 + (int)(r * Math.Sin(a));
                using (var b = new SolidBrush(i == step ? ProgressColor : Color.LightGray)) e.Graphics.FillEllipse(b, x - 2, y - 2, 5, 5);
            }
        }
        protected override void Dispose(bool disposing) { if (disposing) timer.Dispose(); base.Dispose(disposing); }
    }

    public partial class ListViewEx : ListView
    {
        public ElementStyle Border { get; set; } = new ElementStyle();
        public Color DisabledBackColor { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
