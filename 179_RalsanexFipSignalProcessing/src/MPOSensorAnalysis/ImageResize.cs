using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    /// <summary>
    /// Overall resizing function for an image. Uses x128 accuracy, because the integer division might be faster than floating point operations. 
    /// </summary>
    public static class ImageResize
    {
        /// <summary>
        /// This function enlarges an image process based on a factor to be specified for each dimension.
        /// </summary>
        /// <param name="image">The image to be enlarged / resized.</param>
        /// <param name="scalingFactorX">Factor by which the image should be enlarged in the x dimension.</param>
        /// <param name="scalingFactorY">Factor by which the image should be enlarged in the y dimension.</param>
        /// <returns>The enlarged image.</returns>
        public static Image ResizeImage(Image image, double scalingFactorX, double scalingFactorY)
        {
            // This version of the bilinear interpolation ought to be much faster.
            // Precision is determined by bitshifting on the highly redundant index mapping. 
            Image oldImage = (Image)image.Clone();
            // The output size is truncated to whole pixels. A factor that makes either dimension
            // zero will make the Bitmap constructor throw.
            Bitmap imageOut = new Bitmap((int)(image.Width * scalingFactorX), (int)(image.Height * scalingFactorY));

            // Pointers to the pixel data are obtained.
            int outPixelSize = Marshal.SizeOf(typeof(PixelData));
            int outImageStride = outPixelSize * imageOut.Size.Width;
            Rectangle OutputRec = new Rectangle(0, 0, imageOut.Size.Width, imageOut.Size.Height);
            int OutputStride = OutputRec.Width;

            BitmapData outImageData = (imageOut).LockBits(OutputRec, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
            unsafe
            {
                byte* outMemoryPointer = (byte*)outImageData.Scan0.ToPointer();
                // The reciprocal of the scaling factor is held as a fixed-point integer with 7
                // fractional bits, so the index mapping below needs only a multiply and a shift.
                // Since the cast truncates, a factor such as 3.0 gives 42 instead of 42.67, and
                // the mapping drifts slightly over wide images.
                int xCorrectionFactor = (int)((1 / scalingFactorX) * 128);
                int yCorrectionFactor = (int)((1 / scalingFactorY) * 128);

                int imagePixelSize = Marshal.SizeOf(typeof(PixelData));
                int imageImageStride = imagePixelSize * oldImage.Size.Width;
                Rectangle ImageRec = new Rectangle(0, 0, oldImage.Size.Width, oldImage.Size.Height);

                // The clone is locked instead of the caller's image, so the input is not held
                // locked while it is being read. The cast requires the input to be a Bitmap.
                BitmapData imageImageData = (oldImage as Bitmap).LockBits(ImageRec, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
                byte* imageMemoryPointer = (byte*)imageImageData.Scan0.ToPointer();

                try
                {
                    // Each output pixel (i, j) is mapped back to the source point (i /
                    // scalingFactorX, j / scalingFactorY) in 1/128 pixel steps. For example,
                    // scalingFactorX = 2.0 gives xCorrectionFactor = 64, so output column 3 maps
                    // to source 192 / 128 = 1.5, which is column 1 with a remainder of 0.5.
                    for (int i = 0; i < imageOut.Width; i++)
                    {
                        for (int j = 0; j < imageOut.Height; j++)
                        {
                            // Both bitmaps are locked as Format32bppRgb, so every pixel is 4
                            // bytes. The stride computed as width times pixel size matches the row
                            // length of the locked data.
                            PixelData* p = (PixelData*)(outMemoryPointer + j * outImageStride + i * outPixelSize);

                            // The shift by 7 undoes the x128 scaling and keeps only the
                            // whole-pixel part of the source position.
                            int inPixelX = (i * xCorrectionFactor) >> 7;
                            int inPixelY = (j * yCorrectionFactor) >> 7;
                            // When the output pixel maps past the last source column, it is
                            // clamped so the source pointers below stay inside the locked buffer.
                            if(inPixelX >= oldImage.Width)
                            {
                                inPixelX = oldImage.Width-1;
                            }
                            if (inPixelY >= oldImage.Height)
                            {
                                inPixelY = oldImage.Height - 1;
                            }
                            // At the right and bottom edges, the neighbour is the pixel itself.
                            // Those edge pixels then blend with themselves rather than reading
                            // past the row or image.
                            int nextPixelX = inPixelX + 1 < oldImage.Width ? inPixelX + 1 : inPixelX;
                            int nextPixelY = inPixelY + 1 < oldImage.Height ? inPixelY + 1 : inPixelY;
                            PixelData* pTl = (PixelData*)(imageMemoryPointer + inPixelY * imageImageStride + inPixelX * imagePixelSize);
                            PixelData* pTr = (PixelData*)(imageMemoryPointer + inPixelY * imageImageStride + nextPixelX * imagePixelSize);
                            PixelData* pBl = (PixelData*)(imageMemoryPointer + nextPixelY * imageImageStride + inPixelX * imagePixelSize);
                            PixelData* pBr = (PixelData*)(imageMemoryPointer + nextPixelY * imageImageStride + nextPixelX * imagePixelSize);

                            // difference in pixel positions between the computed location and the corrected location:
                            double xRemainder = (i * xCorrectionFactor / 128.0 - inPixelX);
                            // This remainder is the fractional position between the top-left and
                            // bottom-right neighbours, in the range 0 to just under 1. It is
                            // computed in double from the same fixed-point product, so it agrees
                            // with inPixelX and inPixelY.
                            double yRemainder = (j * yCorrectionFactor / 128.0 - inPixelY);

                            // These are the bilinear weights, scaled by 128. With both remainders
                            // at 0.5, each of the four weights is 32. Because each weight is
                            // truncated separately, their sum can fall a little below 128.
                            int scalingFactorTL = (int)((1.0 - xRemainder) * (1 - yRemainder) * 128);
                            int scalingFactorTR = (int)((xRemainder) * (1.0 - yRemainder) * 128);
                            int scalingFactorBL = (int)((1.0 - xRemainder) * (yRemainder) * 128);
                            int scalingFactorBR = (int)((xRemainder) * (yRemainder) * 128);

                            // The weighted sum is shifted back by 7 to return to the 0..255
                            // channel range. The fourth byte of each output pixel is never
                            // written.
                            p->green = (byte)((pTl->green * scalingFactorTL + pTr->green * scalingFactorTR + pBl->green * scalingFactorBL + pBr->green * scalingFactorBR) >> 7);
                            p->red = (byte)((pTl->red * scalingFactorTL + pTr->red * scalingFactorTR + pBl->red * scalingFactorBL + pBr->red * scalingFactorBR) >> 7);
                            p->blue = (byte)((pTl->blue * scalingFactorTL + pTr->blue * scalingFactorTR + pBl->blue * scalingFactorBL + pBr->blue * scalingFactorBR) >> 7);
                        }
                    }
                }
                finally
                {
                    (imageOut as Bitmap).UnlockBits(outImageData);
                    (oldImage as Bitmap).UnlockBits(imageImageData);
                    oldImage.Dispose();
                }
            }
            return imageOut;
        }

        /// <summary>
        /// This function performs a quick reduction of an image by a x4 ratio, used for fast signal processing. 
        /// </summary>
        /// <param name="image">Image to be reduced x4</param>
        /// <returns>The reduced image.</returns>
        public static Image ReduceImage4X(Image image)
        {
            // This is a downsampling algorithm, whereby a straight 1/4 reduction in information occurs.
            // For each block of 4x4 the corresponding value is computed by averaging the inputs then computing the appropriate final pixel value.
            Image oldImage = (Image)image.Clone();
            // Integer division drops any columns and rows that do not fill a whole 4x4 block. For
            // example, a 10x7 input gives a 2x1 output and ignores the last 2 columns and 3 rows.
            Bitmap imageOut = new Bitmap(image.Width / 4, image.Height / 4);

            // Pointers to the raw image data.
            int outPixelSize = Marshal.SizeOf(typeof(PixelData));
            int outImageStride = outPixelSize * imageOut.Size.Width;
            Rectangle OutputRec = new Rectangle(0, 0, imageOut.Size.Width, imageOut.Size.Height);
            int OutputStride = OutputRec.Width;

            BitmapData outImageData = (imageOut).LockBits(OutputRec, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
            unsafe
            {
                byte* outMemoryPointer = (byte*)outImageData.Scan0.ToPointer();

                int imagePixelSize = Marshal.SizeOf(typeof(PixelData));
                int imageImageStride = imagePixelSize * oldImage.Size.Width;
                Rectangle ImageRec = new Rectangle(0, 0, oldImage.Size.Width, oldImage.Size.Height);

                // The source is locked ReadOnly because the reduction only reads it. Writes go
                // only to imageOut.
                BitmapData imageImageData = (oldImage as Bitmap).LockBits(ImageRec, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                byte* imageMemoryPointer = (byte*)imageImageData.Scan0.ToPointer();
                try
                {
                    // This bit is to perform the averaging for the parts of the image that have not been cropped.
                    for (int i = 0; i < imageOut.Width; i++)
                    {
                        for (int j = 0; j < imageOut.Height; j++)
                        {
                            PixelData* p = (PixelData*)(outMemoryPointer + j * outImageStride + i * outPixelSize);

                            // The three accumulators hold Y, then the two chroma components,
                            // despite their colour names. They are reset for every output pixel.
                            int imageBlue = 0;  // These are placeholders that are changed by the following neighborhood averaging code - region 4x4
                            int imageRed = 0;
                            int imageGreen = 0;
                            for (int k = 0; k < 4; k++)
                            {
                                for (int l = 0; l < 4; l++)
                                {
                                    // The source pixel for block offset (k, l) is at column 4i+k
                                    // and row 4j+l. The first three bytes of the pixel are read
                                    // individually.
                                    byte g = *(imageMemoryPointer + (4 * i + k) * sizeof(PixelData) + (4 * j + l) * imageImageStride);
                                    byte r = *(imageMemoryPointer + (4 * i + k) * sizeof(PixelData) + +1 + (4 * j + l) * imageImageStride);
                                    byte b = *(imageMemoryPointer + (4 * i + k) * sizeof(PixelData) + +2 + (4 * j + l) * imageImageStride);

                                    // The luma and chroma values are accumulated with coefficients
                                    // scaled by 1000, so integer arithmetic keeps three decimal
                                    // places. A grey pixel with all three bytes at 100 gives Y =
                                    // 859 * 100 + 16000 = 101900 and chroma of exactly 128000,
                                    // because the chroma coefficients each sum to zero.
                                    imageGreen += 257 * b + 504 * r + 98 * g + 16000; // Fitting to a YUV space. 
                                    imageRed += 439 * b - 368 * r - 71 * g + 128000; // ITU-R BT.601 coefficients.
                                    imageBlue += -148 * b - 291 * r + 439 * g + 128000;
                                }
                            }
                            // Dividing by 16, the number of pixels in a 4x4 block, turns the sums
                            // into block averages while keeping the x1000 scale. The sums stay
                            // within int range: 16 * 235045 is well below int.MaxValue.
                            imageGreen = (int)(imageGreen / ((double)16));
                            imageRed = (int)(imageRed / ((double)16));
                            imageBlue = (int)(imageBlue / ((double)16));

                            // The averages are clamped to 235000 at the top. For example, a pure
                            // white block gives Y = 859 * 255 + 16000 = 235045, which is clamped
                            // to 235000.
                            if (imageGreen > 235000)
                                imageGreen = 235000;
                            if (imageGreen < 16000)
                                imageGreen = -16000; //To prevent overflows in the pixel data placement.
                            if (imageRed > 235000)
                                imageRed = 235000;
                            if (imageRed < 16000)
                                imageRed = 16000;
                            if (imageBlue > 235000)
                                imageBlue = 235000;
                            if (imageBlue < 16000)
                                imageBlue = 16000;

                            // This converts back to RGB. Each coefficient is scaled by 1000 and
                            // each YUV value is also scaled by 1000, so the result is divided by
                            // 1000000. For white, 1164 * 219000 / 1000000 gives 254 in every
                            // channel.
                            p->green = (byte)((1164 * (imageGreen - 16000) - 813 * (imageRed - 128000) - 391 * (imageBlue - 128000)) / (1000000));
                            p->red = (byte)((1164 * (imageGreen - 16000) + 1596 * (imageRed - 128000)) / (1000000));
                            p->blue = (byte)((1164 * (imageGreen - 16000) + 2018 * (imageBlue - 128000)) / (1000000));
                        }
                    }
                }
                finally
                {
                    (imageOut as Bitmap).UnlockBits(outImageData); //Clean up
                    (oldImage as Bitmap).UnlockBits(imageImageData);
                    oldImage.Dispose();
                }
            }
            return imageOut;
        }

        /// <summary>
        /// This function performs a quick reduction of an image by a x3 ratio, used for fast signal processing
        /// </summary>
        /// <param name="image">Image to be reduced x3</param>
        /// <returns>The reduced image.</returns>
        public static Image ReduceImage3X(Image image)
        {
            // This is a downsampling algorithm, whereby a straight 1/3 reduction in information occurs.
            // For each block of 3x3 the corresponding value is computed by averaging the inputs then computing the appropriate final pixel value.
            Image oldImage = (Image)image.Clone();
            // Integer division drops any trailing columns and rows that do not fill a whole 3x3
            // block.
            Bitmap imageOut = new Bitmap(image.Width / 3, image.Height / 3);

            // Pointers to the raw image data.
            int outPixelSize = Marshal.SizeOf(typeof(PixelData));
            int outImageStride = outPixelSize * imageOut.Size.Width;
            Rectangle OutputRec = new Rectangle(0, 0, imageOut.Size.Width, imageOut.Size.Height);
            int OutputStride = OutputRec.Width;

            BitmapData outImageData = (imageOut).LockBits(OutputRec, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
            unsafe
            {
                byte* outMemoryPointer = (byte*)outImageData.Scan0.ToPointer();

                int imagePixelSize = Marshal.SizeOf(typeof(PixelData));
                int imageImageStride = imagePixelSize * oldImage.Size.Width;
                Rectangle ImageRec = new Rectangle(0, 0, oldImage.Size.Width, oldImage.Size.Height);

                BitmapData imageImageData = (oldImage as Bitmap).LockBits(ImageRec, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                byte* imageMemoryPointer = (byte*)imageImageData.Scan0.ToPointer();
                try
                {
                    // This bit is to perform the averaging for the parts of the image that have not been cropped.
                    for (int i = 0; i < imageOut.Width; i++)
                    {
                        for (int j = 0; j < imageOut.Height; j++)
                        {
                            PixelData* p = (PixelData*)(outMemoryPointer + j * outImageStride + i * outPixelSize);

                            int imageBlue = 0;  // These are placeholders that are changed by the following neighborhood averaging code - region 3x3
                            int imageRed = 0;
                            int imageGreen = 0;
                            for (int k = 0; k < 3; k++)
                            {
                                for (int l = 0; l < 3; l++)
                                {
                                    // The source pixel for block offset (k, l) is at column 3i+k
                                    // and row 3j+l, within the block that belongs to output pixel
                                    // (i, j).
                                    byte g = *(imageMemoryPointer + (3 * i + k) * sizeof(PixelData) + (3 * j + l) * imageImageStride);
                                    byte r = *(imageMemoryPointer + (3 * i + k) * sizeof(PixelData) + +1 + (3 * j + l) * imageImageStride);
                                    byte b = *(imageMemoryPointer + (3 * i + k) * sizeof(PixelData) + +2 + (3 * j + l) * imageImageStride);

                                    imageGreen += 257 * b + 504 * r + 98 * g + 16000; // Fitting to a YUV space. 
                                    imageRed += 439 * b - 368 * r - 71 * g + 128000; // ITU-R BT.601 coefficients.
                                    imageBlue += -148 * b - 291 * r + 439 * g + 128000;
                                }
                            }
                            // Dividing by 9, the number of pixels in a 3x3 block, gives the block
                            // average at the same x1000 scale as the per-pixel values.
                            imageGreen = (int)(imageGreen / ((double)9));
                            imageRed = (int)(imageRed / ((double)9));
                            imageBlue = (int)(imageBlue / ((double)9));

                            if (imageGreen > 235000)
                                imageGreen = 235000;
                            if (imageGreen < 16000)
                                imageGreen = -16000; //To prevent overflows in the pixel data placement.
                            if (imageRed > 235000)
                                imageRed = 235000;
                            if (imageRed < 16000)
                                imageRed = 16000;
                            if (imageBlue > 235000)
                                imageBlue = 235000;
                            if (imageBlue < 16000)
                                imageBlue = 16000;

                            // This uses the same inverse conversion as the other reductions. The
                            // x1000 coefficients applied to x1000 values give a divisor of
                            // 1000000.
                            p->green = (byte)((1164 * (imageGreen - 16000) - 813 * (imageRed - 128000) - 391 * (imageBlue - 128000)) / (1000000));
                            p->red = (byte)((1164 * (imageGreen - 16000) + 1596 * (imageRed - 128000)) / (1000000));
                            p->blue = (byte)((1164 * (imageGreen - 16000) + 2018 * (imageBlue - 128000)) / (1000000));
                        }
                    }
                }
                finally
                {
                    (imageOut as Bitmap).UnlockBits(outImageData); //Clean up
                    (oldImage as Bitmap).UnlockBits(imageImageData);
                    oldImage.Dispose();
                }
            }
            return imageOut;
        }

        /// <summary>
        /// This function performs a quick reduction of an image by a x2 ratio, used for fast signal processing
        /// </summary>
        /// <param name="image">Image to be reduced x2</param>
        /// <returns>The reduced image.</returns>
        public static Image ReduceImage2X(Image image)
        {
            // This is a downsampling algorithm, whereby a straight 1/2 reduction in information occurs.
            // For each block of 2x2 the corresponding value is computed by averaging the four inputs then computing the appropriate final pixel value.
            Image oldImage = (Image)image.Clone();
            // Integer division drops an odd last column or row.
            Bitmap imageOut = new Bitmap(image.Width / 2, image.Height / 2);

            // Pointers to the raw image data.
            int outPixelSize = Marshal.SizeOf(typeof(PixelData));
            int outImageStride = outPixelSize * imageOut.Size.Width;
            Rectangle OutputRec = new Rectangle(0, 0, imageOut.Size.Width, imageOut.Size.Height);
            int OutputStride = OutputRec.Width;

            BitmapData outImageData = (imageOut).LockBits(OutputRec, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
            unsafe
            {
                byte* outMemoryPointer = (byte*)outImageData.Scan0.ToPointer();

                int imagePixelSize = Marshal.SizeOf(typeof(PixelData));
                int imageImageStride = imagePixelSize * oldImage.Size.Width;
                Rectangle ImageRec = new Rectangle(0, 0, oldImage.Size.Width, oldImage.Size.Height);

                BitmapData imageImageData = (oldImage as Bitmap).LockBits(ImageRec, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                byte* imageMemoryPointer = (byte*)imageImageData.Scan0.ToPointer();
                try
                {
                    // This bit is to perform the averaging for the parts of the image that have not been cropped.
                    for (int i = 0; i < imageOut.Width; i++)
                    {
                        for (int j = 0; j < imageOut.Height; j++)
                        {
                            PixelData* p = (PixelData*)(outMemoryPointer + j * outImageStride + i * outPixelSize);

                            int imageBlue = 0;  // These are placeholders that are changed by the following neighborhood averaging code - region 2x2
                            int imageRed = 0;
                            int imageGreen = 0;
                            for (int k = 0; k < 2; k++)
                            {
                                for (int l = 0; l < 2; l++)
                                {
                                    // The source pixel for block offset (k, l) is at column 2i+k
                                    // and row 2j+l.
                                    byte g = *(imageMemoryPointer + (2 * i + k) * sizeof(PixelData) + (2 * j + l) * imageImageStride);
                                    byte r = *(imageMemoryPointer + (2 * i + k) * sizeof(PixelData) + +1 + (2 * j + l) * imageImageStride);
                                    byte b = *(imageMemoryPointer + (2 * i + k) * sizeof(PixelData) + +2 + (2 * j + l) * imageImageStride);

                                    imageGreen += 257 * b + 504 * r + 98 * g + 16000; // Fitting to a YUV space. 
                                    imageRed += 439 * b - 368 * r - 71 * g + 128000; // ITU-R BT.601 coefficients.
                                    imageBlue += -148 * b - 291 * r + 439 * g + 128000;
                                }
                            }
                            // Dividing by 4, the number of pixels in a 2x2 block, gives the block
                            // average at x1000 scale.
                            imageGreen = (int)(imageGreen / ((double)4));
                            imageRed = (int)(imageRed / ((double)4));
                            imageBlue = (int)(imageBlue / ((double)4));

                            if (imageGreen > 235000)
                                imageGreen = 235000;
                            if (imageGreen < 16000)
                                imageGreen = -16000; //To prevent overflows in the pixel data placement.
                            if (imageRed > 235000)
                                imageRed = 235000;
                            if (imageRed < 16000)
                                imageRed = 16000;
                            if (imageBlue > 235000)
                                imageBlue = 235000;
                            if (imageBlue < 16000)
                                imageBlue = 16000;

                            // This uses the same inverse conversion with divisor 1000000 as in the
                            // 4x and 3x reductions.
                            p->green = (byte)((1164 * (imageGreen - 16000) - 813 * (imageRed - 128000) - 391 * (imageBlue - 128000)) / (1000000));
                            p->red = (byte)((1164 * (imageGreen - 16000) + 1596 * (imageRed - 128000)) / (1000000));
                            p->blue = (byte)((1164 * (imageGreen - 16000) + 2018 * (imageBlue - 128000)) / (1000000));
                        }
                    }
                }
                finally
                {
                    (imageOut as Bitmap).UnlockBits(outImageData); //Clean up
                    (oldImage as Bitmap).UnlockBits(imageImageData);
                    oldImage.Dispose();
                }
            }
            return imageOut;
        }
    }
}
