/*
 * Shows the word for the unit's Main or Remote role as text drawn into a cached bitmap. The bitmap
 * is built on first paint from the current text, font and colours. Every setter that changes one
 * of those disposes the bitmap and invalidates the control, so the next OnPaint rebuilds it. Text
 * is derived from Role, and assigning it has no effect.
 */
namespace Ralsanex.Oltsx.UI.WinForms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.UI.WinForms;

    /// <summary>
    /// Control that indicates Main or Remote role
    /// </summary>
    public sealed class UnitRoleIndicator : Control
    {
        private UnitRole unitRole = UnitRole.Main;
        private Bitmap roleBmp = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UnitRoleIndicator()
        {
            // These assignments go through the overridden setters, which drop the cached bitmap
            // before one exists.
            this.ForeColor = Color.FromArgb(78, 101, 131);
            this.Font = RalsanexFonts.CreateDefaultBold(18.0F);
            this.TabStop = false;
        }

        /// <summary>
        /// Unit's role.
        /// </summary>
        [DefaultValue(UnitRole.Main)]
        public UnitRole Role
        {
            get { return this.unitRole; }
            set
            {
                // Auto is shown as Main. Assigning the current role does nothing, so there is no
                // rebuild or repaint.
                if (value == UnitRole.Auto)
                {
                    value = UnitRole.Main;
                }

                if (value != this.unitRole)
                {
                    this.unitRole = value;
                    DisposeRoleBitmap();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the control's required size, calculated on its content, such as Text, Font.
        /// </summary>
        public Size RequiredSize
        {
            get
            {
                // Measures with a temporary Graphics created from the control, rounding the text
                // size up.
                using (Graphics gx = this.CreateGraphics())
                {
                    return GetRequiredSize(gx, this.Text);
                }
            }
        }

        /// <summary>
        /// Text.
        /// </summary>
        public override string Text
        {
            // Always one of the two shared role strings: Remote only for UnitRole.Remote, Main
            // otherwise.
            get { return this.unitRole == UnitRole.Remote ? Ralsanex.Oltsx.SharedResources.Remote : Ralsanex.Oltsx.SharedResources.Main; }
            set { /* ignore */ }
        }

        #region Colors

        /// <summary>
        /// Background color.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                // Assigning the same colour is ignored, so the cached bitmap survives redundant
                // assignments. The Font setter has no such check and always rebuilds.
                if (value != base.BackColor)
                {
                    base.BackColor = value;
                    DisposeRoleBitmap();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Foreground color.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                if (value != base.ForeColor)
                {
                    base.ForeColor = value;
                    DisposeRoleBitmap();
                    this.Invalidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Font.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }

            set
            {
                base.Font = value;
                DisposeRoleBitmap();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        /// <param name="disposing">True to dispose managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The cached bitmap is disposed only on explicit disposal, while managed objects
                // may still be used.
                DisposeRoleBitmap();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Do not erase background in order to avoid flickering..
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Draw meter using double buffering..
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.roleBmp == null)
            {
                // Built lazily here, after any setter has cleared it.
                this.CreateRoleBitmap();
            }

            // The bitmap is sized to the text, not the control. Because background painting is
            // skipped, area outside it is filled here with the background colour.
            using (Region outside = new Region(this.ClientRectangle))
            {
                outside.Exclude(new Rectangle(0, 0, this.roleBmp.Width, this.roleBmp.Height));
                using (SolidBrush back = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRegion(back, outside);
                }
            }

            e.Graphics.DrawImage(this.roleBmp, 0, 0);
            base.OnPaint(e);
        }

        private void CreateRoleBitmap()
        {
            // Clears any earlier bitmap before allocating a new one.
            DisposeRoleBitmap();
            using (Graphics gx = this.CreateGraphics())
            {
                string text = this.Text;

                // Sized to the measured text rounded up; for example, 52.3 x 27.1 becomes 53 x 28.
                // The text is then drawn on the background colour, offset by DPI-scaled 3 and 2
                // pixels.
                Size size = this.GetRequiredSize(gx, text);
                this.roleBmp = new Bitmap(size.Width, size.Height);
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    using (Graphics gxBmp = Graphics.FromImage(this.roleBmp))
                    {
                        gxBmp.Clear(this.BackColor);
                        gxBmp.DrawString(text, this.Font, brush, DpiHelper.ScaleX(3), DpiHelper.ScaleY(2));
                    }
                }
            }
        }

        private void DisposeRoleBitmap()
        {
            // Does nothing when no bitmap is cached, so setters and Dispose can call it at any
            // point.
            if (this.roleBmp != null)
            {
                this.roleBmp.Dispose();
                this.roleBmp = null;
            }
        }

        private Size GetRequiredSize(Graphics gx, string text)
        {
            SizeF textSizeF = gx.MeasureString(text, this.Font);
            return new Size((int)Math.Ceiling(textSizeF.Width), (int)Math.Ceiling(textSizeF.Height));
        }
    }
}
