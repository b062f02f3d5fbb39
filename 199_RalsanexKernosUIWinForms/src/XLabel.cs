/*
 * Label that takes the shared default font and colors, can draw a solid border, and shows an image
 * picked from a ScaledImages set for its current scale. Whenever WinForms scales the control, the
 * scale factor is updated and the image is picked again. A change in the image set does the same
 * through its ImageChanged event. Subclasses hook into scaling through OnScaleControl, because
 * ScaleControl itself is sealed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XLabel : Label
    {
        private bool m_drawCustomBorder;
        private Color m_customBorderColor = SystemColors.ControlDark;
        private ScaledImages m_scaledImages = new ScaledImages();
        private ScaleFactor _scaleFactor = new ScaleFactor();
        public XLabel()
        {
            // Picks the text color for the current enabled state; OnEnabledChanged keeps it in
            // step afterwards.
            if (Enabled)
            {
                ForeColor = RalsanexColors.NormalText;
            }
            else
            {
                ForeColor = RalsanexColors.DisabledText;
            }

            BackColor = RalsanexColors.WindowBack;
            Font = RalsanexFonts.CreateDefault();

            m_scaledImages.ImageChanged += OnScaledImagesCommitted;
        }
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            if (Enabled)
            {
                ForeColor = RalsanexColors.NormalText;
            }
            else
            {
                ForeColor = RalsanexColors.DisabledText;
            }
            // The color is set before the base call so that EnabledChanged handlers already see
            // the matching color.
            base.OnEnabledChanged(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the image set so that the set keeps no reference to this label.
                m_scaledImages.ImageChanged -= OnScaledImagesCommitted;
            }
            base.Dispose(disposing);
        }
        protected ScaleFactor ScaleFactor
        {
            get { return _scaleFactor; }
            set { _scaleFactor = value; }
        }
        [DefaultValue(false)]
        public bool DrawCustomBorder
        {
            get
            {
                return m_drawCustomBorder;
            }
            set
            {
                if (m_drawCustomBorder != value)
                {
                    m_drawCustomBorder = value;
                    // Setting the same value does nothing; a real change repaints so the border
                    // appears or disappears.
                    Invalidate();
                }
            }
        }
        [DefaultValue(typeof(Color), "ControlDark")]
        public Color CustomBorderColor
        {
            get
            {
                return m_customBorderColor;
            }
            set
            {
                if (m_customBorderColor != value)
                {
                    m_customBorderColor = value;
                    Invalidate();
                }
            }
        }
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScaledImages ScaledImages
        {
            get { return m_scaledImages; }
            set
            {
                // Moves the ImageChanged subscription to the new set and shows its image at the
                // current scale at once.
                m_scaledImages.ImageChanged -= OnScaledImagesCommitted;
                m_scaledImages = value;
                m_scaledImages.ImageChanged += OnScaledImagesCommitted;

                Image = m_scaledImages.GetScaledImage(_scaleFactor);
            }
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_drawCustomBorder)
            {
                // Drawn after the base paint so the border lies on top of the text and image.
                ControlPaint.DrawBorder(e.Graphics, this.DisplayRectangle, m_customBorderColor, ButtonBorderStyle.Solid);
            }
        }
        protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The incoming factor is folded into the stored one before the image is chosen, so the
            // image matches the scale being applied.
            _scaleFactor = _scaleFactor.FromRelative(factor, specified);
            Image = m_scaledImages.GetScaledImage(_scaleFactor);
            // Derived classes override OnScaleControl; the base layout scaling happens only if
            // that override calls down to this one.
            OnScaleControl(factor, specified);
        }
        protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
        }
        private void OnScaledImagesCommitted(object sender, System.EventArgs e)
        {
            Image = m_scaledImages.GetScaledImage(_scaleFactor);
        }
    }
}
