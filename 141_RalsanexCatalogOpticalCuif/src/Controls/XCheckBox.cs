/*
 * A custom-drawn check box that picks one of twelve bitmaps from its check state, enabled state,
 * pressed state and focus, then draws that bitmap beside its Text. A static constructor loads
 * every bitmap once for all instances, in an original and a 125 variant, and ScaleControl keeps a
 * per-instance scale factor that chooses between them. The mouse and Space key handlers share the
 * mouseDown and hitTest flags, and a release toggles the state only when both are set. Each paint
 * is composed in an off-screen bitmap and then copied to the screen.
 */
namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;

    public class XCheckBox : Control
    {
        #region private variables
        /// <summary>
        /// Backing field for both Checked and CheckState; it starts as the enum default, Unchecked.
        /// </summary>
        private CheckState checkState;

        /// <summary>
        /// Shared by every instance and indexed by GetProperCheckbox: 0 to 3 are unchecked, 4 to 7
        /// checked and 8 to 11 indeterminate, each group ordered Normal, Hover, Clicked, Disabled.
        /// </summary>
        internal static readonly ScaledImages[] s_images;

        /// <summary>
        /// True from a left-button or Space press until its release, and cleared by any other
        /// button or key press in between.
        /// </summary>
        private bool mouseDown;

        /// <summary>
        /// Whether a left-button drag is still inside the client area; each press resets it to
        /// true, so a key press is never blocked by an earlier drag that ended outside.
        /// </summary>
        private bool hitTest = true;

        public event EventHandler CheckStateChanged;

        /// <summary>
        /// Replaced in ScaleControl and passed to GetScaledImage on each paint to choose the bitmap
        /// variant.
        /// </summary>
        Ralsanex.Kernos.Windows.Controls.ScaleFactor _scaleFactor = new Ralsanex.Kernos.Windows.Controls.ScaleFactor();
        #endregion

        #region Constructors
        static XCheckBox()
        {
            s_images = new ScaledImages[12];

            for (int i = 0; i < 12; i++)
            {
                // The two-digit format turns index 7 into "CheckBox07", so names run from
                // CheckBox00 to CheckBox11.
                var name = string.Format("CheckBox{0:00}", i);
                s_images[i] = new ScaledImages()
                {
                    OriginalImage = (Bitmap)Properties.PlatformDependantResources.ResourceManager.GetObject(name),
                    ScaledImage125 = (Bitmap)Properties.PlatformDependantResources125.ResourceManager.GetObject(name),
                };
            }
        }

        public XCheckBox()
        {
            // Allows a BackColor with an alpha component, which the default control style would
            // reject.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.ForeColor = RalsanexColors.NormalText;
			this.BackColor = RalsanexColors.WindowBackground;
		
            #region Default fonts
            // Default font
            this.Font = new Font("Tahoma", 9f);
            #endregion
        }
        #endregion

        #region Public Properties
        public bool Checked
        {
            get
            {
                // Indeterminate reads as false here.
                return checkState == CheckState.Checked;
            }
            set
            {
                var oldState = checkState;

                // False always maps to Unchecked, so setting false on an indeterminate box changes
                // the state and raises the event.
                if (value)
                    checkState = CheckState.Checked;
                else checkState = CheckState.Unchecked;

                // The event fires and a repaint is queued only on a real change, so assigning the
                // current value is silent.
                if (oldState != checkState)
                {
                    this.Invalidate();
                    this.OnCheckStateChanged(EventArgs.Empty);
                }
            }
        }

        public CheckState CheckState
        {
            get
            {
                return checkState;
            }
            set
            {
                var oldState = checkState;
                // Unlike Checked, this accepts Indeterminate; user input never produces that
                // state, it only leaves it.
                checkState = value;

                if (oldState != checkState)
                {
                    this.Invalidate();
                    this.OnCheckStateChanged(EventArgs.Empty);
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Returns the image indicative of the current state of the control.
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
                    // Any value outside the twelve named cases yields null.
                    return null;
            }
        }

        #region Events
        private void OnCheckStateChanged(EventArgs e)
        {
            // Skips raising when there are no subscribers.
            if (CheckStateChanged != null)
                CheckStateChanged(this, e);
        }
        #endregion

        #region Events Override
        protected override void OnClick(EventArgs e)
        {
            // Taking focus makes OnGotFocus repaint, and a focused box draws its Hover image.
            this.Focus();
            base.OnClick(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.Enabled)
            {
                // Space behaves like a left press; any other key cancels a pending Space press, so
                // releasing Space afterwards does not toggle.
                if (e.KeyCode == Keys.Space)
                {
                    this.mouseDown = true;
                    this.hitTest = true;
                    this.Invalidate();
                }
                else
                    this.mouseDown = false;

                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.Enabled)
            {
                if (mouseDown && e.KeyCode == Keys.Space)
                {
                    // Sets the field directly rather than through the setter, so the event is
                    // raised unconditionally; Indeterminate becomes Checked because it is not
                    // Checked.
                    this.checkState = checkState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    this.OnCheckStateChanged(EventArgs.Empty);
                    this.Invalidate();
                }

                // Only a Space release ends the keyboard press; other key releases leave mouseDown
                // as it was.
                if (e.KeyCode == Keys.Space)
                    this.mouseDown = false;

                base.OnKeyUp(e);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.Enabled)
            {
                // Pressing another button cancels a pending left press.
                if (e.Button == MouseButtons.Left)
                {
                    this.mouseDown = true;
                    this.hitTest = true;
                    this.Invalidate();
                }
                else
                    this.mouseDown = false;

                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The edges use > rather than >=, so X equal to Width still counts as inside.
                // Moves without the left button leave hitTest alone.
                if (e.X < 0 ||
                    e.X > this.ClientSize.Width ||
                    e.Y < 0 ||
                    e.Y > this.ClientSize.Height)
                {
                    // Repaints only when crossing the boundary, switching between the Clicked
                    // image and the unpressed image, not on every move.
                    if (this.hitTest)
                        this.Invalidate();

                    this.hitTest = false;
                }
                else
                {
                    if (!this.hitTest)
                        this.Invalidate();

                    this.hitTest = true;
                }
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.Enabled)
            {
                // Releasing outside the client area cancels the toggle, and mouseDown is still
                // cleared below.
                if (mouseDown && hitTest)
                {
                    // Same toggle as the Space key release, with Indeterminate becoming Checked.
                    this.checkState = checkState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    this.OnCheckStateChanged(EventArgs.Empty);
                    this.Invalidate();
                }

                this.mouseDown = false;

                base.OnMouseUp(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image;
            // In each state the priority is disabled, then pressed, then focused, then normal;
            // Focused selects the Hover image.
            if (checkState == CheckState.Unchecked)
            {
                if (!this.Enabled)
                    image = GetProperCheckbox(CheckboxState.UncheckedDisabled, this._scaleFactor);

                else if (this.mouseDown && this.hitTest)
                    image = GetProperCheckbox(CheckboxState.UncheckedClicked, this._scaleFactor);

                else if (this.Focused)
                    image = GetProperCheckbox(CheckboxState.UncheckedHover, this._scaleFactor);

                else image = GetProperCheckbox(CheckboxState.UncheckedNormal, this._scaleFactor);
            }
            else if (checkState == CheckState.Checked)
            {
                if (!this.Enabled)
                    image = GetProperCheckbox(CheckboxState.CheckedDisabled, this._scaleFactor);

                else if (this.mouseDown && this.hitTest)
                    image = GetProperCheckbox(CheckboxState.CheckedClicked, this._scaleFactor);

                else if (this.Focused)
                    image = GetProperCheckbox(CheckboxState.CheckedHover, this._scaleFactor);

                else image = GetProperCheckbox(CheckboxState.CheckedNormal, this._scaleFactor);
            }
            else
            {
                if (!this.Enabled)
                    image = GetProperCheckbox(CheckboxState.UnknownDisabled, this._scaleFactor);

                else if (this.mouseDown)
                    image = GetProperCheckbox(CheckboxState.UnknownClicked, this._scaleFactor);

                else if (this.Focused)
                    image = GetProperCheckbox(CheckboxState.UnknownHover, this._scaleFactor);

                else image = GetProperCheckbox(CheckboxState.UnknownNormal, this._scaleFactor);
            }

            // Bitmap cannot be created with a zero width or height, so a collapsed control paints
            // nothing.
            if (this.ClientSize.Width > 0 && this.ClientSize.Height > 0)
            {
                using (var clipImage = new Bitmap(this.ClientSize.Width, this.ClientSize.Height))
                {
                    using (var clipGraphics = Graphics.FromImage(clipImage))
                    {
                        Ralsanex.Kernos.UI.WinForms.GraphicHelper.Clear(clipGraphics, BackColor);
                        // The image is centred vertically with integer division: a client height
                        // of 20 and an image height of 13 give 10 - 6 = 4.
                        clipGraphics.DrawImage(image, 0, (clipImage.Height / 2) - (image.Height / 2));

                        // The text is centred on the measured height and clamped to 0 when it is
                        // taller than the control, starting 4 pixels right of the image.
                        float y = Math.Max(0f, (clipImage.Height - clipGraphics.MeasureString(Text, Font).Height) / 2f);
                        using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText ))
                            clipGraphics.DrawString(Text, Font, brush, image.Width + 4f, y);

                        // Paint subscribers receive the off-screen graphics, so their drawing
                        // lands in the bitmap before the single copy to the screen.
                        base.OnPaint(new PaintEventArgs(clipGraphics, e.ClipRectangle));
                        e.Graphics.DrawImage(clipImage, 0, 0);
                    }

                }
            }
        }

        /// <summary>
        /// Layout depends on the client size, so the whole control is redrawn.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.Invalidate();
            base.OnResize(e);
        }
        
        /// <summary>
        /// The text position and content are painted, so a change needs a redraw.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnTextChanged(e);
        }
        #endregion

        /// <summary>
        /// Updates the image scale factor before the base scaling runs; sealing keeps derived
        /// controls from skipping this update.
        /// </summary>
        protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            _scaleFactor = _scaleFactor.FromRelative(factor, specified);
            this.OnScaleControl(factor, specified);
        }

        private void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Performs the standard bounds and font scaling only, without touching _scaleFactor.
            base.ScaleControl(factor, specified);
        }
    }
}
