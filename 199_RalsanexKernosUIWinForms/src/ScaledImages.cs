/*
 * Stores up to four images for the 100%, 125%, 150% and 200% scale slots and returns the one that
 * fits a requested ScaleFactor. GetScaledImage picks a slot from the factor's height. When that
 * slot is empty, it resizes the nearest filled slot with high-quality bicubic drawing, stores the
 * result in the empty slot and records it in _generated. Setting any slot through its property
 * first empties every slot that holds a generated image, so those are rebuilt from the new source,
 * and then raises ImageChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.WinForms
{
    public sealed class ScaledImages
    {
        public ScaledImages()
        {

        }

        public ScaledImages(Image image100)
            :this(image100, null, null, null)
        {

        }

        public ScaledImages(Image image100, Image image125)
            :this(image100, image125, null, null)
        {

        }

        public ScaledImages(Image image100, Image image125, Image image150)
            :this(image100, image125, image150, null)
        {

        }

        public ScaledImages(Image image100, Image image125, Image image150, Image image200)
        {
            _image100 = image100;
            _image125 = image125;
            _image150 = image150;
            _image200 = image200;
        }

        /// <summary>
        /// Tracks images this class created, so they can be told apart from images supplied by
        /// callers.
        /// </summary>
        private readonly List<Image> _generated = new List<Image>();

        private Image _image100;
        public Image Image100
        {
            get { return _image100; }
            set
            {
                // Assigning the instance already stored does nothing and raises no event.
                if (!ReferenceEquals(value, _image100))
                {
                    ClearGeneratedImages();
                    _image100 = value;
                    OnImageChanged();
                }
            }
        }

        private Image _image125;
        public Image Image125
        {
            get { return _image125; }
            set
            {
                if (!ReferenceEquals(value, _image125))
                {
                    ClearGeneratedImages();
                    _image125 = value;
                    OnImageChanged();
                }
            }
        }

        private Image _image150;
        public Image Image150
        {
            get { return _image150; }
            set
            {
                if (!ReferenceEquals(value, _image150))
                {
                    ClearGeneratedImages();
                    _image150 = value;
                    OnImageChanged();
                }
            }
        }

        private Image _image200;
        public Image Image200
        {
            get { return _image200; }
            set
            {
                if (!ReferenceEquals(value, _image200))
                {
                    ClearGeneratedImages();
                    _image200 = value;
                    OnImageChanged();
                }
            }
        }

        public Image GetScaledImage(ScaleFactor scaleFactor)
        {
            // Slot choice reads only the height, so when Width is specified its width is copied
            // into the height: 1.5×1.0 becomes 1.5×1.5 and lands in the 150% slot.
            if ((scaleFactor.BoundsSpecified & BoundsSpecified.Width) == BoundsSpecified.Width)
            {
                /// use the width for both Width and Height
                scaleFactor = new ScaleFactor(new SizeF(scaleFactor.Value.Width, scaleFactor.Value.Width));
            }

            // see if the image exists for the scale factor
            Image newImage = GetImageFromScaleFactor(scaleFactor);

            // if it does, return it
            if (newImage != null) return newImage;

            // since it wasn't found, let's get an existing image to scale from
            Image imageToScale = GetImageToScale(scaleFactor);

            // The target slot was empty and the other three were searched, so null here means all
            // four slots are empty.
            if (imageToScale == null)
            {
                /// should NEVER happen so no intelligence is put in here
                return null;
            }

            // scale the image now..
            Image outputImage = GenerateScaledImage(imageToScale, scaleFactor);

            // now, save the image so we don't have to scale it every time!
            SetImageFromScaleFactor(scaleFactor, outputImage);
            // Recording the image lets ClearGeneratedImages empty this slot later when a source
            // image changes.
            _generated.Add(outputImage);

            return outputImage;
        }

        /// <summary>
        /// The ranges are: up to 1 gives 100%, up to 1.25 gives 125%, up to 1.5 gives 150%, and
        /// anything larger gives 200%. So 1.1 maps to 125% and 3.0 maps to 200%.
        /// </summary>
        private Image GetImageFromScaleFactor(ScaleFactor scaleFactor)
        {
            if (scaleFactor.Value.Height <= 1f)
            {
                return _image100;
            }

            if (scaleFactor.Value.Height <= 1.25f)
            {
                return _image125;
            }

            if (scaleFactor.Value.Height <= 1.5f)
            {
                return _image150;
            }

            return _image200;
        }

        /// <summary>
        /// Uses the same ranges as GetImageFromScaleFactor, so a stored image is found again by the
        /// same factor.
        /// </summary>
        private void SetImageFromScaleFactor(ScaleFactor scaleFactor, Image image)
        {
            if (scaleFactor.Value.Height <= 1f)
            {
                _image100 = image;
                return;
            }

            if (scaleFactor.Value.Height <= 1.25f)
            {
                _image125 = image;
                return;
            }

            if (scaleFactor.Value.Height <= 1.5f)
            {
                _image150 = image;
                return;
            }

            _image200 = image;
        }

        /// <summary>
        /// Matches by instance in slot order, and any image not in the first three slots is taken
        /// as 200%; an instance held in two slots reports the first.
        /// </summary>
        private ScaleFactor GetScaleFactorFromImage(Image image)
        {
            if (ReferenceEquals(image, _image100))
            {
                return new ScaleFactor(new SizeF(1, 1));
            }

            if (ReferenceEquals(image, _image125))
            {
                return new ScaleFactor(new SizeF(1.25f, 1.25f));
            }

            if (ReferenceEquals(image, _image150))
            {
                return new ScaleFactor(new SizeF(1.50f, 1.50f));
            }

            return new ScaleFactor(new SizeF(2, 2));
        }

        /// <summary>
        /// Tries the nearest slots first: for a 150% request it tries 125%, then 100%, then 200%;
        /// for a 200% request it tries 150%, then 125%, then 100%.
        /// </summary>
        private Image GetImageToScale(ScaleFactor outputScaleFactor)
        {
            if (outputScaleFactor.Value.Height <= 1f) // requesting a 100% scale image
            {
                if (_image125 != null) return _image125;
                if (_image150 != null) return _image150;
                if (_image200 != null) return _image200;
            }
            else if (outputScaleFactor.Value.Height <= 1.25f) // requesting a 125% scale image
            {
                if (_image100 != null) return _image100;
                if (_image150 != null) return _image150;
                if (_image200 != null) return _image200;
            }
            else if (outputScaleFactor.Value.Height <= 1.50f) // requesting a 150% scale image
            {
                if (_image125 != null) return _image125;
                if (_image100 != null) return _image100;
                if (_image200 != null) return _image200;
            }
            else // requesting a 200% scale image
            {
                if (_image150 != null) return _image150;
                if (_image125 != null) return _image125;
                if (_image100 != null) return _image100;
            }

            return null;
        }

        private Image GenerateScaledImage(Image inputImage, ScaleFactor scaleFactor)
        {
            ScaleFactor real = RoundScaleFactor(scaleFactor);
            ScaleFactor inputImageScale = GetScaleFactorFromImage(inputImage);

            // The resize ratio is the rounded target over the source slot's factor: a request of
            // 1.1 rounds to 1.25, and from the 100% slot that gives a ratio of 1.25; making 200%
            // from 150% gives about 1.33.
            ScaleFactor finalScale = real / inputImageScale;

            Size scaledSize = finalScale.ScaleSize(inputImage.Size);

            Bitmap bitmap = new Bitmap(scaledSize.Width, scaledSize.Height);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;

                g.DrawImage(inputImage, new Rectangle(0, 0, scaledSize.Width, scaledSize.Height));
            }

            return bitmap;
        }

        /// <summary>
        /// Rounds up to the top value of the slot's range, so 1.3 becomes 1.5 and anything above
        /// 1.5 becomes 2.
        /// </summary>
        private static ScaleFactor RoundScaleFactor(ScaleFactor scaleFactor)
        {
            if (scaleFactor.Value.Height <= 1f)
            {
                return new ScaleFactor(new SizeF(1f, 1f));
            }

            if (scaleFactor.Value.Height <= 1.25f)
            {
                return new ScaleFactor(new SizeF(1.25f, 1.25f));
            }

            if (scaleFactor.Value.Height <= 1.5f)
            {
                return new ScaleFactor(new SizeF(1.50f, 1.50f));
            }

            return new ScaleFactor(new SizeF(2f, 2f));
        }

        public event EventHandler ImageChanged;

        /// <summary>
        /// Only slots whose current image was generated are emptied, so supplied images stay. For
        /// example, with 100% supplied and 150% generated from it, setting Image100 empties the
        /// 150% slot so it is rescaled from the new image.
        /// </summary>
        private void ClearGeneratedImages()
        {
            if (_generated.Contains(_image100)) _image100 = null;
            if (_generated.Contains(_image125)) _image125 = null;
            if (_generated.Contains(_image150)) _image150 = null;
            if (_generated.Contains(_image200)) _image200 = null;
            _generated.Clear();
        }

        private void OnImageChanged()
        {
            EventHandler handler = ImageChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
