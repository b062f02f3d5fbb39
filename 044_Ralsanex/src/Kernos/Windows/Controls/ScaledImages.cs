using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Holds an image in several scaled variants and generates a missing variant when demanded.
    /// </summary>
    public sealed class ScaledImages : Component
    {
        private Image m_originalImage;
        private Image m_scaledImage125;
        private Image m_scaledImage150;
        private Image m_scaledImage200;
        private readonly System.Collections.Generic.List<Image> m_generatedImages = new System.Collections.Generic.List<Image>();
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public ScaledImages()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="container">Container to be passed in</param>
        public ScaledImages(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="originalImage">Original Image</param>
        public ScaledImages(Image originalImage)
        {
            InitializeComponent();
            this.m_originalImage = originalImage;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="originalImage">Original Image</param>
        /// <param name="scaledImage125">ScaledImage125</param>
        /// <param name="scaledImage150">ScaledImage150</param>
        /// <param name="scaledImage200">ScaledImage200</param>
        public ScaledImages(Image originalImage,
            Image scaledImage125,
            Image scaledImage150,
            Image scaledImage200)
        {
            InitializeComponent();
            this.m_originalImage = originalImage;
            this.ScaledImage125 = scaledImage125;
            this.ScaledImage150 = scaledImage150;
            this.ScaledImage200 = scaledImage200;
        }

        // fired when any of the image properties are committed new values
        /// <summary>
        /// Fired when the scaled images are committed new values
        /// </summary>
        /// <remarks>Needed for code generation</remarks>
        public event EventHandler ScaledImagesCommitted;

        #endregion Constructor

        /// <summary>
        /// Image that will be used when scaled a 100%
        /// </summary>
        [Category("Appearance")]
        [Description("Image that will be used when scaled a 100%")]
        [DefaultValue(null)]
        public Image OriginalImage
        {
            get { return this.m_originalImage; }
            set
            {
                if (this.m_originalImage != value)
                {
                    ClearGeneratedImages();
                    this.m_originalImage = value;

                    // notify code generator of a property change
                    RaisedScaledImageCommitted();
                }
            }
        }

        /// <summary>
        /// Image that will be used when scaled a 125%
        /// </summary>
        [Category("Appearance")]
        [Description("Image that will be used when scaled a 125%")]
        [DefaultValue(null)]
        public Image ScaledImage125
        {
            get { return this.m_scaledImage125; }
            set
            {
                if (this.m_scaledImage125 != value)
                {
                    ClearGeneratedImages();
                    this.m_scaledImage125 = value;

                    // notify code generator of a property change
                    RaisedScaledImageCommitted();
                }
            }
        }

        /// <summary>
        /// Image that will be used when scaled a 150%
        /// </summary>
        [Category("Appearance")]
        [Description("Image that will be used when scaled a 150%")]
        [DefaultValue(null)]
        public Image ScaledImage150
        {
            get { return this.m_scaledImage150; }
            set
            {
                if (this.m_scaledImage150 != value)
                {
                    ClearGeneratedImages();
                    this.m_scaledImage150 = value;

                    // notify code generator of a property change
                    RaisedScaledImageCommitted();
                }
            }
        }

        /// <summary>
        /// Image to be used when the scaling is 200%
        /// </summary>
        [Category("Appearance")]
        [Description("Image that will be used when scaled a 200%")]
        [DefaultValue(null)]
        public Image ScaledImage200
        {
            get { return this.m_scaledImage200; }
            set
            {
                if (this.m_scaledImage200 != value)
                {
                    ClearGeneratedImages();
                    this.m_scaledImage200 = value;

                    // notify code generator of a property change
                    RaisedScaledImageCommitted();
                }
            }
        }

        /// <summary>
        /// Gets an image associated with this Image properties object
        /// </summary>
        /// <param name="scaleFactor">Scale Factor to be used to scale control images</param>
        /// <returns>Scaled Image</returns>
        public Image GetScaledImage(ScaleFactor scaleFactor)
        {
            // When width scaling is allowed, the width factor is used for both axes, so the
            // variant lookup by height follows the horizontal scaling and keeps the aspect ratio.
            if ((scaleFactor.BoundsSpecified & BoundsSpecified.Width) == BoundsSpecified.Width)
                scaleFactor = new ScaleFactor(new SizeF(scaleFactor.Value.Width, scaleFactor.Value.Width));

            // return the current image, in most cases
            Image returnImage = GetImageFromScaleFactor(scaleFactor);
            if (returnImage != null)
            {
                return returnImage;
            }

            // if the image was not present, then
            // choose an existing image to scale 
            Image inputImage = GetImageToScale(scaleFactor);
            if (inputImage == null)
            {
                return null;
            }

            // Only reached when the chosen slot is empty and another variant exists; with no image
            // at all the result is null.
            Image outputImage = GenerateScaledImage(inputImage, scaleFactor);

            // preset this image or the next scaling
            SetImageFromScaleFactor(scaleFactor, outputImage);
            this.m_generatedImages.Add(outputImage);

            return outputImage;
        }

        /// <summary>
        /// Empties the variants generated from the images set before, so they are generated again
        /// from the new image.
        /// </summary>
        private void ClearGeneratedImages()
        {
            if (this.m_generatedImages.Contains(this.m_originalImage)) this.m_originalImage = null;
            if (this.m_generatedImages.Contains(this.m_scaledImage125)) this.m_scaledImage125 = null;
            if (this.m_generatedImages.Contains(this.m_scaledImage150)) this.m_scaledImage150 = null;
            if (this.m_generatedImages.Contains(this.m_scaledImage200)) this.m_scaledImage200 = null;
            this.m_generatedImages.Clear();
        }

        // This method raises the ScaledImagesCommitted event to 
        // make sure that the designer callback method is called

        /// <summary>
        /// This method raises the ScaledImagesCommitted event to make sure that the designer callback method is called
        /// </summary>
        private void RaisedScaledImageCommitted()
        {
            if (ScaledImagesCommitted != null)
            {
                ScaledImagesCommitted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets an Image that was specified in any of the Image properties
        /// specified by scaleFactor provided.
        /// </summary>
        /// <param name="scaleFactor">Scale Factor to get an image</param>
        /// <returns>Scale image or null if not found</returns>
        private Image GetImageFromScaleFactor(ScaleFactor scaleFactor)
        {
            // Brackets: up to 1.0 is the original, up to 1.25 the 125% variant, up to 1.5 the 150%
            // variant, anything above the 200% variant; e.g. 1.75 maps to 200%.
            if (scaleFactor.Value.Height <= 1.0f)
            {
                return this.OriginalImage;
            }
            if (scaleFactor.Value.Height <= 1.25f)
            {
                return this.ScaledImage125;
            }
            if (scaleFactor.Value.Height <= 1.5f)
            {
                return this.ScaledImage150;
            }
            return this.ScaledImage200;
        }

        /// <summary>
        /// Sets the scaled image provided into an Image property specified by scaleFactor
        /// </summary>
        /// <param name="scaleFactor">Scale Factor to set an image</param>
        /// <param name="image">Image to be set</param>
        private void SetImageFromScaleFactor(ScaleFactor scaleFactor, Image image)
        {
            // Same brackets as GetImageFromScaleFactor, so the generated image is found on the
            // next request for that bracket.
            if (scaleFactor.Value.Height <= 1.0f)
            {
                this.m_originalImage = image;
            }
            else if (scaleFactor.Value.Height <= 1.25f)
            {
                this.m_scaledImage125 = image;
            }
            else if (scaleFactor.Value.Height <= 1.5f)
            {
                this.m_scaledImage150 = image;
            }
            else
            {
                this.m_scaledImage200 = image;
            }
        }

        /// <summary>
        /// Gets the Scale Factor at which the specified image was returned
        /// </summary>
        /// <param name="image">Image to be checked</param>
        /// <returns>Scale Factor</returns>
        private ScaleFactor GetScaleFactorFromImage(Image image)
        {
            // Compares by reference; an image not held in any slot is treated as 200%.
            if (image == this.OriginalImage)
            {
                return new ScaleFactor(new SizeF(1.0f, 1.0f));
            }
            if (image == this.ScaledImage125)
            {
                return new ScaleFactor(new SizeF(1.25f, 1.25f));
            }
            if (image == this.ScaledImage150)
            {
                return new ScaleFactor(new SizeF(1.5f, 1.5f));
            }
            return new ScaleFactor(new SizeF(2.0f, 2.0f));
        }

        /// <summary>
        /// Gets an input image to be used for scaling
        /// </summary>
        /// <param name="outputScaleFactor">SCaling factor for which to scale an image</param>
        /// <returns>Image to be scaled</returns>
        private Image GetImageToScale(ScaleFactor outputScaleFactor)
        {
            // For 100% the larger variants are tried from smallest to largest, since the original
            // slot is empty here.
            if (outputScaleFactor.Value.Height <= 1.0f)
            {
                // if the user wants a smaller image, get whatever image is available
                if (this.ScaledImage125 != null)
                {
                    return this.ScaledImage125;
                }
                if (this.ScaledImage150 != null)
                {
                    return this.ScaledImage150;
                }
                if (this.ScaledImage200 != null)
                {
                    return this.ScaledImage200;
                }
            }
            else
            {
                // resize from closest size     
                if (outputScaleFactor.Value.Height <=
                    1.25f)
                {
                    if (this.OriginalImage != null)
                    {
                        return this.OriginalImage;
                    }
                    if (this.ScaledImage150 != null)
                    {
                        return this.ScaledImage150;
                    }
                    if (this.ScaledImage200 != null)
                    {
                        return this.ScaledImage200;
                    }
                }
                else if (outputScaleFactor.Value.Height <= 1.5f)
                {
                    if (this.ScaledImage125 != null)
                    {
                        return this.ScaledImage125;
                    }
                    if (this.OriginalImage != null)
                    {
                        return this.OriginalImage;
                    }
                    if (this.ScaledImage200 != null)
                    {
                        return this.ScaledImage200;
                    }
                }
                else
                {
                    if (this.ScaledImage150 != null)
                    {
                        return this.ScaledImage150;
                    }
                    if (this.ScaledImage125 != null)
                    {
                        return this.ScaledImage125;
                    }
                    if (this.OriginalImage != null)
                    {
                        return this.OriginalImage;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Scales the image using graphics interpolation modes
        /// </summary>
        /// <param name="inputImage">Image to be scaled</param>
        /// <param name="scaleFactor">Scale Factor to be used to scale the image</param>
        /// <returns>Image scaled</returns>
        private Image GenerateScaledImage(Image inputImage, ScaleFactor scaleFactor)
        {
            // if the scaleFactor are specified to 125, 150 or 200 
            // exactly, then set the scaleFactor to the proper factors
            ScaleFactor roundedScaleFactor = RoundScaleFactor(scaleFactor);
            ScaleFactor currentScaleFactor = GetScaleFactorFromImage(inputImage);
            // get the resulting scale factor
            ScaleFactor factor = roundedScaleFactor / currentScaleFactor;

            // Example: a 32x32 image at 125% going to 200% uses the factor 1.6 and becomes 51x51
            // after rounding.
            Size newSize = factor.ScaleSize(inputImage.Size);
            // The new bitmap is returned to the caller and also stored in a slot; Dispose here
            // does not release it.
            Bitmap outputImage = new Bitmap(newSize.Width, newSize.Height);
            using (var g = Graphics.FromImage(outputImage))
            {
                // This is not the best way to scale graphics. However, since we allow our own owner-draw bitmap controls to 
                // draw onto us, we must follow the same scheme. One problem is that to get actual results, we would 
                // be best off having a graphics
                // surface for a number of standard sizes. This is memory prohibitive, of course.
                // 
                // Essentially if the image needs improvements, you'll have to provde high and low scaled images in addition to the 
                // standard size 
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;

                // Actually resize the image 
                g.DrawImage(inputImage, new Rectangle(0, 0, newSize.Width, newSize.Height));

                return outputImage;
            }
        }

        /// <summary>
        /// Rounds the specified scale factor to the scaling factor that we support (100%, 125%, etc.)
        /// </summary>
        /// <param name="scaleFactor">Scale factor to be used</param>
        /// <returns>Rounded scale factor</returns>
        private ScaleFactor RoundScaleFactor(ScaleFactor scaleFactor)
        {
            // Same brackets as the lookup, so a factor of 1.1 is generated as a 125% image.
            if (scaleFactor.Value.Height <= 1.0f)
            {
                return new ScaleFactor(new SizeF(1.0f, 1.0f));
            }

            if (scaleFactor.Value.Height <= 1.25f)
            {
                return new ScaleFactor(new SizeF(1.25f, 1.25f));
            }

            if (scaleFactor.Value.Height <= 1.5f)
            {
                return new ScaleFactor(new SizeF(1.5f, 1.5f));
            }

            return new ScaleFactor(new SizeF(2f, 2f));
        }

        /// <summary>
        /// Clean up resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize Component.  This method is required by the Designer. It 
        /// may not be modified.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
