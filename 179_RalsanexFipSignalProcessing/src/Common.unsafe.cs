/*
 * Moves pixel data between GDI+ bitmaps and plain arrays through locked, unmanaged pixel pointers.
 * FillArrayPaddedFast reads the green channel of each pixel into a caller-supplied 2D int array at
 * an offset. The two SaveIntImage overloads go the other way: they take a flat row-major int or
 * byte matrix and write it as a grey PNG into the temporary folder. Each method locks its bitmap,
 * walks it through PixelData pointers and unlocks it in a finally block around the pixel loop.
 */
using System;
using Ralsanex.Fip.SignalProcessing.SFPAnalysis;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralsanex.Fip.SignalProcessing
{
    unsafe internal class Common
    {

        //Used for copying a bitmapfrom disk/server to the local memory for faster pixelwise processing time
        protected internal static void FillArrayPaddedFast(Bitmap bitmapIn, int bitmapWidth, int bitmapHeight, int offsetX, int offsetY, int[,] bitmapArray)
        {
            Rectangle bitmapRect = new Rectangle(0, 0, bitmapIn.Size.Width, bitmapIn.Size.Height);
            int width = bitmapRect.Width;
            int height = bitmapRect.Height;
            // Locking as Format32bppRgb makes GDI+ deliver every pixel as a 32-bit value in one
            // layout, whatever format the source bitmap has.
            BitmapData bitmapData = bitmapIn.LockBits(bitmapRect, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
            // Get a local pointer buffer to the image pixel data 
            System.Byte* pPixel = (System.Byte*)bitmapData.Scan0.ToPointer();
            try
            {
                // Loop through each pixel in the image and copy its green channel
                //use the rowwith as defined by the system (can ve different to the width of the bitmap)
                for (int row = 0; row < height; row++)
                {
                    PixelData* pRow = (PixelData*)(pPixel + row * bitmapData.Stride);
                    
                    for (int column = 0; column < width; column++)
                    {
                        bitmapArray[(column + offsetX), (row + offsetY)] = pRow[column].green;                        
                    }
                }
            }
            finally
            {
                bitmapIn.UnlockBits(bitmapData);
            }
        }

        /// <summary>
        /// Writes a flat row-major matrix (element x + y * width, at least width * height values)
        /// as a PNG named filename in Path.GetTempPath(). With Normalize the range min..max is
        /// stretched to 0..255 and the same grey goes into red, green and blue. Otherwise each
        /// value is cast straight to byte.
        /// </summary>
        public static void SaveIntImage(string filename, int[] matrix, int width, int height, Normalization normalization)
        {
            int PixelBytes = sizeof(Ralsanex.Fip.SignalProcessing.PixelData);

            Bitmap bitmap = new Bitmap(width, height);
            Rectangle bitmapRect = new Rectangle(0, 0, width, height);
            int Width = bitmapRect.Width * PixelBytes;
            BitmapData bitmapData = bitmap.LockBits(bitmapRect, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);

            byte* img = (byte*)bitmapData.Scan0;
            int max = int.MinValue;
            int min = int.MaxValue;

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    if (matrix[i + j * width] > max)
                    {
                        max = matrix[i + j * width];
                    }
                    if (matrix[i + j * width] < min)
                    {
                        min = matrix[i + j * width];
                    }
                }
            }

            // These guards keep max - min above zero, so the scaling division never divides by
            // zero. An all-zero matrix becomes min 0, max 1 and saves black; a constant matrix of
            // 7 becomes min 7, max 8, also black.
            if (max == 0)
            {
                max = 1;
            }
            if (max == min)
            {
                max = min + 1;
            }

            try
            {
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {

                        PixelData* curpixel = (PixelData*)(img + (y * Width) + (x * PixelBytes));

                        if (normalization == Normalization.Normalize)
                        {
                            // The 255L factor moves the product into long arithmetic, so (value -
                            // min) * 255 cannot overflow int for wide ranges. Example: min 10, max
                            // 60, value 35 gives 25 * 255 / 50 = 127.
                            curpixel->red = (byte)(((matrix[x + y * width] - min) * 255L) / (max - min));
                            curpixel->green = curpixel->red;
                            curpixel->blue = curpixel->red;
                        }
                        else
                        {
                            // In the default unchecked context the byte cast keeps only the low 8
                            // bits, so 300 is written as 44 and -1 as 255.
                            curpixel->red = (byte)matrix[x + y * width];
                            curpixel->green = (byte)matrix[x + y * width];
                            curpixel->blue = (byte)matrix[x + y * width];
                        }
                        curpixel->alpha = 255;

                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(bitmapData);
            }

            // GetTempPath ends with a directory separator, so filename is appended directly as the
            // file name.
            bitmap.Save(System.IO.Path.GetTempPath() + filename, ImageFormat.Png);
            bitmap.Dispose();
        }

        /// <summary>
        /// Byte-matrix twin of the int overload, with identical steps. Unnormalised values fit a
        /// byte unchanged, and with Normalize the min/max stretch still applies within 0..255.
        /// </summary>
        public static void SaveIntImage(string filename, byte[] matrix, int width, int height, Normalization normalization)
        {
            int PixelBytes = sizeof(Ralsanex.Fip.SignalProcessing.PixelData);

            Bitmap bitmap = new Bitmap(width, height);
            Rectangle bitmapRect = new Rectangle(0, 0, width, height);
            int Width = bitmapRect.Width * PixelBytes;
            BitmapData bitmapData = bitmap.LockBits(bitmapRect, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);

            byte* img = (byte*)bitmapData.Scan0;
            int max = int.MinValue;
            int min = int.MaxValue;

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    if (matrix[i + j * width] > max)
                    {
                        max = matrix[i + j * width];
                    }
                    if (matrix[i + j * width] < min)
                    {
                        min = matrix[i + j * width];
                    }
                }
            }

            if (max == 0)
            {
                max = 1;
            }
            if (max == min)
            {
                max = min + 1;
            }

            try
            {
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {

                        PixelData* curpixel = (PixelData*)(img + (y * Width) + (x * PixelBytes));

                        if (normalization == Normalization.Normalize)
                        {
                            curpixel->red = (byte)(((matrix[x + y * width] - min) * 255L) / (max - min));
                            curpixel->green = curpixel->red;
                            curpixel->blue = curpixel->red;
                        }
                        else
                        {
                            curpixel->red = (byte)matrix[x + y * width];
                            curpixel->green = (byte)matrix[x + y * width];
                            curpixel->blue = (byte)matrix[x + y * width];
                        }
                        curpixel->alpha = 255;

                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(bitmapData);
            }

            bitmap.Save(System.IO.Path.GetTempPath() + filename, ImageFormat.Png);
            bitmap.Dispose();
        }
        
    }
}
