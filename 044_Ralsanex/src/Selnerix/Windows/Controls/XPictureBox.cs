/*
 * Keeps a PictureBox's Image and BackgroundImage in step with the control's scale. Each comes from
 * a ScaledImages holder, asked for the version matching the stored ScaleFactor. Both are refreshed
 * when a holder is assigned, when the control is scaled, and when a holder raises
 * ScaledImagesCommitted. EndInit copies images set directly into empty holders, so those images
 * join the scaling path. Commit handlers move with the holder on each assignment and are removed
 * on Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

// Declared under the Kernos name of Windows.Controls, the one the tree names it by (this half is one namespace with it).
namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// PictureBox whose image and background image scale with the control.
    /// </summary>
    public class XPictureBox : PictureBox, ISupportInitialize
    {
        /// <summary>
        /// This is the scale currently applied, replaced on each ScaleControl call and passed to
        /// every GetScaledImage request.
        /// </summary>
        private ScaleFactor m_scaleFactor = new ScaleFactor();
        /// <summary>
        /// The foreground and background holders are kept separate, each with its own commit
        /// handler.
        /// </summary>
        private ScaledImages m_scaledImages = new ScaledImages();
        private ScaledImages m_scaledBackgroundImages = new ScaledImages();

        #region Construction

        public XPictureBox()
        {
            // Transparent-background support must be enabled before BackColor can be set to
            // Transparent; ResizeRedraw repaints on every size change.
            SetStyle(ControlStyles.SupportsTransparentBackColor,true);
            SetStyle(ControlStyles.ResizeRedraw,true);
            BackColor = Color.Transparent;
            // Handlers are attached here for the default holders; the property setters move them
            // when a holder is replaced.
            m_scaledImages.ScaledImagesCommitted += OnScaledImagesCommitted;
            m_scaledBackgroundImages.ScaledImagesCommitted += OnScaledBackgroundImagesCommitted;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The holders are null-checked because the setters accept null.
                if (m_scaledImages != null)
                {
                    m_scaledImages.ScaledImagesCommitted -= OnScaledImagesCommitted;
                }

                if (m_scaledBackgroundImages != null)
                {
                    m_scaledBackgroundImages.ScaledImagesCommitted -= OnScaledBackgroundImagesCommitted;
                }
            }

            base.Dispose(disposing);
        }

        #endregion Construction

        #region public

        [Category("Appearance")]
        [Description("Image that will scale itself automatically")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ScaledImages AutoScalingImage
        {
            get { return m_scaledImages; }
            set
            {
                // The old holder is unsubscribed first, so its later commits no longer overwrite
                // this control's Image.
                if (m_scaledImages != null)
                {
                    m_scaledImages.ScaledImagesCommitted -= OnScaledImagesCommitted;
                }

                m_scaledImages = value;

                if (m_scaledImages != null)
                {
                    m_scaledImages.ScaledImagesCommitted += OnScaledImagesCommitted;
                    // The new holder's image at the current factor is shown at once; assigning
                    // null clears Image.
                    Image = m_scaledImages.GetScaledImage(m_scaleFactor);
                }
                else
                {
                    Image = null;
                }
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Background Image that will scale itself automatically")]
        public ScaledImages AutoScalingBackgroundImage
        {
            get { return m_scaledBackgroundImages; }
            set
            {
                // This has the same swap order as AutoScalingImage, but applied to the background
                // holder and BackgroundImage.
                if (m_scaledBackgroundImages != null)
                {
                    m_scaledBackgroundImages.ScaledImagesCommitted -= OnScaledBackgroundImagesCommitted;
                }

                m_scaledBackgroundImages = value;

                if (m_scaledBackgroundImages != null)
                {
                    m_scaledBackgroundImages.ScaledImagesCommitted += OnScaledBackgroundImagesCommitted;
                    BackgroundImage = m_scaledBackgroundImages.GetScaledImage(m_scaleFactor);
                }
                else
                {
                    BackgroundImage = null;
                }
            }
        }
        #endregion public

        #region Control Member Overrides

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The stored factor is replaced by one computed from itself and this call's relative
            // factor and bounds. Both images are then re-fetched for it before the base class
            // rescales the control.
            m_scaleFactor = m_scaleFactor.FromRelative(factor, specified);
            if (m_scaledImages != null)
                Image = m_scaledImages.GetScaledImage(m_scaleFactor);
            if (m_scaledBackgroundImages != null)
                BackgroundImage = m_scaledBackgroundImages.GetScaledImage(m_scaleFactor);
            base.ScaleControl(factor, specified);
        }

        #endregion Member Overrides

        #region ISupportInitialize Members

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            // This seeds only a holder that has no original yet, so an image already given to the
            // holder is not overwritten by the directly set one.
            if (Image != null && m_scaledImages != null && m_scaledImages.OriginalImage == null)
            {
                m_scaledImages.OriginalImage = Image;
            }

            if (BackgroundImage != null && m_scaledBackgroundImages != null && m_scaledBackgroundImages.OriginalImage == null)
            {
                m_scaledBackgroundImages.OriginalImage = BackgroundImage;
            }
        }

        #endregion ISupportInitialize Members

        #region Event Handlers

        /// <summary>
        /// When the holder's images change, the image for the current factor is fetched again.
        /// </summary>
        private void OnScaledImagesCommitted(object sender, EventArgs e)
        {
            Image = m_scaledImages.GetScaledImage(m_scaleFactor);
        }

        private void OnScaledBackgroundImagesCommitted(object sender, EventArgs e)
        {
            BackgroundImage = m_scaledBackgroundImages.GetScaledImage(m_scaleFactor);
        }

        #endregion Event Handlers
    }
}
