/*
 * Fits a smooth illumination surface a + b·x + c·y + d·x² + e·y² to grayscale pixels in a ring
 * around the cladding center, then uses it to flatten the image. SolveFit sums moments over ring
 * pixels that are nonzero in the usable-region mask. It inverts the 5×5 least-squares normal
 * matrix by Gauss-Jordan elimination, multiplies the inverse by the intensity sums, and rejects
 * uneven images. The two correction methods divide pixels by the surface, rescale them to
 * TargetGrayscale and record the surface in FitData. GetRMS compares FitData with the grayscale
 * copy, so call SolveFit, then a correction method, then GetRMS.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Ralsanex.Fip;
using Ralsanex.Fip.SignalProcessing;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Each instance works on its own copy of one image's grayscale pixels and keeps the fitted
    /// coefficients and the per-pixel fit between calls.
    /// </summary>
    public class SaturatedCoreIlluminationFitting
    {
        private class PreCalculatedGeometry
        {
            public int radius;
            public double[] M;
            public double[] Minv;
            public int N;

            public PreCalculatedGeometry(
                int radius,
                double[] M,
                double[] Minv,
                int N)
            {
                this.radius = radius;
                this.M = M;
                this.Minv = Minv;
                this.N = N;
            }
        }

        private ImageProperties imageProperties;
        private CladdingProperties claddingProperties;
        /// <summary>
        /// Private copy of the image's grayscale pixels, row-major with index x + y·ImageWidth; the
        /// fit, the skew check, the corrections and GetRMS all read it.
        /// </summary>
        private byte[] pGrayscaleMatrix;
        private byte[] pFitData;
        /// <summary>
        /// Only pixels with a nonzero entry here enter the fitting sums; the skew check, the
        /// corrections and GetRMS do not consult it.
        /// </summary>
        private byte[] pUsableRegionMask;

        /// <summary>
        /// Number of fitted coefficients; it sets the 5×5 normal matrix and the 5-row by 10-column
        /// augmented array in GaussJordan.
        /// </summary>
        private const int MAX_PARAMETERS = 5;

        /// <summary>
        /// Count of pixels that entered the geometric sums; it becomes the top-left entry of M.
        /// </summary>
        private int N;
        /// <summary>
        /// Normal-equation matrix, row-major with index col + row·5, for the basis 1, x, y, x², y².
        /// </summary>
        private double[] M = new double[MAX_PARAMETERS * MAX_PARAMETERS];
        private double[] Minv = new double[MAX_PARAMETERS * MAX_PARAMETERS];
        /// <summary>
        /// Right-hand side of the normal equations, in the same basis order as the rows of M.
        /// </summary>
        private double[] B = new double[MAX_PARAMETERS];

        private List<PreCalculatedGeometry> GeometryStore = new List<PreCalculatedGeometry>();

        // Sums of xi, yi, zi
        private long Sumxi;
        /// <summary>
        /// Moments of pixel offsets from the cladding center; ConfigureMmatrix builds M from those
        /// of total degree up to four.
        /// </summary>
        private long Sumyi;
        private long Sumxi2;
        private long Sumyi2;
        private long Sumxi3;
        private long Sumyi3;
        private long Sumxi4;
        private long Sumyi4;
        private long Sumxiyi;
        private long Sumxi2yi;
        private long Sumxiyi2;
        private long Sumxi3yi;
        private long Sumxiyi3;
        private long Sumxi2yi2;
        private long Sumxi3yi2;
        private long Sumxi2yi3;
        private long Sumxi3yi3;
        private long Sumxi4yi;
        private long Sumxiyi4;
        private long Sumxi4yi2;
        private long Sumxi2yi4;
        private long Sumxi4yi3;
        private long Sumxi3yi4;
        private long Sumxi4yi4;
        /// <summary>
        /// Intensity-weighted sums that form B; they carry weights 1, x, y, x² and y², one per
        /// basis term.
        /// </summary>
        private long Sumzi;
        private long Sumxizi;
        private long Sumyizi;
        private long Sumxi2zi;
        private long Sumyi2zi;

        /// <summary>
        /// Coefficients of the surface in offsets x, y from the cladding center; Solve sets a
        /// through e, and the correction methods also add f·x·y.
        /// </summary>
        private double a;
        private double b;
        private double c;
        private double d;
        private double e;
        private double f;

        /// <summary>
        /// Filled by GetCorrectedImage or GetCorrectedByteArray and read by GetRMS; until one of
        /// them runs it holds zeros.
        /// </summary>
        public byte[] FitData
        {
            get { return pFitData; }
        }

        public byte TargetGrayscale
        {
            // The fitted center intensity capped at 210, e.g. a = 180 gives 180 and a = 240 gives
            // 210; the corrections rescale pixels to this level.
            get { return (byte)Math.Min(a, 210); }
        }

        /// <summary>
        /// The grayscale matrix is cloned so later changes to imageProperties do not reach the fit;
        /// FitData is indexed x + y·ImageWidth, so TotalPixels must be at least
        /// ImageWidth·ImageHeight.
        /// </summary>
        public SaturatedCoreIlluminationFitting(ImageProperties imageProperties, CladdingProperties claddingProperties, byte[] pUsableRegionMask)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
            this.pUsableRegionMask = pUsableRegionMask;

            pGrayscaleMatrix = new byte[imageProperties.TotalPixels];
            pFitData = new Byte[imageProperties.TotalPixels];

            pGrayscaleMatrix = (byte[])this.imageProperties.pGrayscaleMatrix.Clone();

            // ComputeGeometricSums and ComputeImageSums reset these sums again on every fit, so
            // these zeros matter only before the first SolveFit.
            N = 0;

            Sumxi = 0;
            Sumyi = 0;
            Sumxi2 = 0;
            Sumyi2 = 0;
            Sumxi3 = 0;
            Sumyi3 = 0;
            Sumxi4 = 0;
            Sumyi4 = 0;

            Sumxiyi = 0;
            Sumxi2yi = 0;
            Sumxiyi2 = 0;
            Sumxi3yi = 0;
            Sumxiyi3 = 0;
            Sumxi2yi2 = 0;
            Sumxi3yi2 = 0;
            Sumxi2yi3 = 0;
            Sumxi3yi3 = 0;
            Sumxi4yi = 0;
            Sumxiyi4 = 0;
            Sumxi4yi2 = 0;
            Sumxi2yi4 = 0;
            Sumxi4yi3 = 0;
            Sumxi3yi4 = 0;
            Sumxi4yi4 = 0;

            Sumzi = 0;
            Sumxizi = 0;
            Sumyizi = 0;
            Sumxi2zi = 0;
            Sumyi2zi = 0;

            a = 0;
            b = 0;
            c = 0;
            d = 0;
            e = 0;
            f = 0;
        }

        /// <summary>
        /// Fits over pixels whose squared distance from the center lies strictly between
        /// innerRadius² and radius² and whose mask entry is nonzero. If no pixel qualifies, every
        /// sum is zero and GaussJordan throws "Singular matrix".
        /// </summary>
        public void SolveFit(int radius, int innerRadius)
        {
            int CX = claddingProperties.CenterConnX;
            int CY = claddingProperties.CenterConnY;
            int imgWidth = imageProperties.ImageWidth;
            int imgHeight = imageProperties.ImageHeight;

            // The order matters: InverseMatrix needs M, and Solve needs both Minv and B. The
            // geometric half depends only on radii and mask, the image half on intensities.
            ComputeGeometricSums(radius, innerRadius);
            ConfigureMmatrix();
            InverseMatrix();
            ComputeImageSums(radius, innerRadius);
            ConfigureBvector();
            Solve();

            // a is the fitted intensity at the center (x = y = 0); above 255 it lies beyond any
            // 8-bit pixel value.
            if (a > 255)
            {
                throw new IlluminationTooSkew("Illumination too skew detected.");
            }

            //Detect skew distribution:
            int countDarks = 0;
            int countAll = 0;
            // Counts pixels strictly within half the radius of the center, ignoring the mask, and
            // how many of them are darker than 140.
            for (int xx = 0; xx < imgWidth; xx++)
            {
                for (int yy = 0; yy < imgHeight; yy++)
                {
                    if (((xx - CX) * (xx - CX) + (yy - CY) * (yy - CY)) < (0.5 * radius) * (0.5 * radius))
                    {
                        countAll++;
                        if (pGrayscaleMatrix[xx + yy * imgWidth] < 140)
                        {
                            countDarks++;
                        }
                    }
                }
            }

            // Rejects a partly dark center: with 7850 pixels counted, 1000 dark ones (about 13%)
            // throw, while 400 (5%) or 5000 (64%) pass.
            if (((countDarks > (0.08 * countAll)) && (countDarks < (0.5 * countAll))))
            {
                throw new IlluminationTooSkew("Illumination too skew detected.");
            }
        }

        /// <summary>
        /// Root-mean-square difference between the grayscale copy and FitData over every pixel
        /// strictly inside radius, inner disk included. With no such pixel count is zero and
        /// 0.0/0.0 yields NaN.
        /// </summary>
        public double GetRMS(int radius, int innerRadius)
        {
            int CX = claddingProperties.CenterConnX;
            int CY = claddingProperties.CenterConnY;
            int imgWidth = imageProperties.ImageWidth;
            int imgHeight = imageProperties.ImageHeight;

            long Sr2 = 0;
            int count = 0;
            for (int xx = 0; xx < imgWidth; xx++)
            {
                for (int yy = 0; yy < imgHeight; yy++)
                {
                    int Zx = xx - CX;
                    int Zy = yy - CY;

                    if (((Zx) * (Zx) + (Zy) * (Zy)) < (radius * radius))
                    {
                        int diff = ((int)pGrayscaleMatrix[xx + yy * imgWidth] - (int)FitData[xx + yy * imgWidth]);
                        Sr2 += diff * diff;
                        count++;
                    }
                }
            }
            return Math.Sqrt((double)Sr2 / (double)count);
        }

        /// <summary>
        /// Returns a new bitmap where pixels in the corrected region become I·TargetGrayscale/M,
        /// with M the surface value there, clamped at 255. Other pixels are copied unchanged.
        /// FitData receives M or the raw value, to match.
        /// </summary>
        public Bitmap GetCorrectedImage(int radius, int innerRadius)
        {
            int CX = claddingProperties.CenterConnX;
            int CY = claddingProperties.CenterConnY;
            int imgWidth = imageProperties.ImageWidth;
            int imgHeight = imageProperties.ImageHeight;

            Bitmap cImage = new Bitmap(imgWidth, imgHeight);

            // Reset the inner radius if its too small to bother with
            if (innerRadius < 10)
            {
                innerRadius = 0;
            }

            for (int xx = 0; xx < imgWidth; xx++)
            {
                for (int yy = 0; yy < imgHeight; yy++)
                {
                    double Zx = xx - CX;
                    double Zy = yy - CY;

                    // Ring branch; with the next branch, which runs the same arithmetic, every
                    // pixel closer than the larger of radius and innerRadius is corrected,
                    // including the inner disk left out of the fit.
                    if (((Zx) * (Zx) + (Zy) * (Zy)) < (radius * radius) && ((Zx) * (Zx) + (Zy) * (Zy)) >= (innerRadius * innerRadius))
                    {
                        double I = pGrayscaleMatrix[xx + yy * imgWidth];
                        double M = a + b * Zx + c * Zy + d * (Zx) * (Zx) + e * (Zy) * (Zy) + f * Zx * Zy;
                        // Example: I = 150, TargetGrayscale = 180, M = 200 gives 150·180/200 =
                        // 135.
                        I *= TargetGrayscale;
                        I /= M;
                        if (I > 255)
                        {
                            I = 255;
                        }
                        // Stores the fitted illumination so GetRMS can compare it with the raw
                        // pixel.
                        FitData[xx + yy * imgWidth] = (byte)M;
                        cImage.SetPixel(xx, yy, Color.FromArgb((byte)I, (byte)I, (byte)I));
                    }
                    else if (((Zx) * (Zx) + (Zy) * (Zy)) < (innerRadius * innerRadius))
                    {
                        double I = pGrayscaleMatrix[xx + yy * imgWidth];
                        double M = a + b * Zx + c * Zy + d * (Zx) * (Zx) + e * (Zy) * (Zy) + f * Zx * Zy;
                        I *= TargetGrayscale;
                        I /= M;
                        if (I > 255)
                        {
                            I = 255;
                        }
                        FitData[xx + yy * imgWidth] = (byte)M;
                        cImage.SetPixel(xx, yy, Color.FromArgb((byte)I, (byte)I, (byte)I));
                    }
                    else
                    {
                        // Outside the corrected region the pixel is copied and FitData equals it,
                        // so it adds zero difference to GetRMS.
                        double I = (pGrayscaleMatrix[xx + yy * imgWidth]);
                        FitData[xx + yy * imgWidth] = (byte)I;
                        cImage.SetPixel(xx, yy, Color.FromArgb((byte)I, (byte)I, (byte)I));
                    }
                }
            }
            return cImage;
        }

        /// <summary>
        /// Same regions and formula as GetCorrectedImage, but returns a row-major byte array and
        /// evaluates the surface in integer fixed point.
        /// </summary>
        public Byte[] GetCorrectedByteArray(int radius, int innerRadius)
        {
            int CX = claddingProperties.CenterConnX;
            int CY = claddingProperties.CenterConnY;
            int imgWidth = imageProperties.ImageWidth;
            int imgHeight = imageProperties.ImageHeight;

            Byte[] cImage = new Byte[imgWidth * imgHeight];

            // Reset the inner radius if its too small to bother with
            if (innerRadius < 10)
            {
                innerRadius = 0;
            }

            // Same value as TargetGrayscale.
            double dReducedIlluminationGrayscale = (byte)Math.Min(a, 210);

            // Coefficients scaled by 2^20 so the surface is computed in long arithmetic; e.g. a =
            // 200.5 becomes 210239488, and dividing the sum by 1048576 truncates toward zero to M
            // = 200.
            long fa = (long)(a * 1048576);
            long fb = (long)(b * 1048576);
            long fc = (long)(c * 1048576);
            long fd = (long)(d * 1048576);
            long fe = (long)(e * 1048576);
            long ff = (long)(f * 1048576);

            for (int xx = 0; xx < imgWidth; xx++)
            {
                for (int yy = 0; yy < imgHeight; yy++)
                {
                    int Zx = xx - CX;
                    int Zy = yy - CY;

                    if (((Zx) * (Zx) + (Zy) * (Zy)) < (radius * radius) && ((Zx) * (Zx) + (Zy) * (Zy)) >= (innerRadius * innerRadius))
                    {
                        int I = pGrayscaleMatrix[xx + yy * imgWidth];
                        int M = (int)((fa + fb * Zx + fc * Zy + fd * (Zx) * (Zx) + fe * (Zy) * (Zy) + ff * Zx * Zy) / 1048576);
                        // Integer scaling truncates: I = 150, target 180, M = 199 gives 27000 /
                        // 199 = 135.
                        I *= (int)dReducedIlluminationGrayscale;
                        // When the fixed-point surface truncates to zero the division is skipped,
                        // leaving I·target, which the clamp below limits to 255.
                        if (M != 0)
                        {
                            I /= M;
                        }
                        if (I > 255)
                        {
                            I = 255;
                        }
                        FitData[xx + yy * imgWidth] = (byte)M;
                        cImage[xx + yy * imgWidth] = (byte)I;
                    }
                    else if (((Zx) * (Zx) + (Zy) * (Zy)) < (innerRadius * innerRadius))
                    {
                        int I = pGrayscaleMatrix[xx + yy * imgWidth];
                        int M = (int)((fa + fb * Zx + fc * Zy + fd * (Zx) * (Zx) + fe * (Zy) * (Zy) + ff * Zx * Zy) / 1048576);
                        I *= (int)dReducedIlluminationGrayscale;
                        if (M != 0)
                        {
                            I /= M;
                        }
                        if (I > 255)
                        {
                            I = 255;
                        }
                        FitData[xx + yy * imgWidth] = (byte)M;
                        cImage[xx + yy * imgWidth] = (byte)I;
                    }
                    else
                    {
                        int I = (pGrayscaleMatrix[xx + yy * imgWidth]);
                        FitData[xx + yy * imgWidth] = (byte)I;
                        cImage[xx + yy * imgWidth] = (byte)I;
                    }
                }
            }
            return cImage;
        }


        /// <summary>
        /// Resets, then accumulates the pixel count and the offset moments over masked pixels
        /// strictly inside the ring. The offsets are long so the high powers are formed in 64-bit
        /// arithmetic. This ring excludes the inner boundary, which the corrections include.
        /// </summary>
        private void ComputeGeometricSums(int radius, int innerRadius)
        {
            int CX = claddingProperties.CenterConnX;
            int CY = claddingProperties.CenterConnY;
            int imgWidth = imageProperties.ImageWidth;
            int imgHeight = imageProperties.ImageHeight;

            // Reset so that a repeated SolveFit with other radii starts from zero.
            N = 0;

            Sumxi = 0;
            Sumyi = 0;
            Sumxi2 = 0;
            Sumyi2 = 0;
            Sumxi3 = 0;
            Sumyi3 = 0;
            Sumxi4 = 0;
            Sumyi4 = 0;

            Sumxiyi = 0;
            Sumxi2yi = 0;
            Sumxiyi2 = 0;
            Sumxi3yi = 0;
            Sumxiyi3 = 0;
            Sumxi2yi2 = 0;
            Sumxi3yi2 = 0;
            Sumxi2yi3 = 0;
            Sumxi3yi3 = 0;
            Sumxi4yi = 0;
            Sumxiyi4 = 0;
            Sumxi4yi2 = 0;
            Sumxi2yi4 = 0;
            Sumxi4yi3 = 0;
            Sumxi3yi4 = 0;
            Sumxi4yi4 = 0;


            for (int xx = 0; xx < imgWidth; xx++)
            {
                for (int yy = 0; yy < imgHeight; yy++)
                {
                    if (pUsableRegionMask[xx + yy * imgWidth] > 0)
                    {
                        long Zx = xx - CX;
                        long Zy = yy - CY;

                        if (((Zx) * (Zx) + (Zy) * (Zy)) < (radius * radius) && ((Zx) * (Zx) + (Zy) * (Zy)) > (innerRadius * innerRadius))
                        {
                            N++;

                            Sumxi += Zx;
                            Sumyi += Zy;
                            Sumxi2 += (Zx) * (Zx);
                            Sumyi2 += (Zy) * (Zy);
                            Sumxi3 += (Zx) * (Zx) * (Zx);
                            Sumyi3 += (Zy) * (Zy) * (Zy);
                            Sumxi4 += (Zx) * (Zx) * (Zx) * (Zx);
                            Sumyi4 += (Zy) * (Zy) * (Zy) * (Zy);

                            Sumxiyi += Zx * Zy;
                            Sumxi2yi += (Zx) * (Zx) * Zy;
                            Sumxiyi2 += Zx * (Zy) * (Zy);
                            Sumxi3yi += (Zx) * (Zx) * (Zx) * Zy;
                            Sumxiyi3 += Zx * (Zy) * (Zy) * (Zy);
                            Sumxi2yi2 += (Zx) * (Zx) * (Zy) * (Zy);
                            Sumxi3yi2 += (Zx) * (Zx) * (Zx) * (Zy) * (Zy);
                            Sumxi2yi3 += (Zx) * (Zx) * (Zy) * (Zy) * (Zy);
                            Sumxi3yi3 += (Zx) * (Zx) * (Zx) * (Zy) * (Zy) * (Zy);
                            Sumxi4yi += (Zx) * (Zx) * (Zx) * (Zx) * Zy;
                            Sumxiyi4 += Zx * (Zy) * (Zy) * (Zy) * (Zy);
                            Sumxi4yi2 += (Zx) * (Zx) * (Zx) * (Zx) * (Zy) * (Zy);
                            Sumxi2yi4 += (Zx) * (Zx) * (Zy) * (Zy) * (Zy) * (Zy);
                            Sumxi4yi3 += (Zx) * (Zx) * (Zx) * (Zx) * (Zy) * (Zy) * (Zy);
                            Sumxi3yi4 += (Zx) * (Zx) * (Zx) * (Zy) * (Zy) * (Zy) * (Zy);
                            Sumxi4yi4 += (Zx) * (Zx) * (Zx) * (Zx) * (Zy) * (Zy) * (Zy) * (Zy);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accumulates intensity-weighted sums over the same masked ring as ComputeGeometricSums.
        /// It must get the same radius and innerRadius so that B and M describe the same pixels,
        /// which SolveFit ensures by passing both the same arguments.
        /// </summary>
        private void ComputeImageSums(int radius, int innerRadius)
        {
            int CX = claddingProperties.CenterConnX;
            int CY = claddingProperties.CenterConnY;
            int imgWidth = imageProperties.ImageWidth;
            int imgHeight = imageProperties.ImageHeight;

            Sumzi = 0;
            Sumxizi = 0;
            Sumyizi = 0;
            Sumxi2zi = 0;
            Sumyi2zi = 0;

            for (int xx = 0; xx < imgWidth; xx++)
            {
                for (int yy = 0; yy < imgHeight; yy++)
                {
                    if (pUsableRegionMask[xx + yy * imgWidth] > 0)
                    {
                        int Zx = xx - CX;
                        int Zy = yy - CY;

                        if (((Zx) * (Zx) + (Zy) * (Zy)) < (radius * radius) && ((Zx) * (Zx) + (Zy) * (Zy)) > (innerRadius * innerRadius))
                        {
                            int Zi = pGrayscaleMatrix[xx + yy * imgWidth];

                            Sumzi += Zi;

                            Sumxizi += Zx * Zi;
                            Sumyizi += Zy * Zi;
                            Sumxi2zi += (Zx) * (Zx) * Zi;
                            Sumyi2zi += (Zy) * (Zy) * Zi;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the symmetric normal matrix: entry [row·5 + col] is the sum over fit pixels of
        /// basis(row)·basis(col). For example, M[8] is row 1 (x) by column 3 (x²), hence Sumxi3.
        /// </summary>
        private void ConfigureMmatrix()
        {
            M[0] = (double)N;
            M[1] = (double)Sumxi;
            M[2] = (double)Sumyi;
            M[3] = (double)Sumxi2;
            M[4] = (double)Sumyi2;

            M[5] = (double)Sumxi;
            M[6] = (double)Sumxi2;
            M[7] = (double)Sumxiyi;
            M[8] = (double)Sumxi3;
            M[9] = (double)Sumxiyi2;

            M[10] = (double)Sumyi;
            M[11] = (double)Sumxiyi;
            M[12] = (double)Sumyi2;
            M[13] = (double)Sumxi2yi;
            M[14] = (double)Sumyi3;

            M[15] = (double)Sumxi2;
            M[16] = (double)Sumxi3;
            M[17] = (double)Sumxi2yi;
            M[18] = (double)Sumxi4;
            M[19] = (double)Sumxi2yi2;

            M[20] = (double)Sumyi2;
            M[21] = (double)Sumxiyi2;
            M[22] = (double)Sumyi3;
            M[23] = (double)Sumxi2yi2;
            M[24] = (double)Sumyi4;
        }

        /// <summary>
        /// Each entry is the sum over fit pixels of basis(row)·z, with z the pixel intensity.
        /// </summary>
        private void ConfigureBvector()
        {
            B[0] = (double)Sumzi;
            B[1] = (double)Sumxizi;
            B[2] = (double)Sumyizi;
            B[3] = (double)Sumxi2zi;
            B[4] = (double)Sumyi2zi;
        }

        /// <summary>
        /// Must run after ConfigureMmatrix; GaussJordan works on a copy of M and writes the inverse
        /// into Minv.
        /// </summary>
        private void InverseMatrix()
        {
            GaussJordan(M, Minv);
        }

        /// <summary>
        /// Each coefficient is a row of Minv dotted with B, giving a through e in basis order. Minv
        /// must come from an M built over the same pixels as B.
        /// </summary>
        private void Solve()
        {
            a = Minv[0 + 0 * 5] * B[0] + Minv[1 + 0 * 5] * B[1] + Minv[2 + 0 * 5] * B[2] + Minv[3 + 0 * 5] * B[3] + Minv[4 + 0 * 5] * B[4];
            b = Minv[0 + 1 * 5] * B[0] + Minv[1 + 1 * 5] * B[1] + Minv[2 + 1 * 5] * B[2] + Minv[3 + 1 * 5] * B[3] + Minv[4 + 1 * 5] * B[4];
            c = Minv[0 + 2 * 5] * B[0] + Minv[1 + 2 * 5] * B[1] + Minv[2 + 2 * 5] * B[2] + Minv[3 + 2 * 5] * B[3] + Minv[4 + 2 * 5] * B[4];
            d = Minv[0 + 3 * 5] * B[0] + Minv[1 + 3 * 5] * B[1] + Minv[2 + 3 * 5] * B[2] + Minv[3 + 3 * 5] * B[3] + Minv[4 + 3 * 5] * B[4];
            e = Minv[0 + 4 * 5] * B[0] + Minv[1 + 4 * 5] * B[1] + Minv[2 + 4 * 5] * B[2] + Minv[3 + 4 * 5] * B[3] + Minv[4 + 4 * 5] * B[4];
        }

        /// <summary>
        /// Inverts a 5×5 row-major matrix by reducing the augmented block [A | I] to [I | A⁻¹] with
        /// partial pivoting, then copies the right half out.
        /// </summary>
        private void GaussJordan(double[] pInputMatrix, double[] pInvertedMatrix)
        {
            // Work array of 5 rows by 10 columns, index col + row·10; the left half starts as a
            // copy of the input.
            double[] t = new double[MAX_PARAMETERS * 2 * MAX_PARAMETERS];

            for (int xx = 0; xx < MAX_PARAMETERS; xx++)
            {
                for (int yy = 0; yy < MAX_PARAMETERS; yy++)
                {
                    t[xx + yy * 2 * MAX_PARAMETERS] = pInputMatrix[xx + yy * MAX_PARAMETERS];
                }
            }

            // The right half starts as the identity and ends as the inverse.
            for (int xx = MAX_PARAMETERS; xx < MAX_PARAMETERS * 2; xx++)
            {
                for (int yy = 0; yy < MAX_PARAMETERS; yy++)
                {
                    t[xx + yy * 2 * MAX_PARAMETERS] = 0;
                    if (xx - MAX_PARAMETERS == yy)
                    {
                        t[xx + yy * 2 * MAX_PARAMETERS] = 1;
                    }
                }
            }

            for (int xx = 0; xx < MAX_PARAMETERS; xx++)
            {
                double[] tempRow = new double[MAX_PARAMETERS * 2];
                double max = 0;
                int maxRow = -1;
                // Partial pivoting picks the row at or below xx with the largest magnitude in
                // column xx, which limits rounding error.
                for (int yy = xx; yy < MAX_PARAMETERS; yy++)
                {
                    if (Math.Abs(t[xx + yy * 2 * MAX_PARAMETERS]) > max)
                    {
                        max = Math.Abs(t[xx + yy * 2 * MAX_PARAMETERS]);
                        maxRow = yy;
                    }
                }

                // Zero means column xx has no nonzero entry left in rows xx..4, so the matrix
                // cannot be inverted.
                if (max == 0)
                {
                    throw new System.Exception("Singular matrix");
                }

                //Row exchange
                for (int zz = 0; zz < MAX_PARAMETERS * 2; zz++)
                {
                    tempRow[zz] = t[zz + maxRow * 2 * MAX_PARAMETERS];
                    t[zz + maxRow * 2 * MAX_PARAMETERS] = t[zz + xx * 2 * MAX_PARAMETERS];
                    t[zz + xx * 2 * MAX_PARAMETERS] = tempRow[zz];
                }

                // After the swap tempRow holds the pivot row, so subtracting factor times it
                // zeroes column xx below the pivot.
                for (int yy = xx + 1; yy < MAX_PARAMETERS; yy++)
                {
                    //rows below the pivot become zero

                    double factor = t[xx + yy * 2 * MAX_PARAMETERS] / tempRow[xx];

                    for (int zz = 0; zz < MAX_PARAMETERS * 2; zz++)
                    {
                        t[zz + yy * 2 * MAX_PARAMETERS] = t[zz + yy * 2 * MAX_PARAMETERS] - (tempRow[zz] * factor);
                    }
                }
            }

            // Back elimination clears the entries above each pivot from the last row upward; row 0
            // has nothing above it, so the loop stops at 1.
            for (int xx = MAX_PARAMETERS - 1; xx > 0; xx--)
            {
                double[] tempRow = new double[MAX_PARAMETERS * 2];

                for (int yy = 0; yy < MAX_PARAMETERS * 2; yy++)
                {
                    tempRow[yy] = t[yy + xx * 2 * MAX_PARAMETERS];
                }

                for (int yy = xx - 1; yy >= 0; yy--)
                {
                    //rows above the pivot become zero

                    double factor = t[xx + yy * 2 * MAX_PARAMETERS] / tempRow[xx];

                    for (int zz = 0; zz < MAX_PARAMETERS * 2; zz++)
                    {
                        t[zz + yy * 2 * MAX_PARAMETERS] = t[zz + yy * 2 * MAX_PARAMETERS] - (tempRow[zz] * factor);
                    }
                }
            }

            // The left half is now diagonal up to rounding, so each row's largest-magnitude entry
            // is its pivot; dividing the row by it leaves the identity on the left and the inverse
            // on the right.
            for (int xx = 0; xx < MAX_PARAMETERS; xx++)
            {
                double factor = 0;

                for (int yy = 0; yy < MAX_PARAMETERS; yy++)
                {
                    if (Math.Abs(t[yy + xx * 2 * MAX_PARAMETERS]) > Math.Abs(factor))
                    {
                        factor = t[yy + xx * 2 * MAX_PARAMETERS];
                    }
                }

                for (int yy = 0; yy < MAX_PARAMETERS * 2; yy++)
                {
                    t[yy + xx * 2 * MAX_PARAMETERS] = t[yy + xx * 2 * MAX_PARAMETERS] / factor;
                }
            }

            // Copies columns 5..9 of the work array back into the 5×5 row-major layout.
            for (int xx = 0; xx < MAX_PARAMETERS; xx++)
            {
                for (int yy = 0; yy < MAX_PARAMETERS; yy++)
                {
                    pInvertedMatrix[xx + yy * MAX_PARAMETERS] = t[xx + MAX_PARAMETERS + yy * 2 * MAX_PARAMETERS];
                }
            }
        }
    }
}
