/*
 * An owner-drawn toggle tile that shows a byte name in bold at the top and its value at the
 * bottom, over one of three backgrounds chosen in OnPaint: pushed, checked or unchecked. A left
 * press or Space press sets the pushed state and repaints. A release inside the control toggles
 * Checked, raising CheckedChanged and then CheckedChangeCommitted. By default a toggle can only
 * check the tile; UncheckOnClick also allows unchecking. Mouse presses tell an optional edition
 * observer that editing began, and releases raise EndEditMode. The shared flags m_pushedDown,
 * m_checked and m_editing carry this state between the mouse, keyboard and paint handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Implements IEditableControl so a host can drive the tile through EnterEditModeOnKeyDown,
    /// SetEditionObserver and the EndEditMode event.
    /// </summary>
    public class OHByteDisplay : System.Windows.Forms.Control, IEditableControl, ICheckableControl
    {
        #region Fields
        // Data Fields
        private string m_byteName;
        private string m_byteValue;

        /// <summary>
        /// Inset applied on each side of the text box in DrawText; zero margins let the name and
        /// value use the whole client area.
        /// </summary>
        private Margins m_textMargins = new Margins(0, 0, 0, 0);

        // Properties
        private bool m_pushedDown;
        /// <summary>
        /// m_checked backs Checked. m_pushedDown, declared just above, is true while the left
        /// button or Space is held, and it outranks m_checked when OnPaint picks a background.
        /// </summary>
        private bool m_checked;
        /// <summary>
        /// Painting reads this field, not Control.BackColor; the constructor sets it directly, so
        /// base.BackColor keeps its default until the BackColor property is assigned.
        /// </summary>
        private Color m_backColor;

        // Control observation and editing state
        private IEditionObserver m_editionObserver;
        /// <summary>
        /// True after a press has entered edit mode; it keeps OnMouseMove from notifying the
        /// observer a second time during the same press.
        /// </summary>
        private bool m_editing;
        private NavigableControl m_navigableControl;

        private IContainer components;
        #endregion

        #region Constructor
        public OHByteDisplay()
        {
            InitializeComponent();
            // AllPaintingInWmPaint, UserPaint and DoubleBuffer together make every frame go
            // through OnPaint into an off-screen buffer, so the background-then-text drawing does
            // not flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            m_backColor = System.Drawing.Color.FromArgb(248, 248, 255);
            // With this false, a click checks an unchecked tile but leaves a checked tile as it
            // is; see the toggle test in OnMouseUp and OnKeyUp.
            UncheckOnClick = false;

            ForeColor = RalsanexColors.NormalText;

            // Regular font used for the value; DrawText builds a bold copy of it for the name on
            // every paint.
            Font = new Font(RalsanexWindowsControlAttributes.ButtonDefaultFontName,
                            RalsanexWindowsControlAttributes.ButtonDefaultFontSize,
                            FontStyle.Regular);

            m_navigableControl = new NavigableControl(this, this, null, null, null);
        }
        #endregion

        #region Properties
        /// <summary>
        /// When false, clicks, Space and EnterEditModeOnKeyDown can never clear Checked; only
        /// assigning Checked directly can.
        /// </summary>
        public bool UncheckOnClick { get; set; }

        [Description("Gets or sets the checked state of the button"),
        Category("Appearance"),
        DefaultValue(false)]
        public bool Checked
        {
            get { return m_checked; }
            set
            {
                // Assigning the current value does nothing, so CheckedChanged fires only on a real
                // change, including changes made from code. It fires before the repaint is queued
                // and before any CheckedChangeCommitted the caller raises.
                if (m_checked != value)
                {
                    m_checked = value;
                    OnCheckedChanged(EventArgs.Empty);

                    Invalidate();
                }
            }
        }

        [Description("Gets or sets the name of the byte."),
        Category("Appearance"),
        DefaultValue("--")]
        public string ByteName
        {
            get { return m_byteName; }
            set
            {
                // Strings are compared by value, so assigning the same text again queues no
                // repaint; ByteValue below works the same way.
                if (m_byteName != value)
                {
                    m_byteName = value;
                    Invalidate();
                }
            }
        }

        [Description("Gets or sets the value of the byte."),
        Category("Appearance"),
        DefaultValue("<-->")]
        public string ByteValue
        {
            get { return m_byteValue; }
            set
            {
                if (m_byteValue != value)
                {
                    m_byteValue = value;
                    Invalidate();
                }
            }
        }

        [Description("Gets or sets the background color for the control."),
        Category("Appearance")]
        public new Color BackColor
        {
            get { return m_backColor; }
            // Hides Control.BackColor with new, so code that holds this object as a Control sets
            // only the base property and does not reach m_backColor, which is what painting uses.
            // The base property is kept in step here.
            set
            {
                if (m_backColor != value)
                {
                    m_backColor = value;
                    base.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets the text margins for the button.
        /// </summary>
        [Category("Appearance"),
        DefaultValue(typeof(Margins), "0, 0, 0, 0"),
        Description("Gets/Sets the margins to apply to the text on the button.")]
        public Margins TextMargins
        {
            get { return m_textMargins; }
            set
            {
                // Unlike the other setters there is no equality check, so every assignment
                // repaints.
                m_textMargins = value;
                Invalidate();
            }
        }
        #endregion

        #region Paint Methods

        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e"><see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A checked tile that is held down draws the pushed look, because pushed is tested
            // first. Text is drawn last, over whichever background was chosen.
            if (m_pushedDown)
            {
                DrawDownButton(e.Graphics);
            }
            else if (m_checked)
            {
                DrawCheckedButton(e.Graphics);
            }
            else
            {
                DrawUncheckedButton(e.Graphics);
            }
            DrawText(e.Graphics);
        }

        /// <summary>
        /// This is the only background that turns grey (234, 234, 234) when disabled; the pushed
        /// and checked looks keep m_backColor.
        /// </summary>
        protected virtual void DrawUncheckedButton(System.Drawing.Graphics g)
        {
            System.Drawing.Color bgColor = Enabled ? m_backColor : System.Drawing.Color.FromArgb(234, 234, 234);

            System.Drawing.Brush bgBrush = new System.Drawing.SolidBrush(bgColor);
            Rectangle r = ClientRectangle;

            // The solid fill goes first, then a semi-transparent gradient over it. White at alpha
            // 127 at the top fades to fully transparent at mid-height, then to black at alpha 63
            // at the bottom, so the tile is lighter above and darker below.
            g.FillRectangle(bgBrush, r);

            Color topColor = System.Drawing.Color.FromArgb(127, Color.White);
            Color bottomColor = System.Drawing.Color.FromArgb(63, Color.Black);

            // Create the blend that will be used as a gradient for the button
            ColorBlend blend = new ColorBlend(3);
            blend.Colors[0] = topColor;
            blend.Colors[1] = System.Drawing.Color.FromArgb(0, bgColor);
            blend.Colors[2] = bottomColor;
            blend.Positions[0] = 0.0f;
            blend.Positions[1] = 0.5f;
            blend.Positions[2] = 1.0f;

            // Draw the gradient blend
            System.Drawing.Pen p;
            // The two end colors given here are replaced by InterpolationColors on the next line,
            // so the three-stop blend alone sets the gradient.
            LinearGradientBrush brush = new LinearGradientBrush(r,
                                                        System.Drawing.Color.FromArgb(127, Color.White),
                                                        System.Drawing.Color.FromArgb(63, Color.Black),
                                                        LinearGradientMode.Vertical);
            brush.InterpolationColors = blend;
            g.FillRectangle(brush, r);

            // Draw a simple border around the button
            p = new System.Drawing.Pen(System.Drawing.Color.FromArgb(127, Color.White), 1.0f);
            // Inner highlight. For a 60×40 client area this is (1, 1, 57, 40): its right edge
            // falls at x = 58, just inside the outer border at x = 59, and its bottom edge at y =
            // 41 is outside the client area. Only the top, left and right highlight lines
            // therefore show.
            Rectangle borderRectangle = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height);
            g.DrawRectangle(p, borderRectangle);
            p.Dispose();

            p = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDarkDark, 1.0f);
            brush.Dispose();
            // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one puts the dark
            // outer border on the last visible column and row.
            r.Height -= 1;
            r.Width -= 1;
            g.DrawRectangle(p, r);

            if (Focused && ShowFocusCues)
            {
                // The focus rectangle is drawn 3 pixels inside the outer border, and only when the
                // control has focus and focus cues are shown.
                r.Inflate(-3, -3);
                System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, r);
            }

            p.Dispose();
            bgBrush.Dispose();
        }

        /// <summary>
        /// Reverses the unchecked shading: black at alpha 90 at the top and white at alpha 127 at
        /// the bottom. A fully transparent band from 20% to 80% of the height lets the plain
        /// background show in the middle, which makes the tile look pressed in.
        /// </summary>
        protected virtual void DrawDownButton(System.Drawing.Graphics g)
        {
            Color bgColor = m_backColor;

            System.Drawing.Brush bgBrush = new SolidBrush(bgColor);
            Rectangle r = ClientRectangle;

            g.FillRectangle(bgBrush, r);

            // Create gradient colors
            Color topColor = System.Drawing.Color.FromArgb(90, Color.Black);
            Color bottomColor = System.Drawing.Color.FromArgb(127, Color.White);

            // Create the blend that will be used as a gradient for the button
            ColorBlend blend = new ColorBlend(4);
            blend.Colors[0] = topColor;
            blend.Colors[1] = System.Drawing.Color.FromArgb(0, bgColor);
            blend.Colors[2] = System.Drawing.Color.FromArgb(0, bgColor);
            blend.Colors[3] = bottomColor;
            blend.Positions[0] = 0.0f;
            blend.Positions[1] = 0.2f;
            blend.Positions[2] = 0.8f;
            blend.Positions[3] = 1.0f;

            // Draw the gradient blend
            LinearGradientBrush brush = new LinearGradientBrush(r, topColor, bottomColor, LinearGradientMode.Vertical);
            brush.InterpolationColors = blend;
            g.FillRectangle(brush, r);

            // Draw a simple border around the button
            System.Drawing.Pen p = new System.Drawing.Pen(Color.FromArgb(127, Color.White), 1.0f);

            Rectangle borderRectangle = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height);
            g.DrawRectangle(p, borderRectangle);
            p.Dispose();

            p = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDarkDark, 1.0f);
            r.Height -= 1;
            r.Width -= 1;
            g.DrawRectangle(p, r);

            if (Focused && ShowFocusCues)
            {
                r.Inflate(-3, -3);
                System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, r);
            }

            brush.Dispose();
            p.Dispose();
            bgBrush.Dispose();
        }

        /// <summary>
        /// Same four-stop layout as DrawDownButton but a little lighter at the top (alpha 75) and
        /// brighter at the bottom (alpha 140). The borders differ: a ControlDark inner line and an
        /// outer line in the dark selected back color.
        /// </summary>
        protected virtual void DrawCheckedButton(System.Drawing.Graphics g)
        {
            System.Drawing.Color bgColor = m_backColor;

            System.Drawing.Brush bgBrush = new System.Drawing.SolidBrush(bgColor);
            Rectangle r = ClientRectangle;

            g.FillRectangle(bgBrush, r);

            // Create gradient colors
            Color topColor = Color.FromArgb(75, Color.Black);
            Color bottomColor = Color.FromArgb(140, Color.White);

            // Create the blend that will be used as a gradient for the button
            ColorBlend blend = new ColorBlend(4);
            blend.Colors[0] = topColor;
            blend.Colors[1] = Color.FromArgb(0, bgColor);
            blend.Colors[2] = Color.FromArgb(0, bgColor);
            blend.Colors[3] = bottomColor;
            blend.Positions[0] = 0.0f;
            blend.Positions[1] = 0.2f;
            blend.Positions[2] = 0.8f;
            blend.Positions[3] = 1.0f;

            // Draw the gradient blend
            LinearGradientBrush brush = new LinearGradientBrush(r, topColor, bottomColor, LinearGradientMode.Vertical);
            brush.InterpolationColors = blend;
            g.FillRectangle(brush, r);

            // Draw a simple border around the button
            Pen p = new Pen(SystemColors.ControlDark, 1.0f);
            Rectangle borderRectangle = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height);
            g.DrawRectangle(p, borderRectangle);
            p.Dispose();

            p = new Pen(RalsanexColors.DarkSelectedBackColor, 1.0f);
            r.Height -= 1;
            r.Width -= 1;
            g.DrawRectangle(p, r);

            if (Focused && ShowFocusCues)
            {
                r.Inflate(-3, -3);
                ControlPaint.DrawFocusRectangle(g, r);
            }

            brush.Dispose();
            p.Dispose();
            bgBrush.Dispose();
        }

        /// <summary>
        /// Both strings share one box, centered across it. The name is bold and pinned to the top
        /// edge, and the value uses the regular font pinned to the bottom edge, so on a short tile
        /// the two can overlap.
        /// </summary>
        private void DrawText(System.Drawing.Graphics oGraphics)
        {
            oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

            System.Drawing.StringFormat oStringFormat = new System.Drawing.StringFormat();
            // Width and height subtract both margins on their axis; the left and top margins
            // also shift the box.
            System.Drawing.RectangleF oTextBounds = new RectangleF(ClientRectangle.X + TextMargins.Left,
                                                                    ClientRectangle.Y + TextMargins.Top,
                                                                    ClientRectangle.Width - TextMargins.Left - TextMargins.Right,
                                                                    ClientRectangle.Height - TextMargins.Top - TextMargins.Bottom
                                                                   );

            // A new bold font is made from the current Font on each paint and disposed at the end
            // of this method.
            Font boldFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);


            // When disabled, ControlPaint.DrawStringDisabled with ControlLightLight replaces
            // ForeColor, giving the usual greyed, embossed text for both strings.
            if (Enabled)
            {
                Brush oFontBrush = new SolidBrush(ForeColor);
                oStringFormat.Alignment = StringAlignment.Center;
                oStringFormat.LineAlignment = StringAlignment.Near;
                oGraphics.DrawString(ByteName, boldFont, oFontBrush, oTextBounds, oStringFormat);

                oStringFormat.Alignment = StringAlignment.Center;
                oStringFormat.LineAlignment = StringAlignment.Far;
                oGraphics.DrawString(ByteValue, Font, oFontBrush, oTextBounds, oStringFormat);

                oFontBrush.Dispose();
            }
            else
            {

                oStringFormat.Alignment = StringAlignment.Center;
                oStringFormat.LineAlignment = StringAlignment.Near;
                ControlPaint.DrawStringDisabled(oGraphics, ByteName, boldFont, System.Drawing.SystemColors.ControlLightLight, oTextBounds, oStringFormat);

                oStringFormat.Alignment = StringAlignment.Center;
                oStringFormat.LineAlignment = StringAlignment.Far;
                ControlPaint.DrawStringDisabled(oGraphics, ByteValue, Font, System.Drawing.SystemColors.ControlLightLight, oTextBounds, oStringFormat);
            }
            oStringFormat.Dispose();
            boldFont.Dispose();
        }
        #endregion

        #region Control methods
        /// <summary>
        /// CheckedChanged follows every change to Checked. CheckedChangeCommitted fires only after
        /// toggles made by mouse release, Space release or EnterEditModeOnKeyDown, and always after
        /// CheckedChanged.
        /// </summary>
        public event EventHandler CheckedChanged;
        public event EventHandler CheckedChangeCommitted;

        protected void OnCheckedChanged(EventArgs e)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, e);
            }
        }

        protected void OnCheckedChangeCommitted(EventArgs e)
        {
            if (CheckedChangeCommitted != null)
            {
                CheckedChangeCommitted(this, e);
            }
        }

        /// <summary>
        /// A left press inside the control takes focus, sets the pushed and editing flags, tells
        /// the observer if one is set, then repaints. Other buttons go only to the base handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ClientRectangle.Contains(e.X, e.Y))
                {
                    m_pushedDown = true;
                    if (!Focused)
                    {
                        Focus();
                    }

                    m_editing = true;
                    if (m_editionObserver != null)
                    {
                        m_editionObserver.NotifyEnterEditMode(this);
                    }

                    Invalidate();
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Checked changes only when the left button is released inside the control; releasing
        /// outside just drops the pushed look. With UncheckOnClick false, an unchecked tile becomes
        /// checked and raises both events, while a checked tile stays as it is with no events.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ClientRectangle.Contains(e.X, e.Y))
                {
                    // Reduces to !Checked || UncheckOnClick.
                    if (!Checked || (Checked && UncheckOnClick))
                    {
                        Checked = !Checked;
                        OnCheckedChangeCommitted(EventArgs.Empty);

                        if (m_editing)
                        {
                            OnEndEditMode();
                            m_editing = false;
                        }

                        OnEndEditMode();
                        Invalidate();
                    }
                }
            }

            // Any release, of any button and anywhere, clears the pushed state, so the next paint
            // shows the checked or unchecked look again.
            if (m_pushedDown)
            {
                m_pushedDown = false;
                Invalidate();
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Leaving while the button is held drops the pushed look. m_editing stays set, so moving
        /// back in does not notify the observer again.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (m_pushedDown)
            {
                m_pushedDown = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Dragging back inside with the left button held restores the pushed look. Unlike
        /// OnMouseDown, it sets m_editing only when an observer exists and was notified.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ClientRectangle.Contains(e.X, e.Y))
                {
                    if (!m_pushedDown)
                    {
                        m_pushedDown = true;
                        if (!m_editing)
                        {
                            if (m_editionObserver != null)
                            {
                                m_editionObserver.NotifyEnterEditMode(this);
                                m_editing = true;
                            }
                        }

                        Invalidate();
                    }
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Repaint needed because DrawUncheckedButton and DrawText choose different colors when
        /// disabled.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);

        }

        /// <summary>
        /// Unlike OnMouseDown, this takes no focus, does not notify the edition observer and leaves
        /// m_editing unchanged.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            { //Key down behaves as a mouse down.
                m_pushedDown = true;
                Invalidate();
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Releasing Space toggles under the same UncheckOnClick rule as a click and raises
        /// CheckedChangeCommitted, but raises no EndEditMode.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                m_pushedDown = false;
                if (!Checked || (Checked && UncheckOnClick))
                {
                    Checked = !Checked;
                    OnCheckedChangeCommitted(EventArgs.Empty);
                }
                Invalidate();
            }

            base.OnKeyUp(e);
        }

        /// <summary>
        /// Raises EndEditMode through the backing delegate m_endEditMode, since the custom
        /// add/remove accessors leave no field-like event to invoke.
        /// </summary>
        private void OnEndEditMode()
        {
            if (m_endEditMode != null)
            {
                m_endEditMode(this, EventArgs.Empty);
            }
        }
        #endregion
        #region IEditableControl Members

        /// <summary>
        /// Treats the key press as a complete click: it toggles under the UncheckOnClick rule and
        /// commits. It then raises EndEditMode even when nothing was toggled, and always returns
        /// false.
        /// </summary>
        public bool EnterEditModeOnKeyDown()
        {
            if (!Checked || (Checked && UncheckOnClick))
            {
                Checked = !Checked;
                OnCheckedChangeCommitted(EventArgs.Empty);
                Invalidate();
            }

            if (m_endEditMode != null)
            {
                m_endEditMode(this, EventArgs.Empty);
            }

            return false;
        }

        /// <summary>
        /// A key release never starts editing on this control.
        /// </summary>
        public bool EnterEditModeOnKeyUp()
        {
            return false;
        }

        /// <summary>
        /// The stored observer is used by OnMouseDown and OnMouseMove; null turns those
        /// notifications off, as both check for it.
        /// </summary>
        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            m_editionObserver = editionObserver;
        }

        public void CancelEdition()
        {
        }

        private EventHandler m_endEditMode;
        /// <summary>
        /// Both accessors are MethodImplOptions.Synchronized and lock on this instance, so
        /// subscriptions from different threads do not lose updates to the combined delegate.
        /// </summary>
        public event EventHandler EndEditMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_endEditMode += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_endEditMode -= value; }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the container made in InitializeComponent; the brushes, pens, formats and bold
        /// fonts made while painting are disposed inside the draw methods.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
