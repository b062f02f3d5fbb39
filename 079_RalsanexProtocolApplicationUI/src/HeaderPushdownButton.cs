/*
 * Implements a two-state pushdown button drawn as a rounded rectangle with layered gradients, with
 * an optional rounded header band across its top. Mouse handlers and an application-wide message
 * filter drive the same press-and-release sequence through the shared m_isMouseDown flag. A press
 * marks the button pressed and repaints it. A release flips Checked, raises CheckedChanged and
 * then CheckedChangeCommitted, and may notify the edition observer. Once checked, the button
 * toggles back only when UncheckOnClick is set. Each appearance setter invalidates, and OnPaint
 * composes the image off-screen from the checked, pressed, highlighted and selection flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Represents a button that can be in two states: Checked, and Unchecked.
    /// </summary>
    [Designer(typeof(ParentControlDesigner))]
    public class HeaderPushdownButton : UserControl, IEditableControl, ISelectionPainter, ICheckableControl, IMessageFilter
    {
        #region Static Methods

        #endregion

        #region Public Constructors

        /// <summary>
        /// Enables transparent backgrounds, double buffering and focusability, builds the
        /// navigation helper, and registers this instance as a message filter so PreFilterMessage
        /// sees every message of the application's loop.
        /// </summary>
        public HeaderPushdownButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, true);

            InitializeComponent();

            // The same instance is passed for all three parameters.
            m_navigableControl = new NavigableControl(this, this, this);

            TabStop = true;
            // From here on, the application keeps a reference to this control as a filter until
            // RemoveMessageFilter runs in Dispose.
            System.Windows.Forms.Application.AddMessageFilter(this);
        }

        private IContainer components;

        private NavigableControl m_navigableControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                // The filter is removed only inside this branch, so removal happens only when
                // disposing is true and components is non-null.
                System.Windows.Forms.Application.RemoveMessageFilter(this);
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when the <see cref="Checked"/> property changes.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Occurs when the <see cref="Checked"/> property has been committed to its final state, after user interaction.
        /// </summary>
        public event EventHandler CheckedChangeCommitted;

        /// <summary>
        /// Gets/Sets the margins to apply to the image on the button.
        /// </summary>
        [Description("Gets/Sets the margins to apply to the image on the button.")]
        [DefaultValue(typeof(System.Drawing.Printing.Margins), "0, 0, 0, 0")]
        [Category("Appearance")]
        public Margins ImageMargins
        {
            // Only assigning a new Margins object repaints; changing fields on the returned object
            // does not call Invalidate.
            get { return m_imageMargins; }
            set
            {
                m_imageMargins = value;
                Invalidate();
            }
        }

        private Margins m_imageMargins = new Margins(0, 0, 0, 0);

        /// <summary>
        /// Gets/Sets the margins to apply to the text on the button.
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Printing.Margins), "0, 0, 0, 0")]
        [Description("Gets/Sets the margins to apply to the text on the button.")]
        [Category("Appearance")]
        public Margins TextMargins
        {
            get { return m_textMargins; }
            set
            {
                m_textMargins = value;
                Invalidate();
            }
        }

        private Margins m_textMargins = new Margins(0, 0, 0, 0);

        /// <summary>
        /// Gets or sets the a value indicated if the button is pushed (checked) or not pushed (not checked).
        /// </summary>
        [Description("Gets or sets the a value indicated if the button is pushed (checked) or not pushed (not checked).")]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                // Assigning the current value raises nothing. A real change raises CheckedChanged
                // before repainting, but never CheckedChangeCommitted, which is raised only by the
                // release paths in OnMouseUp and EnterEditModeOnKeyUp.
                if (m_checked != value)
                {
                    m_checked = value;
                    OnCheckedChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the button when its checked.
        /// </summary>
        [Description("Gets or sets the color of the button when its checked.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "139, 179, 218")]

        public Color CheckedBackColor
        {
            get
            {
                return m_checkedBackColor;
            }
            set
            {
                if (m_checkedBackColor != value)
                {
                    m_checkedBackColor = value;
                    Invalidate();
                }
            }

        }

        private Color m_checkedBackColor = RalsanexColors.CompactDarkSelectedBackColor;

        /// <summary>
        /// Gets or sets the color of the button border color when its checked.
        /// </summary>
        [Description("Gets or sets the color of the button border color when its checked.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "16, 55, 124")]
        public Color CheckedBorderColor
        {
            get
            {
                return m_checkedBorderColor;
            }
            set
            {
                if (m_checkedBorderColor != value)
                {
                    m_checkedBorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the width of the button border when its checked.
        /// </summary>
        [Description("Gets or sets a value indicating the width of the button border when its checked.")]
        [Category("Appearance")]
        [DefaultValue(typeof(ButtonBorderStyle), "Normal")]
        public ButtonBorderStyle CheckedBorderStyle
        {
            get
            {
                return m_checkedBorderStyle;
            }
            set
            {
                if (m_checkedBorderStyle != value)
                {
                    m_checkedBorderStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the button back color when its not checked.
        /// </summary>
        [Description("Gets or sets the color of the button back color when its not checked.")]
        [DefaultValue(typeof(Color), "219, 219, 219")]
        [Category("Appearance")]
        public Color ButtonBackColor
        {
            get
            {
                return m_buttonBackColor;
            }
            set
            {
                if (m_buttonBackColor != value)
                {
                    m_buttonBackColor = value;
                    Invalidate();
                }
            }
        }

        private Color m_buttonBackColor = RalsanexColors.PanelStripBackColor;

        /// <summary>
        /// Gets or sets the color of the button color color when its not checked.
        /// </summary>
        [Description("Gets or sets the color of the button color color when its not checked.")]
        [DefaultValue(typeof(Color), "139, 179, 218")]
        [Category("Appearance")]
        public Color ButtonBorderColor
        {
            get
            {
                return m_buttonBorderColor;
            }
            set
            {
                if (m_buttonBorderColor != value)
                {
                    m_buttonBorderColor = value;
                    Invalidate();
                }
            }
        }

        private Color m_buttonBorderColor = RalsanexColors.BorderColor;
        /// <summary>
        /// Both border colours start from the same shared colour, so a checked and an unchecked
        /// button look the same at the border until one of them is set.
        /// </summary>
        private Color m_checkedBorderColor = RalsanexColors.BorderColor;

        /// <summary>
        /// Gets or sets a value indicating the style of the button border when its not checked.
        /// </summary>
        [Description("Gets or sets a value indicating the style of the button border when its not checked.")]
        [DefaultValue(typeof(ButtonBorderStyle), "Normal")]
        [Category("Appearance")]
        public ButtonBorderStyle ButtonBorderStyle
        {
            get
            {
                return m_buttonBorderStyle;
            }
            set
            {
                if (m_buttonBorderStyle != value)
                {
                    m_buttonBorderStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the highlighted state of the button border.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets a value indicating the highlighted state of the button border.")]
        [DefaultValue(false)]
        public bool Highlighted
        {
            get
            {
                return m_highlighted;
            }
            set
            {
                if (m_highlighted != value)
                {
                    m_highlighted = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Public Methods

        #endregion

        #region Control protected methods

        /// <summary>
        /// Only a left press on an enabled control counts. A checked button without UncheckOnClick
        /// ignores the press entirely, so it never shows the pressed gradient and its release is
        /// ignored too, because m_isMouseDown stays false.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Enabled)
            {
                if (UncheckOnClick || !Checked)
                {
                    m_isMouseDown = true;
                    Invalidate();
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The toggle happens only if the press was recorded, either by OnMouseDown or by
            // EnterEditModeOnKeyDown through the message filter.
            if (e.Button == MouseButtons.Left && m_isMouseDown)
            {
                m_isMouseDown = false;
                if (UncheckOnClick || !Checked)
                {
                    // Example: the button is unchecked and UncheckOnClick is false. A press sets
                    // m_isMouseDown, and the release sets Checked to true and raises
                    // CheckedChanged, then CheckedChangeCommitted. The next press on the
                    // now-checked button is ignored.
                    Checked = !Checked;
                    OnCheckedChangeCommitted(EventArgs.Empty);
                    // The observer is told about edit mode only when the click did not leave this
                    // control focused.
                    if (m_editionObserver != null && !this.Focused)
                    {
                        m_editionObserver.NotifyEnterEditMode(this);
                    }
                }

                Invalidate();
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Leaving while pressed cancels the press, so a later release does not toggle through
        /// OnMouseUp.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (m_isMouseDown)
            {
                m_isMouseDown = false;
                Invalidate();
            }

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Hidden controls are skipped. The button body and header are drawn into a bitmap the size
        /// of the control and copied with one DrawImage. The selection shape is painted straight
        /// onto e.Graphics first, so it shows through the transparent 2-pixel margin that
        /// DrawButton leaves around the body.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            // Bitmap requires positive dimensions, so a control with zero width or height makes
            // this constructor throw.
            using (Bitmap buffer = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(buffer))
                {

                    // The selection shape is a rounded rectangle with radius 12 covering the whole
                    // client area, painted only while PaintSelection is on and the control is
                    // enabled.
                    if (m_paintSelection && Enabled)
                    {
                        using (Brush selectionBrush = new SolidBrush(RalsanexColors.FocusBackColor))
                        {
                            using (Pen selectionRectPen = new Pen(RalsanexColors.FocusBackColor))
                            {
                                GraphicsPath scrollBarBorderPath = GraphicsHelper2D.GetRoundRectangle(new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height), 12, Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight);

                                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                                e.Graphics.FillPath(selectionBrush, scrollBarBorderPath);
                                e.Graphics.DrawPath(selectionRectPen, scrollBarBorderPath);
                                scrollBarBorderPath.Dispose();
                            }
                        }
                    }

                    // Order matters: the header is drawn after the body so that it covers the top
                    // of the body.
                    DrawButton(g);
                    DrawButtonHeader(g);

                    e.Graphics.DrawImage(buffer, 0, 0);
                }
            }
        }

        #endregion

        #region Public raise overridable methods

        /// <summary>
        /// Handlers run synchronously on the calling thread. For a user toggle, they run before
        /// CheckedChangeCommitted is raised.
        /// </summary>
        protected void OnCheckedChanged(EventArgs args)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, args);
            }
        }

        protected void OnCheckedChangeCommitted(EventArgs args)
        {
            if (CheckedChangeCommitted != null)
            {
                CheckedChangeCommitted(this, args);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds a rounded rectangle with radius 12, inset 2 pixels on every side; for a 100x40
        /// control that is (2, 2, 96, 36). The rectangle is filled with the solid state colour,
        /// then with the gradient overlay whose transparent middle lets that colour show through,
        /// and finally outlined with the state border pen.
        /// </summary>
        private void DrawButton(Graphics g)
        {
            GraphicsHelper2D helper2d = new GraphicsHelper2D(g);

            using (Brush mainBrush = GetButtonBrush())
            {
                using (Brush mainBrush2 = GetButtonMainColorBrush())
                {
                    using (Pen borderPen = GetButtonBorderPen())
                    {
                        Rectangle rectRoundedRectangle = new Rectangle(2, 2, ClientRectangle.Width - 4, ClientRectangle.Height - 4);
                        GraphicsPath roundRectPath = GraphicsHelper2D.GetRoundRectangle(rectRoundedRectangle, 12, Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight);

                        g.SmoothingMode = SmoothingMode.AntiAlias;

                        g.FillPath(mainBrush2, roundRectPath);
                        g.FillPath(mainBrush, roundRectPath);
                        g.DrawPath(borderPen, roundRectPath);
                        roundRectPath.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Draws only when DrawHeader is set. The band has the same 2-pixel inset and width as the
        /// body and a height of HeaderHeight, with only its top corners rounded; for a 100-wide
        /// control with the default height it is (2, 2, 96, 26). Its gradient brush spans the full
        /// control height, so only the upper part of the blend shows in the band.
        /// </summary>
        private void DrawButtonHeader(Graphics g)
        {
            if (!m_drawHeader)
            {
                return;
            }

            GraphicsHelper2D helper2d = new GraphicsHelper2D(g);

            using (Brush mainBrush = GetHeaderButtonBrush())
            {
                using (Brush mainBrush2 = GetButtonHeaderMainColorBrush())
                {
                    using (Pen borderPen = GetButtonBorderPen())
                    {
                        Rectangle rectRoundedRectangle = new Rectangle(2, 2, ClientRectangle.Width - 4, HeaderHeight);
                        GraphicsPath roundRectPath = GraphicsHelper2D.GetRoundRectangle(rectRoundedRectangle, 12, Corners.TopLeft | Corners.TopRight);

                        g.SmoothingMode = SmoothingMode.AntiAlias;

                        g.FillPath(mainBrush2, roundRectPath);
                        g.FillPath(mainBrush, roundRectPath);
                        g.DrawPath(borderPen, roundRectPath);
                        roundRectPath.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Picks the solid body colour. A checked button uses CheckedBackColor, lightened by 10
        /// while selection painting is on. An unchecked button uses ButtonBackColor, darkened by 10
        /// while selection painting is on. The caller owns and disposes the brush.
        /// </summary>
        private Brush GetButtonMainColorBrush()
        {
            if (m_checked)
            {
                return new SolidBrush(m_paintSelection ? GraphicsHelper2D.LightenColor(m_checkedBackColor, 10) : m_checkedBackColor);
            }

            return new SolidBrush(m_paintSelection ? GraphicsHelper2D.DarkenColor(ButtonBackColor, 10) : ButtonBackColor);
        }

        /// <summary>
        /// Uses CheckedHeaderColor or HeaderColor according to the checked state. While selection
        /// painting is on, the colour is darkened by 10 in both states, whereas the body lightens
        /// its checked colour.
        /// </summary>
        private Brush GetButtonHeaderMainColorBrush()
        {
            return new SolidBrush(m_paintSelection ? GraphicsHelper2D.DarkenColor(m_checked ? CheckedHeaderColor : HeaderColor, 10) :
                                                                                          m_checked ? CheckedHeaderColor : HeaderColor);
        }

        /// <summary>
        /// Highlighted overrides the checked state and forces the double style with a fixed colour.
        /// Otherwise the style and colour come from the checked or the unchecked set. Solid gives a
        /// 1.5-pixel pen, SolidDouble 2.5 pixels, and any other style the default 1-pixel Pen.
        /// Example: checked, not highlighted, with CheckedBorderStyle Solid gives a 1.5-pixel pen
        /// in CheckedBorderColor.
        /// </summary>
        private Pen GetButtonBorderPen()
        {
            ButtonBorderStyle border = m_highlighted ? ButtonBorderStyle.SolidDouble : m_checked ? m_checkedBorderStyle : m_buttonBorderStyle;
            Color borderColor = m_highlighted ? Color.FromArgb(72, 153, 33) : m_checked ? m_checkedBorderColor : m_buttonBorderColor;

            switch (border)
            {
                case ButtonBorderStyle.Solid:
                    return new Pen(borderColor, 1.5f);
                case ButtonBorderStyle.SolidDouble:
                    return new Pen(borderColor, 2.5f);
                default:
                    return new Pen(borderColor);
            }
        }

        /// <summary>
        /// Returns a vertical gradient over the whole control, laid over the solid colour. Checked
        /// and pressed buttons go from black at alpha 63 at the top, through fully transparent
        /// between 20% and 80%, to white at alpha 127 at the bottom. The resting state reverses
        /// this, going from white at the top, through transparent at 50%, to black at the bottom.
        /// The checked branch is tested first, so a checked button being pressed keeps the checked
        /// gradient.
        /// </summary>
        private Brush GetButtonBrush()
        {
            Rectangle rect = new Rectangle(0, 0, Width, Height);
            if (m_checked)
            {
                Color mainColor = m_paintSelection ? GraphicsHelper2D.LightenColor(m_checkedBackColor, 10) : m_checkedBackColor;
                Color topColor = Color.FromArgb(63, Color.Black);
                Color bottomColor = Color.FromArgb(127, Color.White);

                ColorBlend blend = new ColorBlend(4);
                blend.Colors[0] = topColor;
                // Alpha 0 makes the middle stops fully transparent; mainColor only supplies their
                // RGB values, which the blend interpolates toward the neighbouring stops.
                blend.Colors[1] = Color.FromArgb(0, mainColor);
                blend.Colors[2] = Color.FromArgb(0, mainColor);
                blend.Colors[3] = bottomColor;

                blend.Positions[0] = 0.0f;
                blend.Positions[1] = 0.2f;
                blend.Positions[2] = 0.8f;
                blend.Positions[3] = 1.0f;

                LinearGradientBrush buttonBrush = new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical);
                buttonBrush.InterpolationColors = blend;

                return buttonBrush;
            }
            else if (m_isMouseDown)
            {
                Color mainColor = m_paintSelection ? GraphicsHelper2D.DarkenColor(ButtonBackColor, 10) : ButtonBackColor;
                Color topColor = Color.FromArgb(63, Color.Black);
                Color bottomColor = Color.FromArgb(127, Color.White);

                ColorBlend blend = new ColorBlend(4);
                blend.Colors[0] = topColor;
                blend.Colors[1] = Color.FromArgb(0, mainColor);
                blend.Colors[2] = Color.FromArgb(0, mainColor);
                blend.Colors[3] = bottomColor;

                blend.Positions[0] = 0.0f;
                blend.Positions[1] = 0.2f;
                blend.Positions[2] = 0.8f;
                blend.Positions[3] = 1.0f;

                LinearGradientBrush buttonBrush = new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical);
                buttonBrush.InterpolationColors = blend;

                return buttonBrush;
            }
            else
            {
                Color mainColor = m_paintSelection ? GraphicsHelper2D.DarkenColor(ButtonBackColor, 10) : ButtonBackColor;
                Color topColor = Color.FromArgb(127, Color.White);
                Color bottomColor = Color.FromArgb(63, Color.Black);

                ColorBlend blend = new ColorBlend(3);
                blend.Colors[0] = topColor;
                blend.Colors[1] = Color.FromArgb(0, mainColor);
                blend.Colors[2] = bottomColor;

                blend.Positions[0] = 0.0f;
                blend.Positions[1] = 0.5f;
                blend.Positions[2] = 1.0f;

                LinearGradientBrush buttonBrush = new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical);
                buttonBrush.InterpolationColors = blend;
                return buttonBrush;
            }
        }

        /// <summary>
        /// Uses the same three-way choice and the same stops as GetButtonBrush, but with header
        /// colours. The checked state is already known inside each branch, so the checked branch
        /// resolves to CheckedHeaderColor and the other two to HeaderColor.
        /// </summary>
        private Brush GetHeaderButtonBrush()
        {
            Rectangle rect = new Rectangle(0, 0, Width, Height);
            if (m_checked)
            {
                Color mainColor = m_paintSelection ? GraphicsHelper2D.LightenColor(m_checked ? CheckedHeaderColor : HeaderColor, 10) :
                                                                                        m_checked ? CheckedHeaderColor : HeaderColor;
                Color topColor = Color.FromArgb(63, Color.Black);
                Color bottomColor = Color.FromArgb(127, Color.White);

                ColorBlend blend = new ColorBlend(4);
                blend.Colors[0] = topColor;
                blend.Colors[1] = Color.FromArgb(0, mainColor);
                blend.Colors[2] = Color.FromArgb(0, mainColor);
                blend.Colors[3] = bottomColor;

                blend.Positions[0] = 0.0f;
                blend.Positions[1] = 0.2f;
                blend.Positions[2] = 0.8f;
                blend.Positions[3] = 1.0f;

                LinearGradientBrush buttonBrush = new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical);
                buttonBrush.InterpolationColors = blend;

                return buttonBrush;
            }
            else if (m_isMouseDown)
            {
                Color mainColor = m_paintSelection ? GraphicsHelper2D.DarkenColor(m_checked ? CheckedHeaderColor : HeaderColor, 10) :
                                                                                        m_checked ? CheckedHeaderColor : HeaderColor;
                Color topColor = Color.FromArgb(63, Color.Black);
                Color bottomColor = Color.FromArgb(127, Color.White);

                ColorBlend blend = new ColorBlend(4);
                blend.Colors[0] = topColor;
                blend.Colors[1] = Color.FromArgb(0, mainColor);
                blend.Colors[2] = Color.FromArgb(0, mainColor);
                blend.Colors[3] = bottomColor;

                blend.Positions[0] = 0.0f;
                blend.Positions[1] = 0.2f;
                blend.Positions[2] = 0.8f;
                blend.Positions[3] = 1.0f;

                LinearGradientBrush buttonBrush = new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical);
                buttonBrush.InterpolationColors = blend;

                return buttonBrush;
            }
            else
            {
                Color mainColor = m_paintSelection ? GraphicsHelper2D.DarkenColor(m_checked ? CheckedHeaderColor : HeaderColor, 10) :
                                                                                        m_checked ? CheckedHeaderColor : HeaderColor;
                Color topColor = Color.FromArgb(127, Color.White);
                Color bottomColor = Color.FromArgb(63, Color.Black);

                ColorBlend blend = new ColorBlend(3);
                blend.Colors[0] = topColor;
                blend.Colors[1] = Color.FromArgb(0, mainColor);
                blend.Colors[2] = bottomColor;

                blend.Positions[0] = 0.0f;
                blend.Positions[1] = 0.5f;
                blend.Positions[2] = 1.0f;

                LinearGradientBrush buttonBrush = new LinearGradientBrush(rect, topColor, bottomColor, LinearGradientMode.Vertical);
                buttonBrush.InterpolationColors = blend;
                return buttonBrush;
            }
        }

        #endregion

        #region protected fields

        private ButtonBorderStyle m_checkedBorderStyle;
        private ButtonBorderStyle m_buttonBorderStyle;

        /// <summary>
        /// The header defaults to a height of 26 pixels and is drawn only when DrawHeader is turned
        /// on.
        /// </summary>
        private int m_headerHeight = 26;
        private Color m_headerColor = Color.FromArgb(205, 220, 235);
        private Color m_checkedHeaderColor = Color.FromArgb(255, 181, 68);

        #endregion

        #region State Fields

        private bool m_checked;
        private bool m_highlighted;
        private bool m_uncheckOnClick;
        /// <summary>
        /// The pressed flag is shared by the mouse handlers, the key-mode methods, the message
        /// filter and the brush selection.
        /// </summary>
        private bool m_isMouseDown;

        #endregion

        #region IEditableControl

        /// <summary>
        /// Applies the same entry rule as OnMouseDown. When accepted, it marks the button pressed
        /// and editing and returns true. When refused, it raises EndEditMode and returns false. It
        /// checks neither the mouse button nor Enabled; the message filter checks Enabled before
        /// calling it.
        /// </summary>
        public bool EnterEditModeOnKeyDown()
        {
            if (UncheckOnClick || !Checked)
            { 
            m_isMouseDown = true;
            Invalidate();
            m_editing = true;
            return true;
            }

            if (EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }

            return false;
        }

        /// <summary>
        /// Completes a pending press like OnMouseUp, toggling and then raising
        /// CheckedChangeCommitted, but without notifying the observer. It always clears the editing
        /// flag and always returns false.
        /// </summary>
        public bool EnterEditModeOnKeyUp()
        {
            if (m_isMouseDown)
            {
                if (UncheckOnClick || !Checked)
                {
                    Checked = !Checked;
                    OnCheckedChangeCommitted(EventArgs.Empty);
                }

                Invalidate();
                m_isMouseDown = false;
            }

            m_editing = false;

            return false;
        }

        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            // The stored observer is notified by OnMouseUp and PreFilterMessage, each only when it
            // is non-null.
            m_editionObserver = editionObserver;
        }

        public void CancelEdition() { }

        public event EventHandler EndEditMode;

        private IEditionObserver m_editionObserver;

        #endregion

        #region Implementation of ISelectionPainter

        /// <summary>
        /// Besides enabling the selection shape in OnPaint, this flag shifts the body and header
        /// colours by 10 in the brush helpers.
        /// </summary>
        private bool m_paintSelection = false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PaintSelection
        {
            get
            {
                return m_paintSelection;
            }
            set
            {
                if (m_paintSelection != value)
                {
                    m_paintSelection = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Fields

        private bool m_editing;
        private bool m_drawHeader;

        #endregion

        #region ButtonPropeties

        [DefaultValue(false)]
        public bool UncheckOnClick
        {
            get
            {
                return m_uncheckOnClick;
            }
            set
            {
                if (m_uncheckOnClick != value)
                {
                    m_uncheckOnClick = value;
                    Invalidate();
                }
            }
        }

        public bool DrawHeader
        {
            get
            {
                return m_drawHeader;
            }
            set
            {
                if (m_drawHeader != value)
                {
                    m_drawHeader = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The value is not validated; it is used directly as the header rectangle height.
        /// </summary>
        public int HeaderHeight
        {
            get
            {
                return m_headerHeight;
            }
            set
            {
                if (m_headerHeight != value)
                {
                    m_headerHeight = value;
                    Invalidate();
                }
            }
        }

        public Color HeaderColor
        {
            get
            {
                return m_headerColor;
            }
            set
            {
                if (m_headerColor != value)
                {
                    m_headerColor = value;
                    Invalidate();
                }
            }
        }

        public Color CheckedHeaderColor
        {
            get
            {
                return m_checkedHeaderColor;
            }
            set
            {
                if (m_checkedHeaderColor != value)
                {
                    m_checkedHeaderColor = value;
                    Invalidate();
                }
            }
        }
        #endregion

        #region IMessageFilter

        /// <summary>
        /// This runs for every message in the application. It reacts only when this control is
        /// enabled and visible, the message is for it or one of its child controls, the cursor is
        /// over it and its form holds focus. It always returns false, so messages are never
        /// swallowed.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Mono runs the filters in every thread's message loop (the power management pump's too): only the
            // messages of the thread that created the control count, as where filters are kept per thread.
            if (!IsHandleCreated || InvokeRequired)
            {
                return false;
            }
            if (!this.IsDisposed)
            {
                Rectangle clientRect = this.ClientRectangle;
                if (Enabled && Visible && (m.HWnd == Handle || Contains(Control.FromHandle(m.HWnd))) && clientRect.Contains(PointToClient(Control.MousePosition)) && ParentForm != null && ParentForm.ContainsFocus)
                {
                    switch (m.Msg)
                    {
                        // 0x201 and 0x202 are the Win32 left-button down and up messages.
                        // Returning false lets them reach the control afterwards. For a click on
                        // this control, EnterEditModeOnKeyUp therefore toggles the button and
                        // clears m_isMouseDown before OnMouseUp runs, and OnMouseUp then finds the
                        // flag false and does not toggle a second time.
                        case 0x201:
                            EnterEditModeOnKeyDown();
                            return false;
                        case 0x202:
                            EnterEditModeOnKeyUp();

                            // Unlike OnMouseUp, this path notifies the observer whether or not the
                            // control has focus.
                            if (m_editionObserver != null)
                            {
                                this.m_editionObserver.NotifyEnterEditMode(this);
                            }
                            return false;
                        default:
                            return false;
                    }
                }
            }

            if (!this.IsDisposed)
            {
                // A left release outside the client area while editing still finishes the edit.
                // EnterEditModeOnKeyUp clears m_editing and toggles only if the pressed flag is
                // still set at that point.
                if (!ClientRectangle.Contains(PointToClient(Control.MousePosition)) && m_editing && m.Msg == 0x202)
                {
                    EnterEditModeOnKeyUp();
                }
            }

            return false;
        }

        #endregion
    }
}
