using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Owner-drawn button: the background is painted by DrawUpButton or DrawDownButton (pressed),
    /// then the image and the text. Its ButtonKeypadManager presses it from the keypad; derived
    /// buttons that paint their own selection register themselves as its selection painter.
    /// </summary>
    [ToolboxItem(true)]
    public class XButton : Button, IAvsControl, IAvsBlockingControl, ISupportInitialize
    {
        private bool m_pushedDown;
        private bool m_hover;
        private RadioButtonKeypadManager m_buttonKeypadManager;
        private DrawingMode m_buttonDrawingMode = DrawingMode.Standard;
        private Image m_normalButtonImage;
        private Image m_hoverButtonImage;
        private Image m_pressedButtonImage;
        private Image m_disabledButtonImage;
        private ColorMorphingAnimation m_clickAnimation;
        private bool m_animating;
        private Color m_animationBackColor;

        /// <summary>
        /// Name under which automation registers the button.
        /// </summary>
        public string AvsRegistrationName { get; set; }

        /// <summary>
        /// Whether a held Space key or mouse button repeats Click. Only stored: every caller in the tree sets false.
        /// </summary>
        public bool RepeatKeyboardClick { get; set; }

        public bool RepeatMouseClick { get; set; }

        /// <summary>
        /// Where keypad navigation stops on the button, as NavigableControl.NavigationStopCriteria (052's NI/CSU loopback
        /// buttons set it).
        /// </summary>
        public NavigationStopCriteria NavigationStopCriteria { get; set; }

        private AvsControlID m_avsControlID;
        private readonly AvsBlockingControl m_avsBlockingControl = new AvsBlockingControl();

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAvsControlID ControlID
        {
            get { return m_avsControlID; }
            // The cast throws InvalidCastException for another IAvsControlID type.
            set { m_avsControlID = (AvsControlID)value; }
        }

        public bool WaitForUpdate
        {
            get { return m_avsBlockingControl.WaitForUpdate; }
            set { m_avsBlockingControl.WaitForUpdate = value; }
        }

        public int WaitForUpdateTimeout
        {
            get { return m_avsBlockingControl.WaitForUpdateTimeout; }
            set { m_avsBlockingControl.WaitForUpdateTimeout = value; }
        }

        /// <summary>
        /// Margins of the image and of the text inside the button. Only stored: every caller in the tree sets zero margins.
        /// </summary>
        public Margins ImageMargins { get; set; }

        public Margins TextMargins { get; set; }

        /// <summary>
        /// With AnimationOnClick, a click turns the background to AnimationColor and fades it back
        /// to BackColor in NumberOfAnimationFrames steps of AnimationFrameDuration milliseconds.
        /// </summary>
        public bool AnimationOnClick { get; set; }

        public Color AnimationColor { get; set; }

        public int AnimationFrameDuration { get; set; }

        public int NumberOfAnimationFrames { get; set; }

        /// <summary>
        /// Standard draws the raised or sunken background; Custom draws NormalButtonImage,
        /// HoverButtonImage or PressedButtonImage as the background instead.
        /// </summary>
        [DefaultValue(DrawingMode.Standard)]
        public DrawingMode ButtonDrawingMode
        {
            get { return m_buttonDrawingMode; }
            set { m_buttonDrawingMode = value; Invalidate(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image NormalButtonImage
        {
            get { return m_normalButtonImage; }
            set { m_normalButtonImage = value; Invalidate(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image HoverButtonImage
        {
            get { return m_hoverButtonImage; }
            set { m_hoverButtonImage = value; Invalidate(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image PressedButtonImage
        {
            get { return m_pressedButtonImage; }
            set { m_pressedButtonImage = value; Invalidate(); }
        }

        /// <summary>The image drawn in place of Image while the button is disabled; none: Image drawn greyed.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image DisabledButtonImage
        {
            get { return m_disabledButtonImage; }
            set { m_disabledButtonImage = value; Invalidate(); }
        }

        public void Release()
        {
            m_avsBlockingControl.Release();
        }

        public void Flash()
        {
            throw new NotSupportedException();
        }

        public XButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            m_buttonKeypadManager = new RadioButtonKeypadManager(this);
        }

        /// <summary>
        /// Navigation manager of this button; entering edit mode sends it a space press and
        /// release, which clicks it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadioButtonKeypadManager ButtonKeypadManager
        {
            get { return m_buttonKeypadManager; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SetPushedDown(true);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            SetPushedDown(false);
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_hover = false;
            SetPushedDown(false);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (AnimationOnClick && NumberOfAnimationFrames > 0)
            {
                if (m_clickAnimation == null)
                {
                    m_clickAnimation = new ColorMorphingAnimation();
                    m_clickAnimation.ProcessFrame += OnClickAnimationFrame;
                }
                m_clickAnimation.NumberOfFrames = NumberOfAnimationFrames;
                m_clickAnimation.AnimationInterval = Math.Max(1, AnimationFrameDuration);
                m_clickAnimation.StartColor = AnimationColor;
                m_clickAnimation.EndColor = BackColor;
                m_clickAnimation.Animate();
            }
            // A dialog's button gives the dialog its result once its Click handlers ran, as on Windows (Mono's button closes
            // the dialog first, and the close disconnects the handlers of its presenter).
            DialogResult result = DialogResult;
            DialogResult = DialogResult.None;
            base.OnClick(e);
            DialogResult = result;
            Form form = FindForm();
            if (result != DialogResult.None && form != null && !form.IsDisposed)
                form.DialogResult = result;
        }

        private void OnClickAnimationFrame(object sender, ColorMorphingAnimationEventArgs e)
        {
            // The last frame reaches BackColor, which ends the animated background.
            m_animationBackColor = e.Color;
            m_animating = e.Color.ToArgb() != Color.FromArgb(BackColor.R, BackColor.G, BackColor.B).ToArgb();
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                SetPushedDown(true);
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                SetPushedDown(false);
            }
            base.OnKeyUp(e);
        }

        private void SetPushedDown(bool pushedDown)
        {
            if (m_pushedDown != pushedDown)
            {
                m_pushedDown = pushedDown;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image skin = m_pushedDown ? m_pressedButtonImage : m_hover ? m_hoverButtonImage : m_normalButtonImage;
            if (m_buttonDrawingMode == DrawingMode.Custom && (skin ?? m_normalButtonImage) != null)
            {
                e.Graphics.DrawImage(skin ?? m_normalButtonImage, ClientRectangle);
            }
            else if (m_pushedDown)
            {
                DrawDownButton(e.Graphics);
            }
            else
            {
                DrawUpButton(e.Graphics);
            }
            if (Image != null)
            {
                DrawImage(e.Graphics);
            }
            DrawText(e.Graphics);
        }

        protected virtual void DrawUpButton(Graphics g)
        {
            using (Brush brush = new SolidBrush(m_animating ? m_animationBackColor : BackColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Raised);
        }

        protected virtual void DrawDownButton(Graphics g)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
        }

        /// <summary>
        /// Draws Image where ImageAlign puts it, shifted one pixel down while pressed.
        /// </summary>
        protected void DrawImage(Graphics g)
        {
            Rectangle bounds = AlignRectangle(ClientRectangle, Image.Size, ImageAlign);
            if (m_pushedDown)
            {
                bounds.Offset(0, 1);
            }
            if (Enabled)
            {
                g.DrawImage(Image, bounds);
            }
            else if (m_disabledButtonImage != null)
            {
                g.DrawImage(m_disabledButtonImage, bounds);
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, Image, bounds.X, bounds.Y, BackColor);
            }
        }

        /// <summary>
        /// Draws Text where TextAlign puts it, grey when disabled, shifted one pixel down while
        /// pressed.
        /// </summary>
        protected void DrawText(Graphics g)
        {
            Rectangle bounds = ClientRectangle;
            if (m_pushedDown)
            {
                bounds.Offset(0, 1);
            }
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(g, Text, Font, bounds, color, ToTextFormatFlags(TextAlign) | TextFormatFlags.WordBreak);
        }

        private static Rectangle AlignRectangle(Rectangle area, Size size, ContentAlignment alignment)
        {
            int x = area.X + (area.Width - size.Width) / 2;
            int y = area.Y + (area.Height - size.Height) / 2;
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
            {
                x = area.X;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = area.Right - size.Width;
            }
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
            {
                y = area.Y;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = area.Bottom - size.Height;
            }
            return new Rectangle(new Point(x, y), size);
        }

        private static TextFormatFlags ToTextFormatFlags(ContentAlignment alignment)
        {
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
            {
                flags = (flags & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Left;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                flags = (flags & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Right;
            }
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
            {
                flags = (flags & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.Top;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                flags = (flags & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.Bottom;
            }
            return flags;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_clickAnimation != null)
            {
                m_clickAnimation.ProcessFrame -= OnClickAnimationFrame;
                m_clickAnimation = null;
            }
            if (disposing && m_buttonKeypadManager != null)
            {
                m_buttonKeypadManager.Dispose();
                m_buttonKeypadManager = null;
            }
            base.Dispose(disposing);
        }

        // Designers bracket the control's initialisation with these; it needs nothing done at either end.
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
