/*
 * A check box control that draws itself and keeps its own check state, which can be checked,
 * unchecked or indeterminate. It draws one of twelve shared bitmaps, each loaded in a 100 and a
 * 125 resource variant. The mouse and Space-key handlers share a pressed flag and an inside-bounds
 * flag. A release that comes while the control is pressed and the pointer is inside flips the
 * state and raises CheckStateChanged. OnPaint picks an image from the state, Enabled, the pressed
 * flags and Focused, then draws it and the text off-screen before copying the result to the
 * screen.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms.Properties;

namespace Ralsanex.Kernos.UI.WinForms
{

    public class XCheckBox : Control
    {
        /// <summary>
        /// True while a left-button drag stays within the client area. Keyboard and mouse presses
        /// reset it to true, so a release only fails to toggle after the pointer has left the
        /// control.
        /// </summary>
        private bool hitTest = true;
        /// <summary>
        /// Set by a left-button press or a Space key press. A release acts as a click only while
        /// this is set.
        /// </summary>
        private bool mouseDown;

        /// <summary>
        /// Shared by all instances and indexed as GetProperCheckbox expects. Slots 0–3 are
        /// unchecked, 4–7 checked and 8–11 indeterminate, each group ordered normal, hover,
        /// clicked, disabled.
        /// </summary>
        private static readonly ScaledImages[] s_images;
        /// <summary>
        /// Only the CheckState setter can store Indeterminate. A click or Space toggle turns any
        /// state other than Checked into Checked, so Indeterminate becomes Checked.
        /// </summary>
        private CheckState checkState;
        /// <summary>
        /// Replaced in ScaleControl and passed to every image lookup during painting.
        /// </summary>
        private ScaleFactor _scaleFactor = new ScaleFactor();

        static XCheckBox()
        {
            // Resource names use two-digit numbers, so i = 3 loads "CheckBox03" from both resource
            // sets.
            s_images = new ScaledImages[12];
            for (var i = 0; i < 12 ; i ++ )
            {
                var name = $"CheckBox{i:00}";
                s_images[i] = new ScaledImages
                {
                    Image100 = (Bitmap)PDResources.ResourceManager.GetObject(name),
                    Image125 = (Bitmap)PDResources125.ResourceManager.GetObject(name)
                };
            }
        }

        public XCheckBox()
        {
            // Lets BackColor carry an alpha value, which the base Control would otherwise reject.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            ForeColor = RalsanexColors.NormalText;
            BackColor = RalsanexColors.WindowBack;
            Font = RalsanexFonts.CreateDefault();
        }

        /// <summary>
        /// Maps each of the twelve enum values to its fixed slot in s_images. Any other value
        /// returns null.
        /// </summary>
        internal static Image GetProperCheckbox(CheckboxState state, ScaleFactor factor)
        {
            switch (state)
            {
                case CheckboxState.UncheckedNormal:
                    return s_images[0].GetScaledImage(factor);
                case CheckboxState.UncheckedHover:
                    return s_images[1].GetScaledImage(factor);
                case CheckboxState.UncheckedClicked:
                    return s_images[2].GetScaledImage(factor);
                case CheckboxState.UncheckedDisabled:
                    return s_images[3].GetScaledImage(factor);
                case CheckboxState.CheckedNormal:
                    return s_images[4].GetScaledImage(factor);
                case CheckboxState.CheckedHover:
                    return s_images[5].GetScaledImage(factor);
                case CheckboxState.CheckedClicked:
                    return s_images[6].GetScaledImage(factor);
                case CheckboxState.CheckedDisabled:
                    return s_images[7].GetScaledImage(factor);
                case CheckboxState.UnknownNormal:
                    return s_images[8].GetScaledImage(factor);
                case CheckboxState.UnknownHover:
                    return s_images[9].GetScaledImage(factor);
                case CheckboxState.UnknownClicked:
                    return s_images[10].GetScaledImage(factor);
                case CheckboxState.UnknownDisabled:
                    return s_images[11].GetScaledImage(factor);

                default:
                    return null;
            }
        }

        public event EventHandler CheckStateChanged;

        /// <summary>
        /// A protected method that raises the <see cref="CheckStateChanged"/> event.
        /// </summary>
        protected virtual void OnCheckStateChanged(EventArgs e)
        {
            // The null check keeps the raise from throwing when nothing is subscribed.
            if (CheckStateChanged != null)
            {
                CheckStateChanged(this, e);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Taking focus on click lets a later Space press reach OnKeyDown and makes painting
            // use the focused image.
            Focus();
            base.OnClick(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The disabled images depend on Enabled, so the control must repaint.
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focused selects the hover image, so gaining focus needs a repaint.
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // When disabled, key events are swallowed entirely, including the base call that
            // raises KeyDown.
            if (Enabled)
            {
                // Change appearance and save key is was pressed.
                if (e.KeyCode == Keys.Space)
                {
                    // Space behaves like a mouse press. hitTest is forced true because a key press
                    // has no pointer position.
                    mouseDown = true;
                    hitTest = true;
                    Invalidate();
                }
                else
                {
                    // Any other key cancels a pending Space press, so releasing Space afterwards
                    // does not toggle.
                    mouseDown = false;
                }
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (Enabled)
            {
                // Change appearance and raise event if key was up.
                if (mouseDown && e.KeyCode == Keys.Space)
                {
                    // Checked becomes Unchecked, and every other state becomes Checked. The event
                    // fires before the repaint is requested.
                    checkState = checkState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    OnCheckStateChanged(EventArgs.Empty);
                    Invalidate();
                }
                // Only a Space release clears the pressed flag. Other key releases leave it as it
                // is.
                if (e.KeyCode == Keys.Space)
                    mouseDown = false;
                base.OnKeyUp(e);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled)
            {
                // Change appearance and save button is down.
                if (e.Button == MouseButtons.Left)
                {
                    // A left press marks the control pressed and assumes the pointer is inside,
                    // since the press happened on the control.
                    mouseDown = true;
                    hitTest = true;
                    Invalidate();
                }
                else
                {
                    // Other buttons cancel a pressed state, so a later left release will not
                    // toggle.
                    mouseDown = false;
                }
                base.OnMouseDown(e);
            }
        }
        /// <summary>
        /// Runs even when disabled and reacts only to left-button drags. The bounds test is
        /// inclusive at the far edge, so with Width 100, X = 100 counts as inside and X = 101 as
        /// outside.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // If we are saying that the button is down...
            if (e.Button == MouseButtons.Left)
            {
                // ...then check and see if the mouse is inside or outside.
                if ((e.X < 0) || (e.X > ClientSize.Width) || (e.Y < 0) || (e.Y > ClientSize.Height))
                {
                    // Repaints only when the pointer crosses the edge, not on every move.
                    if (hitTest)
                    {
                        Invalidate();
                    }
                    hitTest = false;
                }
                else
                {
                    if (!hitTest)
                    {
                        Invalidate();
                    }
                    hitTest = true;
                }
            }
            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Enabled)
            {
                // Change appearance and raise event if button was down and it's raised while in -> button was released.
                if (mouseDown && hitTest)
                {
                    checkState = checkState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    OnCheckStateChanged(EventArgs.Empty);
                    Invalidate();
                }
                // Cleared on every enabled release, whatever the button or position.
                mouseDown = false;
                base.OnMouseUp(e);
            }
        }
        /// <summary>
        /// Within each state, disabled wins over pressed-and-inside, which wins over focused (shown
        /// with the hover image), which wins over normal.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Image correctImage;
            if (checkState == CheckState.Unchecked)
            {
                if (!Enabled)
                {
                    correctImage = GetProperCheckbox(CheckboxState.UncheckedDisabled, _scaleFactor);
                }
                else if (mouseDown && hitTest)
                {
                    correctImage = GetProperCheckbox(CheckboxState.UncheckedClicked, _scaleFactor);
                }
                else if (Focused)
                {
                    correctImage = GetProperCheckbox(CheckboxState.UncheckedHover, _scaleFactor);
                }
                else
                {
                    correctImage = GetProperCheckbox(CheckboxState.UncheckedNormal, _scaleFactor);
                }
            }
            else if (checkState == CheckState.Checked)
            {
                if (!Enabled)
                {
                    correctImage = GetProperCheckbox(CheckboxState.CheckedDisabled, _scaleFactor);
                }
                else if (mouseDown && hitTest)
                {
                    correctImage = GetProperCheckbox(CheckboxState.CheckedClicked, _scaleFactor);
                }
                else if (Focused)
                {
                    correctImage = GetProperCheckbox(CheckboxState.CheckedHover, _scaleFactor);
                }
                else
                {
                    correctImage = GetProperCheckbox(CheckboxState.CheckedNormal, _scaleFactor);
                }
            }
            else
            {
                if (!Enabled)
                {
                    correctImage = GetProperCheckbox(CheckboxState.UnknownDisabled, _scaleFactor);
                }
                else if (mouseDown && hitTest)
                {
                    correctImage = GetProperCheckbox(CheckboxState.UnknownClicked, _scaleFactor);
                }
                else if (Focused)
                {
                    correctImage = GetProperCheckbox(CheckboxState.UnknownHover, _scaleFactor);
                }
                else
                {
                    correctImage = GetProperCheckbox(CheckboxState.UnknownNormal, _scaleFactor);
                }
            }

            // Skips painting at zero width or height, where creating the Bitmap would throw
            // ArgumentException.
            if (ClientSize.Width > 0)
            {
                if (ClientSize.Height > 0)
                {
                    // Create temp graphics to prevent flicker.
                    using (Bitmap bitmap = new Bitmap(ClientSize.Width, ClientSize.Height))
                    {
                        using (Graphics memoryGrfx = Graphics.FromImage(bitmap))
                        {
                            try
                            {
                                // If clearing the off-screen surface throws ExternalException,
                                // this frame is left unpainted.
                                memoryGrfx.Clear(BackColor);
                            }
                            catch (ExternalException)
                            {
                                return;
                            }

                            // The image sits at the left edge, centred vertically at its own pixel
                            // size. For example, a 24-pixel-high control and a 16-pixel image give
                            // a top of 12 - 8 = 4.
                            memoryGrfx.DrawImage(correctImage, new Rectangle(0, bitmap.Height / 2 - correctImage.Height / 2, correctImage.Width, correctImage.Height), 0, 0, correctImage.Width, correctImage.Height, GraphicsUnit.Pixel);

                            // draw the text
                            var textTop = Math.Max(0, ((bitmap.Height - memoryGrfx.MeasureString(Text, Font).Height) / 2));

                            // Disabled text uses the system gray text colour instead of ForeColor.
                            using (var sb = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                            {
                                // The text starts 4 pixels right of the image. Its top is centred
                                // and clamped at 0, so for a height of 24 and text 15 high,
                                // textTop = 4.5.
                                memoryGrfx.DrawString(Text, Font, sb, correctImage.Width + 4, textTop);
                            }

                            // Call the OnPaint method of the base class.
                            base.OnPaint(new PaintEventArgs(memoryGrfx, e.ClipRectangle));

                            // Draw the memory graphics to the screen.
                            e.Graphics.DrawImage(bitmap, 0, 0);
                        }
                    }
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // The image and text are centred on the client height, so any size change moves them.
            Invalidate();
            base.OnResize(e);
        }
        protected override void OnTextChanged(EventArgs e)
        {
            // Text is drawn in OnPaint, so changing it needs a repaint.
            Invalidate();
            base.OnTextChanged(e);
        }
        public bool Checked
        {
            // Reads false for Indeterminate as well as Unchecked.
            get { return checkState == CheckState.Checked; }
            set
            {
                // Setting false while Indeterminate stores Unchecked, which counts as a change and
                // raises the event. Here the repaint is requested before the event, unlike the
                // click path.
                var change = checkState;
                checkState = (value ? CheckState.Checked : CheckState.Unchecked);

                if (change != checkState)
                {
                    Invalidate();
                    OnCheckStateChanged(EventArgs.Empty);
                }
            }
        }
        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                var change = checkState;
                // Any CheckState value is stored as given, and the event is raised only when it
                // differs from the old one.
                checkState = value;

                if (change != checkState)
                {
                    Invalidate();
                    OnCheckStateChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Sealed, so subclasses hook OnScaleControl instead. This keeps the image scale factor
        /// updated before base scaling runs.
        /// </summary>
        protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            _scaleFactor = _scaleFactor.FromRelative(factor, specified);
            OnScaleControl(factor, specified);
        }

        protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }
    }
}
