/*
 * Paints a RadioButton subclass itself from six shared image sets, loaded once and indexed by
 * RadioButtonState. The scale factor captured in ScaleControl sizes those images. The mouse
 * overrides do not call the base implementations and track the press with two flags: leaving the
 * client area releases the pressed look, and releasing inside checks the button and raises
 * CheckedChangedCommitted. OnPaint composes the glyph, text and focus rectangle off-screen before
 * copying.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms.Properties;


namespace Ralsanex.Kernos.UI.WinForms
{
    public class XRadioButton : RadioButton
    {
        protected static Color m_disabledForeColor; 
        /// <summary>
        /// Loads Radio00 to Radio05 at 100% and 125%; array position matches (int)RadioButtonState,
        /// so that enum's values must stay within 0 to 5.
        /// </summary>
        static XRadioButton()
        {
            s_images = new ScaledImages[6];

            for (int i = 0; i < 6; i++)
            {
                string name = string.Format("Radio{0:00}", i);
                s_images[i] = new ScaledImages();
                s_images[i].Image100 = (Image)PDResources.ResourceManager.GetObject(name);
                s_images[i].Image125 = (Image)PDResources125.ResourceManager.GetObject(name);
            }
        }

        public XRadioButton()
		{
            ForeColor = RalsanexColors.NormalText;
            BackColor = RalsanexColors.WindowBack;

            // The field is static, so each construction rewrites the one color shared by all
            // instances.
            m_disabledForeColor = RalsanexColors.DisabledText;
            Font = RalsanexFonts.CreateDefault();
        }

        public event System.EventHandler CheckedChangedCommitted;
        
        /// <summary>
        /// Called by OnMouseUp only when a user click checks the button, not on programmatic
        /// changes.
        /// </summary>
        protected virtual void OnCheckedChangedCommitted(System.EventArgs e)
        {
            if (CheckedChangedCommitted != null) CheckedChangedCommitted(this, e);
        }
        
        /// <summary>
        /// Set by a left press on this control and cleared on release; on its own it does not mean
        /// the pointer is still inside.
        /// </summary>
        private bool m_isPressed;
        /// <summary>
        /// True while the press is active and the pointer is inside the client area; both flags are
        /// needed for the clicked image and to commit.
        /// </summary>
        protected bool m_isMouseDown;

        private ScaleFactor m_scaleFactor = new ScaleFactor();
        protected ScaleFactor ScaleFactor { get { return m_scaleFactor; } }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up: break;
                case Keys.Down: break;
                case Keys.Right: break;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!this.Visible) return;
            // Returns early because Bitmap cannot be created with a zero or negative size.
            if (this.Width <= 0 || this.Height <= 0) return;

            using (var buffer = new Bitmap(Width, Height))
            using (var g = Graphics.FromImage(buffer))
            {
                GraphicHelper.Clear(g, BackColor);
                
                var image = GetBitmapForCurrentState();

                var attributes = new System.Drawing.Imaging.ImageAttributes();
                // Pixels exactly equal to Magenta are skipped, letting the cleared BackColor show
                // around the glyph.
                attributes.SetColorKey(Color.Magenta, Color.Magenta);

                g.DrawImage(image,
                    new Rectangle(0, Height / 2 - image.Height / 2, Width, Height),
                    0,
                    0,
                    Width,
                    Height,
                    GraphicsUnit.Pixel,
                    attributes);
                attributes.Dispose();

                // The text starts 4 pixels right of the glyph; a 13-pixel glyph puts it at x = 17.
                int textBuffer = image.Width + 4;

                if (!string.IsNullOrEmpty(Text))
                {
                    using (var brush = Enabled ? new SolidBrush(ForeColor) : new SolidBrush(m_disabledForeColor))
                    {
                        var textRect = new Rectangle(textBuffer, 0, Width - textBuffer, Height);
                        using (var stringFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center })
                        g.DrawString(Text, Font, brush, textRect, stringFormat);
                    }
                }

                if (Enabled && Focused)
                {
                    // "?" is measured when there is no text, so the focus rectangle still has
                    // width.
                    var text = string.IsNullOrEmpty(Text) ? "?" : Text;
                    var size = e.Graphics.MeasureString(text, Font);

                    // The rectangle starts 2 pixels left of the text, extends 2 past its measured
                    // width, and is inset 1 pixel top and bottom.
                    var textRect = new Rectangle(textBuffer - 2, 1, (int)(System.Math.Ceiling(size.Width) + 4), Height - 2);

                    ControlPaint.DrawFocusRectangle(g, textRect);
                }

                e.Graphics.DrawImage(buffer, ClientRectangle.X, ClientRectangle.Y);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // to resolve flickering, we don't even want to paint the Parent's BackGround...
        }
        
        protected const int BitmapTextSeperationWidth = 4;

        static protected ScaledImages[] s_images;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if(this.Visible && this.Enabled && e.Button == MouseButtons.Left)
            {
                m_isMouseDown = true;
                m_isPressed = true;
                Focus();
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.Visible && this.Enabled && e.Button == MouseButtons.Left)
            {
                if (m_isMouseDown && m_isPressed)
                {
                    if (!ClientRectangle.Contains(e.X, e.Y))
                    {
                        m_isPressed = false;
                        Invalidate();
                    }
                }

                if (m_isMouseDown && !m_isPressed)
                {
                    if (ClientRectangle.Contains(e.X, e.Y))
                    {
                        m_isPressed = true;
                        Invalidate();
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only an unchecked button becomes checked; releasing over a checked one just clears
            // the flags.
            if (m_isMouseDown && m_isPressed && !Checked)
            {
                Checked = true;
                OnCheckedChangedCommitted(System.EventArgs.Empty);
            }

            m_isPressed = false;
            m_isMouseDown = false;
            Invalidate();
        }

        /// <summary>
        /// Sealed so the factor is always captured; subclasses override OnScaleControl instead,
        /// which performs the base scaling.
        /// </summary>
        protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            m_scaleFactor = ScaleFactor.FromRelative(factor, specified);

            OnScaleControl(factor, specified);
        }

        protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// Checked is tested first, then disabled, then pressed, so a disabled button never shows
        /// the clicked image.
        /// </summary>
        protected Image GetBitmapForCurrentState()
        {
            if (Checked)
            {
                if (!Enabled)
                {
                    return (GetProperRadioButton(RadioButtonState.CheckedDisabled, ScaleFactor));
                }

                if (m_isMouseDown && m_isPressed)
                {
                    return (GetProperRadioButton(RadioButtonState.CheckedClicked, ScaleFactor));
                }

                return (GetProperRadioButton(RadioButtonState.CheckedNormal, ScaleFactor));
            }

            if (!Enabled)
            {
                return (GetProperRadioButton(RadioButtonState.UncheckedDisabled, ScaleFactor));
            }

            if (m_isMouseDown && m_isPressed)
            {
                return (GetProperRadioButton(RadioButtonState.UncheckedClicked, ScaleFactor));
            }

            return (GetProperRadioButton(RadioButtonState.UncheckedNormal, ScaleFactor));
        }

        /// <summary>
        /// Internal and static, so other classes in the assembly can fetch the same glyphs without
        /// an instance.
        /// </summary>
        internal static Image GetProperRadioButton(RadioButtonState state, ScaleFactor scaleFactor)
        {
            return (s_images[(int)state].GetScaledImage(scaleFactor));
        }
    }
}
