/*
 * Draws a radio button from six preloaded state images, with text and a focus rectangle, into an
 * off-screen bitmap and copies it to the screen. The image set is loaded once per type by the
 * static constructor, and each paint picks one image from the checked, enabled and pressed state.
 * The mouse handlers keep two flags that make a button show as pressed only while the left button
 * is held inside it. ScaleControl stores the DPI factor that image lookup uses, so scaling must
 * happen before a scaled image is wanted. CheckedChangedCommitted is raised only when a mouse
 * release checks a button that was unchecked.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// A class that renders a radio button object in the Ralsanex Style.
    /// </summary>
    public sealed class XRadioButton : RadioButton
    {
        #region Constants And Fields

        /// <summary>
        /// Gap in pixels between the right edge of the state image and the start of the text.
        /// </summary>
        private const int BitmapTextSeperationWidth = 4;

        private ScaleFactor m_scaleFactor = new ScaleFactor();

        /// <summary>
        /// Static, so it is shared by all instances, and every new instance writes it again in its
        /// constructor.
        /// </summary>
        private static Color m_disabledForeColor;

        /// <summary>
        /// Set while the left button is held and the pointer is inside the client area;
        /// GetBitmapForCurrentState shows the clicked image only when this and m_isMouseDown are
        /// both true.
        /// </summary>
        private bool m_isPressed = false;
        private bool m_isMouseDown = false;

        /// <summary>
        /// One entry per state image, indexed by the integer value of RadioButtonState; the array
        /// holds six slots, so only state values 0 to 5 can be looked up.
        /// </summary>
        private static readonly ScaledImages[] s_images = new ScaledImages[6];

        #endregion

        #region Initialization

        // Static Constructor
        static XRadioButton()
        {
            for (int i = 0; i < s_images.Length; i++)
            {
                // The index is formatted with two digits, so slot 3 loads the resource named
                // "Radio03" from both the normal and the 125 resource sets.
                string imageIdentifier = string.Format("Radio{0:00}", i);

                s_images[i] = new ScaledImages
                                {
                                    OriginalImage = (Image)Properties.PlatformDependantResources.ResourceManager.GetObject(imageIdentifier),
                                    ScaledImage125 = (Image)Properties.PlatformDependantResources125.ResourceManager.GetObject(imageIdentifier),
                                };
            }
        }

        // Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="XRadioButton"/> class.
        /// </summary>
        public XRadioButton()
        {
            ForeColor = RalsanexColors.NormalText;
            BackColor = RalsanexColors.WindowBackground;

            // Overwrites the shared static colour for every instance already created.
            m_disabledForeColor = RalsanexColors.DisabledText;

            Font = new Font("Tahoma", 9f);
        }

        #endregion

        #region Events

        /// <summary>
        /// This event is only fired when CheckedChanged is fired and the user checked the radio.
        /// </summary>
        public event EventHandler CheckedChangedCommitted;

        // <summary>
        // Raises the CheckedChangedCommitted event.
        // </summary>
        // <param name="e">Event arguments.</param>
        private void OnCheckedChangedCommitted(EventArgs e)
        {
            if (CheckedChangedCommitted != null)
            {
                CheckedChangedCommitted(this, e);
            }
        }

        #endregion

        private ScaleFactor ScaleFactor
        {
            get
            {
                return m_scaleFactor;
            }
        }
        #region Protected Methods

        /// <summary>
        /// Processes dialog keys.
        /// </summary>
        /// <param name="keyData">One of the Keys values that represents the key to process.</param>
        /// <returns>True if the character was processed by the control; otherwise, false.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Every key, the four arrow keys included, is handed to the base handling, so arrow
            // navigation between radio buttons behaves as in a plain RadioButton.
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Left:
                    return base.ProcessDialogKey(keyData);

                default:
                    return base.ProcessDialogKey(keyData);
            }
        }

        // <summary>
        // Raises the OnPaintBackground event.
        // </summary>
        // <param name="e">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Raises the PaintFrame event.
        /// </summary>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A hidden control paints nothing.
            if (!Visible)
            {
                return;
            }

            const int bitmapTextSeperationWidth = BitmapTextSeperationWidth;

            if (Width > 0 && Height > 0)
            {
                // Everything is drawn into a buffer the size of the control first and then copied
                // in one DrawImage call; the Width and Height check above keeps a zero-sized
                // control from creating the bitmap.
                using (var bmpBuffer = new Bitmap(Width, Height))
                {
                    using (Graphics g = Graphics.FromImage(bmpBuffer))
                    {
                        // This fill takes the place of the empty OnPaintBackground.
                        Ralsanex.Kernos.UI.WinForms.GraphicHelper.Clear(g, BackColor);

                        // Get Image
                        Image bitmap = GetBitmapForCurrentState();

                        var imageAttributes = new ImageAttributes();
                        // Magenta pixels in the state image are not drawn, so BackColor shows
                        // through them.
                        imageAttributes.SetColorKey(Color.Magenta, Color.Magenta);

                        // The image is centred vertically with integer division: for Height 20 and
                        // an image 13 high the top is 10 - 6 = 4.
                        g.DrawImage(
                            bitmap,
                            new Rectangle(0, Height / 2 - bitmap.Height / 2, Width, Height),
                            0,
                            0,
                            Width,
                            Height,
                            GraphicsUnit.Pixel,
                            imageAttributes
                        );
                        imageAttributes.Dispose();

                        // For an image 13 pixels wide the text starts at x = 17.
                        int textX = bitmap.Width + bitmapTextSeperationWidth;

                        if (!string.IsNullOrEmpty(Text))
                        {
                            // A disabled control draws its text in the shared disabled colour
                            // instead of ForeColor.
                            using (Brush textBrush = Enabled ? new SolidBrush(ForeColor) : new SolidBrush(m_disabledForeColor))
                            {
                                var textBounds = new Rectangle(textX, 0, Width - textX, Height);

                                using (var textFormat = new StringFormat
                                {
                                    Alignment = StringAlignment.Near,
                                    LineAlignment = StringAlignment.Center
                                })
                                {
                                    g.DrawString(Text, Font, textBrush, textBounds, textFormat);
                                }
                            }
                        }

                        if (Enabled && Focused)
                        {
                            // An empty Text is measured as "?", so the focus rectangle still has a
                            // visible width.
                            string textForBounds = string.IsNullOrEmpty(Text) ? "?" : Text;

                            SizeF textSize = e.Graphics.MeasureString(textForBounds, Font);

                            // The rectangle starts 2 pixels left of the text and is 4 pixels wider
                            // than the measured text, which leaves a 2-pixel margin on each side.
                            var focusRectangle = new Rectangle(textX - 2, 1, (int)(Math.Ceiling(textSize.Width) + 4), Height - 2);
                            ControlPaint.DrawFocusRectangle(g, focusRectangle);
                        }

                        e.Graphics.DrawImage(bmpBuffer, ClientRectangle.X, ClientRectangle.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Raises the OnMouseDown event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a left press on a visible, enabled control starts the pressed state; Invalidate
            // repaints with the clicked image.
            if (Visible && Enabled && e.Button == MouseButtons.Left)
            {
                m_isMouseDown = true;
                m_isPressed = true;
                Focus();
                Invalidate();
            }
        }

        /// <summary>
        /// Raises the OnMouseMove event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (Visible && Enabled && e.Button == MouseButtons.Left)
            {
                if (m_isMouseDown && m_isPressed)
                {
                    Rectangle bounds = ClientRectangle;
                    
                    // Dragging outside the client area clears the pressed flag, so the normal
                    // image returns while the button is still held.
                    if (!bounds.Contains(e.X, e.Y))
                    {
                        m_isPressed = false;
                        Invalidate();
                    }
                }

                // Dragging back inside while the button is still held restores the pressed look.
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

        /// <summary>
        /// Raises the OnMouseUp event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The check is committed only if the release happens while the pointer is still inside
            // and the button was unchecked, so releasing over an already checked button raises no
            // event.
            if (m_isMouseDown && m_isPressed && !Checked)
            {
                Checked = true;

                OnCheckedChangedCommitted(EventArgs.Empty);
            }

            // Both flags are reset on every release, wherever it happens, so the next paint uses
            // the normal image.
            m_isPressed = false;
            m_isMouseDown = false;
            Invalidate();
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Keeps the factor for GetProperRadioButton before the base class rescales the bounds.
            m_scaleFactor = ScaleFactor.FromRelative(factor, specified);
            OnScaleControl(factor, specified);
        }

        private void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }
        #endregion

        private Image GetBitmapForCurrentState()
        {
            // Checked is tested first, and within each branch disabled takes priority over
            // pressed, so a disabled button never shows a clicked image.
            if (Checked)
            {
                if (!Enabled)
                {
                    return GetProperRadioButton(RadioButtonState.CheckedDisabled, ScaleFactor);
                }
                if (m_isMouseDown && m_isPressed)
                {
                    return GetProperRadioButton(RadioButtonState.CheckedClicked, ScaleFactor);
                }
                
                return GetProperRadioButton(RadioButtonState.CheckedNormal, ScaleFactor);
            }

            if (!Enabled)
            {
                return GetProperRadioButton(RadioButtonState.UncheckedDisabled, ScaleFactor);
            }
            if (m_isMouseDown && m_isPressed)
            {
                return GetProperRadioButton(RadioButtonState.UncheckedClicked, ScaleFactor);
            }

            return GetProperRadioButton(RadioButtonState.UncheckedNormal, ScaleFactor);
        }


        internal static Image GetProperRadioButton(RadioButtonState state, ScaleFactor scaleFactor)
        {

            // Looks up the image set for the state and passes the stored scale factor to
            // GetScaledImage.
            return s_images[(int)state]
                .GetScaledImage(scaleFactor);
        }
    }
}
