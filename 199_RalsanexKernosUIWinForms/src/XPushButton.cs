/*
 * Paints a Button subclass as a rounded, gradient-filled toggle. A finished left click or Space
 * press flips Checked, and in RadioMode a checked button cannot be unchecked by the user.
 * UpdateImage picks Image from three ScaledImages sets (disabled, checked, normal) at the current
 * scale factor. It reruns whenever Enabled, Checked, the scale or any set's image changes. OnPaint
 * composes the parent's background, the rounded body, the image and the text in an off-screen
 * bitmap, then copies it to the screen. _isMouseDown holds the pressed look between press and
 * release and selects the gradient.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.WinForms.Properties;


namespace Ralsanex.Kernos.UI.WinForms
{
    public class XPushButton : Button
    {
        /// <summary>
        /// Field initializers run before this body, so the handlers attach to the default
        /// ScaledImages instances through the getters; the setters move the handler when a set is
        /// replaced.
        /// </summary>
        public XPushButton()
        {
            // set style...
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Selectable, true);

            this.Size = new Size(60, 60);
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.ImageAlign = ContentAlignment.MiddleCenter;

            this.Font = RalsanexFonts.CreateDefault();

            ScaledImages.ImageChanged += OnScaledImageChanged;
            ScaledCheckedImages.ImageChanged += OnScaledImageChanged;
            ScaledDisabledImages.ImageChanged += OnScaledImageChanged;

            this.TabStop = true;
        }

        /// <summary>
        /// Backing store for Checked; the drawing and image methods read it directly to choose
        /// colors, gradients and the checked image set.
        /// </summary>
        private bool _checked;
        [DefaultValue(false)]
        public bool RadioMode
        {
            get { return _radioMode; }
            set
            {
                // Repaints only on an actual change, because the gradient for a checked button
                // depends on this flag.
                if(_radioMode != value)
                {
                    _radioMode = value;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// When true and the button is checked, OnMouseDown shows no press and InvertCheckedState
        /// leaves Checked unchanged, so only code can uncheck it.
        /// </summary>
        private bool _radioMode;
        /// <summary>
        /// True while a press is in progress (left button over the client area, or Space held); it
        /// is cleared when the pointer leaves, on release, or when any other key goes down.
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// Image margins shift the aligned image, while text margins shrink the text rectangle.
        /// </summary>
        private Margins _imageMargins = new Margins(0, 0, 0, 0);
        private Margins _textMargins = new Margins(0, 0, 0, 0);
        private Color _checkedBackColor = RalsanexColors.PushButtonCheckedBack;
        private Color _buttonBackColor = RalsanexColors.PushButtonBack;
        private Color _buttonBorderColor = Color.Black;
        private Color _checkedBorderColor = Color.Black;

        private ScaledImages _scaledImages = new ScaledImages();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScaledImages ScaledImages
        {
            get { return _scaledImages; }
            set
            {
                // Detaches from the outgoing set so its later changes no longer trigger
                // UpdateImage on this button.
                if(_scaledImages != null)
                {
                    _scaledImages.ImageChanged -= OnScaledImageChanged;
                }

                _scaledImages = value;

                if(_scaledImages != null)
                {
                    _scaledImages.ImageChanged += OnScaledImageChanged;
                }

                // A null value is allowed; UpdateImage then falls through to the other sets and
                // leaves Image null if none has an Image100.
                UpdateImage();
            }
        }

        private ScaledImages _scaledCheckedImages = new ScaledImages();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        public ScaledImages ScaledCheckedImages
        {
            get { return _scaledCheckedImages; }
            set
            {
                if (_scaledCheckedImages != null)
                {
                    _scaledCheckedImages.ImageChanged -= OnScaledImageChanged;
                }

                _scaledCheckedImages = value;

                if (_scaledCheckedImages != null)
                {
                    _scaledCheckedImages.ImageChanged += OnScaledImageChanged;
                }

                UpdateImage();
            }
        }

        private ScaledImages _scaledDisabledImages = new ScaledImages();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        public ScaledImages ScaledDisabledImages
        {
            get { return _scaledDisabledImages; }
            set
            {
                if (_scaledDisabledImages != null)
                {
                    _scaledDisabledImages.ImageChanged -= OnScaledImageChanged;
                }

                _scaledDisabledImages = value;

                if (_scaledDisabledImages != null)
                {
                    _scaledDisabledImages.ImageChanged += OnScaledImageChanged;
                }

                UpdateImage();
            }
        }

        [Description("Gets/Sets the margins to apply to the image on the button.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Margins), "0, 0, 0, 0")]
        public Margins ImageMargins
        {
            get { return _imageMargins; }
            set
            {
                // Repaints even when the new margins equal the old ones.
                _imageMargins = value;
                this.Invalidate();
            }
        }

        [Description("Gets/Sets the margins to apply to the text on the button.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Margins), "0, 0, 0, 0")]
        public Margins TextMargins
        {
            get { return _textMargins; }
            set
            {
                _textMargins = value;
                this.Invalidate();
            }
        }

        [Description("Gets or sets the a value indicated if the button is pushed (checked) or not pushed (not checked).")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    // Raised before UpdateImage, so handlers already see the new Checked value but
                    // Image still holds the previous state's picture.
                    if (CheckedChanged != null) CheckedChanged.Invoke(this, EventArgs.Empty);
                    UpdateImage();
                    Invalidate();
                }
            }
        }

        [Description("Gets or sets the color of the button when its checked.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "255, 210, 0")]
        public Color CheckedBackColor
        {
            get { return _checkedBackColor; }
            set
            {
                if (_checkedBackColor != value)
                {
                    _checkedBackColor = value;
                    Invalidate();
                }
            }
        }

        [Description("Gets or sets the color of the button border color when its checked.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0, 0, 0")]
        public Color CheckedBorderColor
        {
            get { return _checkedBorderColor; }
            set
            {
                if (_checkedBorderColor != value)
                {
                    _checkedBorderColor = value;
                    Invalidate();
                }
            }
        }

        [Description("Gets or sets the color of the button back color when its not checked.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "79, 132, 202")]
        public Color ButtonBackColor
        {
            get { return _buttonBackColor; }
            set
            {
                if (_buttonBackColor != value)
                {
                    _buttonBackColor = value;
                    Invalidate();
                }
            }
        }

        [Description("Gets or sets the color of the button color color when its not checked.")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0, 0, 0")]
        public Color ButtonBorderColor
        {
            get { return _buttonBorderColor; }
            set
            {
                if (_buttonBorderColor != value)
                {
                    _buttonBorderColor = value;
                    Invalidate();
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Re-selects the image because the disabled set takes priority whenever Enabled is
            // false.
            base.OnEnabledChanged(e);

            UpdateImage();
        }

        private ScaleFactor _scaleFactor = new ScaleFactor();
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The factor must be updated before UpdateImage so the image lookup uses the new
            // scale; the base call, which resizes the control, comes after.
            _scaleFactor = _scaleFactor.FromRelative(factor, specified);

            UpdateImage();

            base.ScaleControl(factor, specified);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if(Enabled && e.Button == MouseButtons.Left)
            {
                // A checked button in radio mode shows no pressed look, because a click would not
                // change it.
                if (!_checked || !_radioMode)
                {
                    _isMouseDown = true;
                    Invalidate();
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {   
            // Enabled is not rechecked here: _isMouseDown can only have been set while enabled,
            // and a drag outside the client area has already cleared it, so releasing outside
            // cancels the toggle.
            if(e.Button == MouseButtons.Left && _isMouseDown)
            {
                InvertCheckedState();
            }

            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if(Enabled && e.Button == MouseButtons.Left)
            {
                // The bounds are inclusive of Width and Height: with a 60-pixel-wide client, e.X =
                // 60 counts as inside and 61 as outside.
                if(e.X < 0 || e.X > ClientSize.Width || e.Y < 0 || e.Y > ClientSize.Height)
                {
                    // Invalidates only when the pressed state actually flips, not on every move.
                    if (_isMouseDown) Invalidate();
                    _isMouseDown = false;
                }
                else
                {
                    if (!_isMouseDown) Invalidate();
                    _isMouseDown = true;
                }
            }

            base.OnMouseMove(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Space starts a press; any other key cancels a pending one, so that key's release
            // does not toggle.
            if (Enabled && e.KeyCode == Keys.Space)
            {
                _isMouseDown = true;
                Invalidate();
            }
            else
            {
                _isMouseDown = false;
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Completes the press on the next key release while a press is pending.
            if(Enabled && _isMouseDown)
            {
                InvertCheckedState();
            }

            base.OnKeyUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Skips painting entirely when the control is hidden.
            if (!Visible) return;

            // The frame is built in an off-screen bitmap and copied in one call; the bitmap is
            // disposed after each paint.
            using (var buffer = new Bitmap(Width, Height))
            using (var g = Graphics.FromImage(buffer))
            {
                // The body goes first because the image and the text are drawn on top of it.
                DrawRoundedButton(g);

                if(Image != null)
                {
                    DrawImage(g);
                }

                if (!string.IsNullOrEmpty(Text))
                {
                    DrawText(g);
                }

                e.Graphics.DrawImage(buffer, 0, 0);
            }
        }

        /// <summary>
        /// Priority order: the disabled set when disabled, then the checked set when enabled and
        /// checked, then the normal set. A set counts only if its Image100 is present. For example,
        /// a disabled checked button without disabled images falls to the normal set, and DrawImage
        /// then greys it out.
        /// </summary>
        private void UpdateImage()
        {
            Image image = null;

            if (!Enabled && _scaledDisabledImages != null && _scaledDisabledImages.Image100 != null)
            {
                image = _scaledDisabledImages.GetScaledImage(_scaleFactor);
            }
            else if (Enabled && _checked && _scaledCheckedImages != null && _scaledCheckedImages.Image100 != null)
            {
                image = _scaledCheckedImages.GetScaledImage(_scaleFactor);
            }
            else if (_scaledImages != null && _scaledImages.Image100 != null)
            {
                image = _scaledImages.GetScaledImage(_scaleFactor);
            }

            // Compares references, and assigns and repaints only when the selected image object
            // differs from the current one.
            if (image != Image)
            {
                Image = image;
                Invalidate();
            }
        }

        /// <summary>
        /// Shared end of a mouse or Space press. The press is cleared first so the repaint shows
        /// the released look. The Checked setter raises CheckedChanged, then CheckedChangeCommitted
        /// follows. A checked radio-mode button only repaints.
        /// </summary>
        private void InvertCheckedState()
        {
            _isMouseDown = false;
            if (!_checked || !_radioMode)
            {
                Checked = !_checked;
                if (CheckedChangeCommitted != null) CheckedChangeCommitted.Invoke(this, EventArgs.Empty);
            }

            Invalidate();
        }

        private void DrawRoundedButton(Graphics g)
        {
            // The parent is painted first so that the corners outside the 12-pixel rounded path
            // show the parent rather than a rectangle.
            DrawParentBackground(g);

            using(var solidBrush = GetSolidBackBrush())
            using(var gradientBrush = GetGradientBackBrush())
            using(var borderPen = GetBorderPen())
            {
                using (var path = GraphicsHelper2D.GetRoundRectangle(ClientRectangle, 12, Corners.All))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    // The solid fill gives the base color; the partly transparent gradient
                    // overlaid next only shades it, since its middle stop has alpha 0.
                    g.FillPath(solidBrush, path);
                    g.FillPath(gradientBrush, path);

                    g.DrawPath(borderPen, path);
                }
            }

            if (Enabled && Focused)
            {
                using (var focusedPen = new Pen(RalsanexColors.HeaderText))
                {
                    // The dotted focus outline, inset 3 pixels on each side, is drawn without
                    // antialiasing, and antialiasing is restored afterwards for later drawing.
                    g.SmoothingMode = SmoothingMode.Default;

                    focusedPen.DashStyle = DashStyle.Dot;

                    using (var path = GraphicsHelper2D.GetRoundRectangle(new Rectangle(3, 3, Width - 6, Height - 6), 12, Corners.All))
                    {
                        g.DrawPath(focusedPen, path);
                    }

                    g.SmoothingMode = SmoothingMode.AntiAlias;
                }
            }
        }

        /// <summary>
        /// Renders the parent's background and content into this control's bitmap. The graphics are
        /// shifted by -Left and -Top, so a button at (100, 40) maps parent point (100, 40) to its
        /// own (0, 0). Bounds is passed as the clip rectangle in parent coordinates. The container
        /// restores the transform state afterwards.
        /// </summary>
        private void DrawParentBackground(Graphics g)
        {
            var state = g.BeginContainer();

            var pt = Bounds;
            
            g.TranslateTransform(-Left, -Top);

            var e = new PaintEventArgs(g, pt);
            InvokePaintBackground(Parent, e);
            InvokePaint(Parent, e);
            
            g.ResetTransform();
            g.EndContainer(state);
        }

        /// <summary>
        /// Checked and unchecked states use their own border colors, and disabled uses a fixed one;
        /// the caller disposes the pen.
        /// </summary>
        private Pen GetBorderPen()
        {
            if(Enabled)
            {
                return new Pen(_checked ? _checkedBorderColor : _buttonBorderColor);
            }
            return new Pen(RalsanexColors.DisabledBorder);
        }

        /// <summary>
        /// Like GetBorderPen, this picks the checked or unchecked back color, or a fixed disabled
        /// color; the caller disposes the brush.
        /// </summary>
        private Brush GetSolidBackBrush()
        {
            if(Enabled)
            {
                return (new SolidBrush(_checked ? _checkedBackColor : _buttonBackColor));
            }
            return (new SolidBrush(RalsanexColors.ButtonDisabledBack));
        }

        /// <summary>
        /// Selects one of four vertical shading schemes over the whole control rectangle, checked
        /// in order: disabled, pressed or checked-in-radio-mode, checked, normal.
        /// </summary>
        private Brush GetGradientBackBrush()
        {
            var rect = new Rectangle(0, 0, Width, Height);

            if (!Enabled)
            {
                return CreateGradientBrush(rect,
                    Color.FromArgb(127, RalsanexColors.PushButtonDisabledLightBack), 
                    Color.FromArgb(0, RalsanexColors.ButtonDisabledBack), 
                    Color.FromArgb(63, RalsanexColors.PushButtonDisabledDarkBack),
                    3);
            }

            // The sunken look puts dark at the top and white at the bottom over 4 stops. The dark
            // alpha is 23 when checked and 63 when unchecked, and a checked radio-mode button
            // stays sunken without a press.
            if (_isMouseDown || (_checked && _radioMode))
            {
                return CreateGradientBrush(rect,
                    Color.FromArgb(_checked ? 23 : 63, Color.Black),
                    Color.FromArgb(0, _checked ? _checkedBackColor : _buttonBackColor),
                    Color.FromArgb(127, Color.White),
                    4);
            }

            // Raised look: light at the top and a faint dark at the bottom.
            if (_checked)
            {
                return CreateGradientBrush(rect,
                    Color.FromArgb(127, Color.White),
                    Color.FromArgb(0, _checkedBackColor),
                    Color.FromArgb(23, Color.Black),
                    3);
            }
            
            return CreateGradientBrush(rect,
                    Color.FromArgb(127, Color.White),
                    Color.FromArgb(0, _buttonBackColor),
                    Color.FromArgb(63, Color.Black),
                    3);
        }

        /// <summary>
        /// Callers pass count 3 or 4. With 3, the stops sit at 0, 0.5 and 1. With 4, backColor
        /// fills both middle stops at 0.2 and 0.8, giving a wider flat band. The brush's own start
        /// and end colors are overridden by InterpolationColors.
        /// </summary>
        private Brush CreateGradientBrush(Rectangle rect, Color startColor, Color backColor, Color endColor, int count)
        {
            var colorBlend = new ColorBlend(count);
            colorBlend.Colors[0] = startColor;
            colorBlend.Colors[1] = backColor;
            colorBlend.Colors[count - 1] = endColor;

            colorBlend.Positions[0] = 0;
            colorBlend.Positions[count - 1] = 1;

            if(count == 3)
            {
                colorBlend.Positions[1] = 0.5f;
            }
            else
            {
                colorBlend.Colors[2] = backColor;
                colorBlend.Positions[1] = 0.2f;
                colorBlend.Positions[2] = 0.8f;
            }

            return (new LinearGradientBrush(rect, startColor, endColor, LinearGradientMode.Vertical) 
            {
                InterpolationColors = colorBlend
            });
        }

        protected virtual void DrawText(Graphics g)
        {
            g.TextRenderingHint = TextRenderingHint.SystemDefault;

            using (var stringFormat = new StringFormat())
            {
                // Maps the nine ContentAlignment values onto horizontal and vertical string
                // alignment; TopLeft falls to the default case.
                switch (TextAlign)
                {
                    case ContentAlignment.BottomCenter:
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        stringFormat.Alignment = StringAlignment.Near;
                        stringFormat.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomRight:
                        stringFormat.Alignment = StringAlignment.Far;
                        stringFormat.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleCenter:
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleLeft:
                        stringFormat.Alignment = StringAlignment.Near;
                        stringFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        stringFormat.Alignment = StringAlignment.Far;
                        stringFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopCenter:
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        stringFormat.Alignment = StringAlignment.Far;
                        stringFormat.LineAlignment = StringAlignment.Near;
                        break;
                    default:
                        stringFormat.Alignment = StringAlignment.Near;
                        stringFormat.LineAlignment = StringAlignment.Near;
                        break;
                }

                // Left and Top move the origin; both margins of an axis shorten its size.
                var textRect = new RectangleF(
                    ClientRectangle.X + _textMargins.Left,
                    ClientRectangle.Y + _textMargins.Top,
                    ClientRectangle.Width - _textMargins.Left - _textMargins.Right,
                    ClientRectangle.Height - _textMargins.Top - _textMargins.Bottom);

                // Enabled text uses ForeColor; disabled text uses the system's embossed disabled
                // rendering instead.
                if (Enabled)
                {
                    using (Brush brush = new SolidBrush(ForeColor))
                    {
                        g.DrawString(Text, Font, brush, textRect, stringFormat);
                    }
                }
                else
                {
                    ControlPaint.DrawStringDisabled(
                        g,
                        Text,
                        Font,
                        SystemColors.ControlLightLight,
                        textRect,
                        stringFormat);
                }
            }
        }

        private void DrawImage(Graphics g)
        {
            float x;
            float y;

            // Positions use integer division: a 60-pixel-wide button with a 33-pixel image gives x
            // = 30 - 16 = 14. TopLeft falls to the default case.
            switch(ImageAlign)
            {
                case ContentAlignment.BottomCenter:
                    x = this.Width / 2 - this.Image.Width / 2;
                    y = this.Height - this.Image.Height;
                    break;
                case ContentAlignment.BottomLeft:
                    x = 0;
                    y = this.Height - this.Image.Height;
                    break;
                case ContentAlignment.BottomRight:
                    x = this.Width - this.Image.Width;
                    y = this.Height - this.Image.Height;
                    break;
                case ContentAlignment.MiddleCenter:
                    x = this.Width / 2 - this.Image.Width / 2;
                    y = this.Height / 2 - this.Image.Height / 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    x = 0;
                    y = this.Height / 2 - this.Image.Height / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    x = this.Width - this.Image.Width;
                    y = this.Height / 2 - this.Image.Height / 2;
                    break;
                case ContentAlignment.TopCenter:
                    x = this.Width / 2 - this.Image.Width / 2;
                    y = 0;
                    break;
                case ContentAlignment.TopRight:
                    x = this.Width - this.Image.Width;
                    y = 0;
                    break;
                default:
                    x = 0;
                    y = 0;
                    break;
            }

            // Each margin pair adds Left or Top and subtracts Right or Bottom from the aligned
            // position, so Left 4 and Right 0 move x from 14 to 18. The image keeps its own size.
            var imageRectX = (int)x + _imageMargins.Left - _imageMargins.Right;
            var imageRectY = (int)y + _imageMargins.Top - _imageMargins.Bottom;

            // Draws the image as-is when enabled or when a disabled set supplied it; otherwise
            // greys out whichever image UpdateImage selected.
            if (Enabled || (_scaledDisabledImages != null && _scaledDisabledImages.Image100 != null))
            {
                g.DrawImage(Image, new Rectangle(imageRectX, imageRectY, Image.Width, Image.Height));
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, this.Image, imageRectX, imageRectY, Color.FromArgb(255, RalsanexColors.ButtonDisabledBack));
            }
        }

        /// <summary>
        /// Shared handler for all three image sets.
        /// </summary>
        private void OnScaledImageChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Raised on every change of Checked, including changes made by code.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Raised only after a user click or Space press goes through InvertCheckedState.
        /// </summary>
        public event EventHandler CheckedChangeCommitted;
    }
}
