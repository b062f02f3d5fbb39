/*
 * A Label-based toggle button that paints itself as a rounded, gradient-shaded button carrying an
 * image and text. Mouse events and the keyboard edit-mode methods share the m_isMouseDown flag: a
 * press starts only when the button may toggle, leaving the control clears it, and a release flips
 * Checked, which raises CheckedChanged and then CheckedChangeCommitted. OnPaint draws an optional
 * selection fill straight onto the screen graphics, then builds the button, image and text in an
 * off-screen bitmap. The brushes and pen are picked from Checked, the pressed flag, PaintSelection
 * and Highlighted. Every property setter repaints through Invalidate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
public class PushdownButton : Label, IEditableControl, ISelectionPainter, ICheckableControl
{
// Methods
public PushdownButton()
{
// Turns on transparent back colour support, double buffering and selectability; Selectable
// together with TabStop lets this Label-derived control take focus and be reached with the Tab
// key.
this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
this.SetStyle(ControlStyles.DoubleBuffer, true);
this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
this.SetStyle(ControlStyles.Selectable, true);
this.InitializeComponent();
this.m_navigableControl = new NavigableControl(this, this, this, null, null);
this.TabStop = true;
}

protected override void Dispose(bool disposing)
{
if ((disposing && (this.components != null)))
{
this.components.Dispose();
}
base.Dispose(disposing);
}

private void InitializeComponent()
{
this.components = new Container();
base.TextAlign = ContentAlignment.MiddleCenter;
base.ImageAlign = ContentAlignment.MiddleCenter;
}

protected override void OnMouseDown(MouseEventArgs e)
{
// A press begins only for the left button on an enabled control that may toggle: when the button
// is checked and UncheckOnClick is false, the press is ignored, so the mouse cannot uncheck it.
if (((e.Button == MouseButtons.Left) && base.Enabled) && (this.UncheckOnClick || !this.Checked))
{
this.m_isMouseDown = true;
base.Invalidate();
}
base.OnMouseDown(e);
}

protected override void OnMouseLeave(EventArgs e)
{
// Clears the pressed state when the pointer leaves, so OnMouseUp no longer sees m_isMouseDown and
// does not toggle.
if (this.m_isMouseDown)
{
this.m_isMouseDown = false;
base.Invalidate();
}
base.OnMouseLeave(e);
}

protected override void OnMouseUp(MouseEventArgs e)
{
// Only a release that follows an accepted press can toggle; the toggle condition is tested again
// because Checked or UncheckOnClick may have changed while the button was held.
if (((e.Button == MouseButtons.Left) && this.m_isMouseDown))
{
this.m_isMouseDown = false;
if (this.UncheckOnClick || !this.Checked)
{
// The Checked setter raises CheckedChanged first and CheckedChangeCommitted follows, so commit
// handlers already see the new value; setting Checked in code raises only CheckedChanged, which
// lets handlers tell the two cases apart.
this.Checked = !this.Checked;
this.OnCheckedChangeCommitted(EventArgs.Empty);
// The observer is asked to enter edit mode only when this control does not hold the focus.
if (((this.m_editionObserver != null) && !base.Focused))
{
this.m_editionObserver.NotifyEnterEditMode(this);
}
}
base.Invalidate();
}
base.OnMouseUp(e);
}

protected override void OnPaint(PaintEventArgs e)
{
if (!base.Visible)
{
return;
}
// Button, image and text are composed in a new bitmap, which starts fully transparent, and copied
// in one DrawImage call. The selection fill drawn on e.Graphics beforehand shows through wherever
// the bitmap stays empty, such as the 2-pixel band around the button path.
using (Bitmap bitmap = new Bitmap(base.Width, base.Height))
{
using (Graphics graphics = Graphics.FromImage(bitmap))
{
// The selection fill covers the whole client rectangle and is painted only when PaintSelection is
// set and the control is enabled.
if ((this.m_paintSelection && base.Enabled))
{
using (Brush brush = new SolidBrush(RalsanexColors.FocusBackColor))
{
using (Pen pen = new Pen(RalsanexColors.FocusBackColor))
{
Rectangle rect = new Rectangle((this.ClientRectangle.X + 0), this.ClientRectangle.Y, (this.ClientRectangle.Width + 0), (this.ClientRectangle.Height + 0));
using (GraphicsPath roundRectangle = GraphicsHelper2D.GetRoundRectangle(rect, 12, Corners.All))
{
e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
e.Graphics.FillPath(brush, roundRectangle);
e.Graphics.DrawPath(pen, roundRectangle);
}
}
}
}
// Order matters: the button fill goes under the image, and the text is drawn last so it stays on
// top of both.
this.DrawButton(graphics);
this.DrawImage(graphics);
this.DrawText(graphics);
e.Graphics.DrawImage(bitmap, 0, 0);
}
}
}

/// <summary>
/// When edition mode is entered, the control can perform a special behavior on it.
/// </summary>
/// <returns>If the editable control processed the enter edit mode message, indicate this to the observer by returning True. 
/// If no further processing is required for the entering edit mode, the editable control may just return False.</returns>
public bool EnterEditModeOnKeyDown()
{
// Keyboard counterpart of OnMouseDown. When the button may toggle, it starts a press and returns
// true so the observer treats the key as handled; otherwise it raises EndEditMode and returns
// false.
if ((this.UncheckOnClick || !this.Checked))
{
this.m_isMouseDown = true;
base.Invalidate();
return true;
}
if ((this.EndEditMode != null))
{
this.EndEditMode(this, EventArgs.Empty);
}
return false;
}

/// <summary>
/// When edition mode is entered on key down, the control can perform a special behavior when key is up.
/// This is the corresponding event for the LinkLabel control but processed when key is up.
/// </summary>
/// <returns>If the editable control processed the leave edit mode message, indicate this to the observer by returning True. 
/// If no further processing is required for the leaving edit mode, the editable control may just return False.</returns>
public bool EnterEditModeOnKeyUp()
{
// Completes a press started by EnterEditModeOnKeyDown in the same way as OnMouseUp, but without
// notifying the edition observer; it returns false in every case.
if (this.m_isMouseDown)
{
if ((this.UncheckOnClick || !this.Checked))
{
this.Checked = !this.Checked;
this.OnCheckedChangeCommitted(EventArgs.Empty);
}
base.Invalidate();
this.m_isMouseDown = false;
}
return false;
}

private Brush GetButtonBrush()
{
Rectangle rect = new Rectangle(0, 0, base.Width, base.Height);
// Three gradient overlays, each drawn over the solid fill from GetButtonMainColorBrush: the
// checked and pressed overlays run from dark at the top to light at the bottom, and the normal
// overlay runs the other way.
if (this.m_checked)
{
// With PaintSelection set, the checked colour is lightened (argument 10), while the branches below
// darken the unchecked colour with the same argument.
Color checkedColor = (this.m_paintSelection ? GraphicsHelper2D.LightenColor(this.m_checkedBackColor, 10) : this.m_checkedBackColor);
// Black at alpha 0x3f (63 of 255) and white at alpha 0x7f (127 of 255). The inner stops at 0.2 and
// 0.8 have alpha 0, so the middle 60% leaves the fill colour unchanged and only the top and bottom
// fifths are shaded.
Color black = Color.FromArgb(0x3f, Color.Black);
Color white = Color.FromArgb(0x7f, Color.White);
ColorBlend blend = new ColorBlend(4);
blend.Colors[0] = black;
blend.Colors[1] = Color.FromArgb(0, checkedColor);
blend.Colors[2] = Color.FromArgb(0, checkedColor);
blend.Colors[3] = white;
blend.Positions[0] = 0f;
blend.Positions[1] = 0.2f;
blend.Positions[2] = 0.8f;
blend.Positions[3] = 1f;
return new LinearGradientBrush(rect, black, white, LinearGradientMode.Vertical) { InterpolationColors = blend };
}
// A pressed but unchecked button uses the same blend shape as the checked state, but with
// ButtonBackColor, so the press looks sunken before Checked actually changes.
if (this.m_isMouseDown)
{
Color pressedColor = (this.m_paintSelection ? GraphicsHelper2D.DarkenColor(this.ButtonBackColor, 10) : this.ButtonBackColor);
Color pressedDark = Color.FromArgb(0x3f, Color.Black);
Color pressedLight = Color.FromArgb(0x7f, Color.White);
ColorBlend pressedBlend = new ColorBlend(4);
pressedBlend.Colors[0] = pressedDark;
pressedBlend.Colors[1] = Color.FromArgb(0, pressedColor);
pressedBlend.Colors[2] = Color.FromArgb(0, pressedColor);
pressedBlend.Colors[3] = pressedLight;
pressedBlend.Positions[0] = 0f;
pressedBlend.Positions[1] = 0.2f;
pressedBlend.Positions[2] = 0.8f;
pressedBlend.Positions[3] = 1f;
return new LinearGradientBrush(rect, pressedDark, pressedLight, LinearGradientMode.Vertical) { InterpolationColors = pressedBlend };
}
Color normalColor = (this.m_paintSelection ? GraphicsHelper2D.DarkenColor(this.ButtonBackColor, 10) : this.ButtonBackColor);
Color normalLight = Color.FromArgb(0x7f, Color.White);
Color normalDark = Color.FromArgb(0x3f, Color.Black);
// Three stops: light at the top, transparent at the midpoint and dark at the bottom.
ColorBlend normalBlend = new ColorBlend(3);
normalBlend.Colors[0] = normalLight;
normalBlend.Colors[1] = Color.FromArgb(0, normalColor);
normalBlend.Colors[2] = normalDark;
normalBlend.Positions[0] = 0f;
normalBlend.Positions[1] = 0.5f;
normalBlend.Positions[2] = 1f;
return new LinearGradientBrush(rect, normalLight, normalDark, LinearGradientMode.Vertical) { InterpolationColors = normalBlend };
}

private Brush GetButtonMainColorBrush()
{
// Uses the same colour choice as the gradient branches, but a pressed unchecked button keeps plain
// ButtonBackColor here because only m_checked is tested.
return new SolidBrush(this.m_checked ? (this.m_paintSelection ? GraphicsHelper2D.LightenColor(this.m_checkedBackColor, 10) : this.m_checkedBackColor) : (this.m_paintSelection ? GraphicsHelper2D.DarkenColor(this.ButtonBackColor, 10) : this.ButtonBackColor));
}

private Pen GetButtonBorderPen()
{
ButtonBorderStyle borderStyle;
Color color;
// Highlighted overrides both border settings with a fixed colour and the SolidDouble style;
// otherwise the checked or unchecked style and colour apply.
if (this.m_highlighted)
{
    borderStyle = ButtonBorderStyle.SolidDouble;

    color = Color.FromArgb(0x48, 0x99, 0x21);
}
else if (this.m_checked)
{
    borderStyle = this.m_checkedBorderStyle;

    color = this.m_checkedBorderColor;
}
else
{
    borderStyle = this.m_buttonBorderStyle;

    color = this.m_buttonBorderColor;
}
// The style sets the pen width: Solid gives 1.5, SolidDouble gives 2.5, and any other value gives
// the default 1-pixel pen.
switch (borderStyle)
{
    case ButtonBorderStyle.Solid:
        return new Pen(color, 1.5f);

    case ButtonBorderStyle.SolidDouble:
        return new Pen(color, 2.5f);

    default:
        return new Pen(color);
}
} 

private void DrawButton(Graphics g)
{
GraphicsHelper2D helper = new GraphicsHelper2D(g);
using (Brush brush = this.GetButtonBrush())
{
using (Brush mainBrush = this.GetButtonMainColorBrush())
{
using (Pen pen = this.GetButtonBorderPen())
{
// Inset by 2 pixels on each side: a 100x30 control gives a 96x26 rectangle at (2,2), leaving room
// for the selection fill beneath to show around it.
Rectangle rect = new Rectangle(2, 2, (this.ClientRectangle.Width - 4), (this.ClientRectangle.Height - 4));
using (GraphicsPath roundRectangle = GraphicsHelper2D.GetRoundRectangle(rect, 12, Corners.All))
{
g.SmoothingMode = SmoothingMode.AntiAlias;
g.FillPath(mainBrush, roundRectangle);
g.FillPath(brush, roundRectangle);
g.DrawPath(pen, roundRectangle);
}
}
}
}
}

private void DrawImage(Graphics g)
{
if ((this.Image != null))
{
float x;
float y;
Point location;
// TopLeft has no case of its own and falls to the default origin (0,0), which is its own position.
switch (this.ImageAlign)
{
    case ContentAlignment.TopCenter:
        x = ((this.Width / 2) - (this.Image.Width / 2));
        y = 0f;
        break;

    case ContentAlignment.TopRight:
        x = ((float)(this.Width - this.Image.Width));
        y = 0f;
        break;

    case ContentAlignment.MiddleLeft:
        x = 0f;
        y = ((this.Height / 2) - (this.Image.Height / 2));
        break;

    case ContentAlignment.MiddleCenter:
        // Integer halves: a width of 100 and a 31-pixel image give 50 - 15 = 35.
        x = ((this.Width / 2) - (this.Image.Width / 2));
        y = ((this.Height / 2) - (this.Image.Height / 2));
        break;

    case ContentAlignment.MiddleRight:
        x = ((float)(this.Width - this.Image.Width));
        y = ((this.Height / 2) - (this.Image.Height / 2));
        break;

    case ContentAlignment.BottomLeft:
        x = 0f;
        y = ((float)(this.Height - this.Image.Height));
        break;

    case ContentAlignment.BottomCenter:
        x = ((this.Width / 2) - (this.Image.Width / 2));
        y = ((float)(this.Height - this.Image.Height));
        break;

    case ContentAlignment.BottomRight:
        x = ((float)(this.Width - this.Image.Width));
        y = ((float)(this.Height - this.Image.Height));
        break;

    default:
        x = 0f;
        y = 0f;
        break;
}
// ImageMargins shift the image by Left minus Right and by Top minus Bottom, and a checked button
// moves it one more pixel down. With x = 35, Left 4 and Right 0, the image is drawn at x = 39.
if (this.m_checked)
{
    location = new Point((((int)x) + (this.ImageMargins.Left - this.ImageMargins.Right)), ((((int)y) + (this.ImageMargins.Top - this.ImageMargins.Bottom)) + 1));
}
else
{
    location = new Point((((int)x) + (this.ImageMargins.Left - this.ImageMargins.Right)), (((int)y) + (this.ImageMargins.Top - this.ImageMargins.Bottom)));
}
if (base.Enabled)
{
    g.DrawImage(this.Image, new Rectangle(location.X, location.Y, this.Image.Width, this.Image.Height));
}
else
{
    // A disabled button draws the disabled rendering of the image at the same location.
    ControlPaint.DrawImageDisabled(g, this.Image, location.X, location.Y, Color.FromArgb(50, SystemColors.ControlLightLight));
}
}
}

private void DrawText(Graphics g)
{
g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
StringFormat format = new StringFormat();
ContentAlignment textAlign = this.TextAlign;
// Maps the nine ContentAlignment values to horizontal (Alignment) and vertical (LineAlignment)
// StringFormat settings; TopLeft takes the default Near/Near.
switch (textAlign)
{
    case ContentAlignment.MiddleLeft:
        format.Alignment = StringAlignment.Near;

        format.LineAlignment = StringAlignment.Center;
        break;

    case ContentAlignment.MiddleCenter:
        format.Alignment = StringAlignment.Center;

        format.LineAlignment = StringAlignment.Center;
        break;

    case ContentAlignment.TopCenter:
        format.Alignment = StringAlignment.Center;

        format.LineAlignment = StringAlignment.Near;
        break;

    case ContentAlignment.TopRight:
        format.Alignment = StringAlignment.Far;

        format.LineAlignment = StringAlignment.Near;
        break;

    case ContentAlignment.BottomCenter:
        format.Alignment = StringAlignment.Center;

        format.LineAlignment = StringAlignment.Far;
        break;

    case ContentAlignment.BottomLeft:
        format.Alignment = StringAlignment.Near;

        format.LineAlignment = StringAlignment.Far;
        break;

    case ContentAlignment.BottomRight:
        format.Alignment = StringAlignment.Far;

        format.LineAlignment = StringAlignment.Far;
        break;

    case ContentAlignment.MiddleRight:
        format.Alignment = StringAlignment.Far;

        format.LineAlignment = StringAlignment.Center;
        break;

    default:
        format.Alignment = StringAlignment.Near;

        format.LineAlignment = StringAlignment.Near;
        break;
}
// The width and height are reduced by both margins of their axis; the Left and Top margins also
// shift the origin.
RectangleF displayArea = new RectangleF((this.ClientRectangle.X + this.m_textMargins.Left), (this.ClientRectangle.Y + this.m_textMargins.Top), (this.ClientRectangle.Width - this.m_textMargins.Left - this.m_textMargins.Right), (this.ClientRectangle.Height - this.m_textMargins.Top - this.m_textMargins.Bottom));
// Text is drawn with ForeColor when enabled and with the disabled look otherwise. The brush and
// the format are disposed by hand because neither is in a using block.
if (base.Enabled)
{
Brush foreground = new SolidBrush(this.ForeColor);
g.DrawString(this.Text, this.Font, foreground, displayArea, format);
foreground.Dispose();
}
else
{
ControlPaint.DrawStringDisabled(g, this.Text, this.Font, SystemColors.ControlLightLight, displayArea, format);
}
format.Dispose();
}

/// <summary>
/// CheckedChanged fires from the Checked setter on every actual change, whether Checked is set in
/// code or by a click.
/// </summary>
protected void OnCheckedChanged(EventArgs args)
{
if ((this.CheckedChanged != null))
{
this.CheckedChanged(this, args);
}
}

/// <summary>
/// CheckedChangeCommitted fires only after a toggle by a mouse release or a key release, never when
/// Checked is set directly.
/// </summary>
protected void OnCheckedChangeCommitted(EventArgs args)
{
if ((this.CheckedChangeCommitted != null))
{
this.CheckedChangeCommitted(this, args);
}
}

/// <summary>
/// Called by the edit navigation controller to set the edition observer.
/// Control shouldn't notify their container directly, or it would limit the container to an observer.
/// </summary>
/// <param name="editionObserver">The container observing the editable control.</param>
public void SetEditionObserver(IEditionObserver editionObserver)
{
// OnMouseUp uses the stored reference; while it is null, clicks notify no observer.
this.m_editionObserver = editionObserver;
}

public void CancelEdition()
{
}

// Events
public event EventHandler CheckedChanged;

public event EventHandler CheckedChangeCommitted;

// Properties
[Category("Appearance"), DefaultValue(typeof(System.Drawing.Printing.Margins), "0, 0, 0, 0"), Description("Gets/Sets the margins to apply to the image on the button.")]
public System.Drawing.Printing.Margins ImageMargins
{
get
{
return this.m_imageMargins;
}
set
{
this.m_imageMargins = value;
base.Invalidate();
}
}

[Category("Appearance"), DefaultValue(typeof(System.Drawing.Printing.Margins), "0, 0, 0, 0"), Description("Gets/Sets the margins to apply to the text on the button.")]
public System.Drawing.Printing.Margins TextMargins
{
get
{
return this.m_textMargins;
}
set
{
this.m_textMargins = value;
base.Invalidate();
}
}

[Category("Behavior"), DefaultValue(false), Description("Gets or sets the a value indicated if the button is pushed (checked) or not pushed (not checked).")]
public bool Checked
{
get
{
return this.m_checked;
}
set
{
// Assigning the current value raises no event and causes no repaint.
if ((this.m_checked != value))
{
this.m_checked = value;
this.OnCheckedChanged(EventArgs.Empty);
base.Invalidate();
}
}
}

[Category("Appearance"), DefaultValue(typeof(Color), "139, 179, 218"), Description("Gets or sets the color of the button when its checked.")]
public Color CheckedBackColor
{
get
{
return this.m_checkedBackColor;
}
set
{
if ((this.m_checkedBackColor != value))
{
this.m_checkedBackColor = value;
base.Invalidate();
}
}
}

[Category("Appearance"), DefaultValue(typeof(Color), "16, 55, 124"), Description("Gets or sets the color of the button border color when its checked.")]
public Color CheckedBorderColor
{
get
{
return this.m_checkedBorderColor;
}
set
{
if ((this.m_checkedBorderColor != value))
{
this.m_checkedBorderColor = value;
base.Invalidate();
}
}
}

[Category("Appearance"), DefaultValue(typeof(ButtonBorderStyle), "Normal"), Description("Gets or sets a value indicating the width of the button border when its checked.")]
public ButtonBorderStyle CheckedBorderStyle
{
get
{
return this.m_checkedBorderStyle;
}
set
{
if ((this.m_checkedBorderStyle != value))
{
this.m_checkedBorderStyle = value;
base.Invalidate();
}
}
}

[Category("Appearance"), DefaultValue(typeof(Color), "219, 219, 219"), Description("Gets or sets the color of the button back color when its not checked.")]
public Color ButtonBackColor
{
get
{
return this.m_buttonBackColor;
}
set
{
if ((this.m_buttonBackColor != value))
{
this.m_buttonBackColor = value;
base.Invalidate();
}
}
}

[Category("Appearance"), DefaultValue(typeof(Color), "139, 179, 218"), Description("Gets or sets the color of the button color color when its not checked.")]
public Color ButtonBorderColor
{
get
{
return this.m_buttonBorderColor;
}
set
{
if ((this.m_buttonBorderColor != value))
{
this.m_buttonBorderColor = value;
base.Invalidate();
}
}
}

[Category("Appearance"), DefaultValue(typeof(ButtonBorderStyle), "Normal"), Description("Gets or sets a value indicating the style of the button border when its not checked.")]
public ButtonBorderStyle ButtonBorderStyle
{
get
{
return this.m_buttonBorderStyle;
}
set
{
if ((this.m_buttonBorderStyle != value))
{
this.m_buttonBorderStyle = value;
base.Invalidate();
}
}
}

[Category("Appearance"), DefaultValue(false), Description("Gets or sets a value indicating the highlighted state of the button border.")]
public bool Highlighted
{
get
{
return this.m_highlighted;
}
set
{
if ((this.m_highlighted != value))
{
this.m_highlighted = value;
base.Invalidate();
}
}
}

[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public bool PaintSelection
{
get
{
return this.m_paintSelection;
}
set
{
if ((this.m_paintSelection != value))
{
this.m_paintSelection = value;
base.Invalidate();
}
}
}

/// <summary>
/// When true, a checked button accepts a press and a click unchecks it; when false, clicks can only
/// check it.
/// </summary>
[DefaultValue(false)]
public bool UncheckOnClick
{
get
{
return this.m_uncheckOnClick;
}
set
{
if ((this.m_uncheckOnClick != value))
{
this.m_uncheckOnClick = value;
base.Invalidate();
}
}
}

/// <summary>
/// Called when the edition mode is ended.
/// </summary>
public event EventHandler EndEditMode;

// Fields
private IContainer components;
private System.Drawing.Printing.Margins m_imageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);

private System.Drawing.Printing.Margins m_textMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);

/// <summary>
/// The paint helpers read this field directly instead of going through the Checked property.
/// </summary>
private bool m_checked;

private Color m_checkedBackColor = RalsanexColors.CompactDarkSelectedBackColor;

private Ralsanex.Kernos.Windows.Controls.NavigableControl m_navigableControl;

/// <summary>
/// Set through PaintSelection; it adds the selection fill and changes the button colours with
/// argument 10 in the brush helpers.
/// </summary>
private bool m_paintSelection;

private Color m_buttonBackColor = RalsanexColors.PanelStripBackColor;

private ButtonBorderStyle m_checkedBorderStyle;

private Color m_checkedBorderColor = RalsanexColors.BorderColor;

private ButtonBorderStyle m_buttonBorderStyle;

private Color m_buttonBorderColor = RalsanexColors.BorderColor;

private bool m_highlighted;

private bool m_uncheckOnClick;

// State keeping
private bool m_isMouseDown;

/// <summary>
/// Receives NotifyEnterEditMode after a mouse toggle when the control is not focused; it is set
/// through SetEditionObserver.
/// </summary>
private IEditionObserver m_editionObserver;
}
}
