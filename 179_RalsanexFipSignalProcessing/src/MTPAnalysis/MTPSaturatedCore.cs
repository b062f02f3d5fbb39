/*
 * Estimates the radius in pixels of a saturated (gray > 250) spot around the cladding centre.
 * FindSaturatedCoreRadius loads a precomputed table of fixed-point distances (× 128) from an
 * embedded resource into pRadialMatrix, and only then calls GetSaturatedCoreRadius, which needs
 * that table. The radius pass groups pixels within 100 px of the centre into overlapping 3 px
 * rings and computes the saturated fraction of each ring. It returns the mean distance of the
 * first ring where a smoothed fraction falls below 0.9, or below 0.05 when the first answer
 * exceeds 20 px.
 */
using System;
using System.IO;
using System.Reflection;
using Ralsanex.Fip2;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    class MTPSaturatedCore
    {
		private ImageProperties imageProperties;
		private CladdingProperties claddingProperties;

        /// <summary>
        /// Distance table of 128 × distance from (ImageWidth / 2, ImageHeight / 2), indexed x + y *
        /// ImageWidth. Until LoadRadiusReference runs it is null.
        /// </summary>
        private int[] pRadialMatrix;

        /// <summary>
        /// Function that initiates the fault properties class
        /// </summary>
        /// <param name="imageProperties">Image properties class reference</param>
        /// <param name="claddingProperties">Cladding properties class reference</param>
        public MTPSaturatedCore(ImageProperties imageProperties,
                                CladdingProperties claddingProperties)
        {
            this.imageProperties = imageProperties;
			this.claddingProperties = claddingProperties;
        }

        /// <summary>
        /// Shifting each pixel's offset from the cladding centre onto the table centre turns the
        /// table value into 128 × distance from the cladding centre.
        /// </summary>
        public int GetSaturatedCoreRadius()
        {
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;

            int centerX = claddingProperties.CenterConnX;
            int centerY = claddingProperties.CenterConnY;

            int saturatedCoreRadius = 0;
            // The ±100 px window is clipped to the image, and the max bounds are exclusive.
            int xMin = Math.Max(centerX - 100, 0);
            int xMax = Math.Min(centerX + 100, width);
            int yMin = Math.Max(centerY - 100, 0);
            int yMax = Math.Min(centerY + 100, height);

            int mensuringStep = 3;

            double distXMin = centerX - xMin;
            double distXMax = xMax - centerX;
            double distYMin = centerY - yMin;
            double distYMax = yMax - centerY;
            
            // Steps fit inside the nearest clipped edge. A centre 50 px from the left edge gives
            // (50 - 3) / 3 = 15 steps. Within about 6 px of an edge the count is 0 or less, and 0
            // is returned.
            int numSteps = (int)((Math.Min(distXMin, 
                            Math.Min(distXMax,
                            Math.Min(distYMin, distYMax))) -
                            mensuringStep) / mensuringStep);
            if (numSteps <= 0)
                return 0;

            int[] sumGrayscale = new int[numSteps];
            int[] sumRelativeGrayscale = new int[numSteps];
            int[] sumPixelsCounted = new int[numSteps];

            int[] temp = new int[width * height];

            for (int i = xMin; i < xMax; ++i)
            {
                for (int j = yMin; j < yMax; ++j)
                {
                    // Bin number is 1 + distance / 3 using integer division. For a pixel 7.5 px
                    // away, the table value is 960, 960 / 3 / 128 = 2, so the bin is 3. Because
                    // the result is at least 1, temporal - 1 is never negative.
                    temp[i + j * width] = 1 + (pRadialMatrix[
                        i - centerX + width / 2 + (j - centerY + height / 2) * width]) /
                        mensuringStep / 128;
                    int temporal = temp[i + j * width];

                    // A pixel counts as saturated above 250 and adds to both its bin and the
                    // previous one. Bin k therefore covers distances of roughly 3k - 3 up to 3k +
                    // 3, while bin 0 covers only 0 to 3.
                    if (pGrayscaleMatrix[i + j * width] > 250)
                    {
                        if (temporal < numSteps)
                        {
                            sumGrayscale[temporal] += pRadialMatrix[
                                i - centerX + width / 2 + (j - centerY + height / 2) * width];
                            sumRelativeGrayscale[temporal]++;
                            sumPixelsCounted[temporal]++;

                            sumGrayscale[temporal - 1] += pRadialMatrix[
                                i - centerX + width / 2 + (j - centerY + height / 2) * width];
                            sumRelativeGrayscale[temporal - 1]++;
                            sumPixelsCounted[temporal - 1] += 1;
                        }
                    }
                    else
                    {
                        // Unsaturated pixels add distance and count to the same two bins but add
                        // nothing to the saturated tally. Pixels whose bin reaches numSteps are
                        // skipped entirely.
                        if (temporal < numSteps)
                        {
                            sumGrayscale[temporal] += pRadialMatrix[
                                i - centerX + width / 2 + (j - centerY + height / 2) * width];
                            sumPixelsCounted[temporal] += 1;

                            sumGrayscale[temporal - 1] += pRadialMatrix[
                                i - centerX + width / 2 + (j - centerY + height / 2) * width];
                            sumPixelsCounted[temporal - 1] += 1;
                        }
                    }
                }
            }

            double[] meanGrayscale = new double[numSteps];
            double[] meanRelativeGrayscale = new double[numSteps];
            for (int i = 0; i < numSteps; ++i)
            {
                if (sumPixelsCounted[i] > 0)
                {
                    // The sums hold table distances, so this is each ring's mean distance in
                    // pixels. The relative value is the ring's saturated fraction.
                    meanGrayscale[i] = sumGrayscale[i] /
                        (128.0 * sumPixelsCounted[i]);
                    meanRelativeGrayscale[i] = sumRelativeGrayscale[i] /
                        ((double)sumPixelsCounted[i]);
                }
                else
                {
                    // An empty ring takes a nominal distance of i × 3 and a fraction of 0.
                    meanGrayscale[i] = i * mensuringStep;
                    meanRelativeGrayscale[i] = 0;
                }
            }

            double[] derivateMeanGrayscale = new double[numSteps];
            double[] derivateMeanRelativeGrayscale = new double[numSteps];

            // Both branches leave the first entry equal to the first ring's fraction, because r² ×
            // f / r² is f.
            if (meanGrayscale[0] > double.Epsilon)
            {
                derivateMeanGrayscale[0] = meanGrayscale[0];
                derivateMeanRelativeGrayscale[0] = Math.Pow(meanGrayscale[0], 2) *
                    meanRelativeGrayscale[0];
                derivateMeanRelativeGrayscale[0] /= meanGrayscale[0] * meanGrayscale[0];
            }
            else
            {
                derivateMeanGrayscale[0] = meanGrayscale[0];
                derivateMeanRelativeGrayscale[0] = meanRelativeGrayscale[0];
            }

            for (int i = 1; i < numSteps; ++i)
            {
                derivateMeanGrayscale[i] = meanGrayscale[i];
                // After the division below, this is (r_i f_i + r_{i-1} f_{i-1}) / (r_i + r_{i-1}),
                // a distance-weighted mean of neighbouring fractions. For example, r = 3, f = 1
                // and r = 6, f = 0.5 give 6 / 9 ≈ 0.67.
                derivateMeanRelativeGrayscale[i] = (meanGrayscale[i] *
                    meanRelativeGrayscale[i] + meanGrayscale[i - 1] *
                    meanRelativeGrayscale[i - 1]) *
                    (meanGrayscale[i] - meanGrayscale[i - 1]);

                // With equal distances the product above is already 0, so the entry stays 0.
                if (meanGrayscale[i] != meanGrayscale[i - 1])
                {
                    derivateMeanRelativeGrayscale[i] /= meanGrayscale[i] * meanGrayscale[i] -
                        meanGrayscale[i - 1] * meanGrayscale[i - 1];
                }
            }

            for (int i = 0; i < numSteps; ++i)
            {
                // The first ring whose smoothed fraction falls below 0.9 sets the radius. If none
                // does, the radius stays 0.
                if (derivateMeanRelativeGrayscale[i] < 0.9)
                {
                    saturatedCoreRadius = (int)meanGrayscale[i];
                    break;
                }
            }

            // Radii under 3 px are treated as no saturated core.
            if (saturatedCoreRadius < 3)
                saturatedCoreRadius = 0;

            // Above 20 px, the radius moves out to the first ring below 0.05. Any such ring lies
            // at or beyond the 0.9 ring. If there is none, the 0.9 result is kept.
            if (saturatedCoreRadius > 20)
            {
                for (int i = 0; i < numSteps; ++i)
                {
                    if (derivateMeanRelativeGrayscale[i] < 0.05)
                    {
                        saturatedCoreRadius = (int)meanGrayscale[i];
                        break;
                    }
                }
            }

            return saturatedCoreRadius;
        }

        /// <summary>
        /// Fills a table of 128 × distance from the image centre and writes its raw 4-byte ints,
        /// row-major, to radius_matrix.dat in the temp folder. This is the same layout that
        /// LoadRadiusReference reads.
        /// </summary>
        private void CreateRadiusReference()
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            int[] matriz4k = new int[imageWidth * imageHeight];
            
            for (int i = 0; i < imageWidth; ++i)
            {
                for (int j = 0; j < imageHeight; ++j)
                {
                    matriz4k[i + j * imageWidth] =
                        (int)((double)128.0 * Math.Sqrt(
                        (i - imageWidth / 2) * (i - imageWidth / 2) +
                        (j - imageHeight / 2) * (j - imageHeight / 2)));
                }
            }

            byte[] matrizTemp = new byte[4 * imageWidth * imageHeight];
            Buffer.BlockCopy(matriz4k, 0, matrizTemp, 0, 4 * imageWidth * imageHeight);

            using (BinaryWriter writer =
                new BinaryWriter(File.Open(System.IO.Path.GetTempPath()
                + "radius_matrix.dat", FileMode.Create)))
            {
                writer.Write(matrizTemp);
            }
        }

        private void LoadRadiusReference()
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            // The embedded table is 552 × 552 ints. The reads stay inside it only when ImageWidth
            // and ImageHeight are at most 552.
            int MAX_IMAGE_SIZE = 552;

            pRadialMatrix = new int[imageWidth * imageHeight];

            byte[] matrizTemp = new byte[4 * MAX_IMAGE_SIZE * MAX_IMAGE_SIZE];
            using (BinaryReader reader =
                new BinaryReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                @"Ralsanex.Fip.SignalProcessing.MTPAnalysis.RadiusMatrix.radius_matrix.dat")))
            {
                reader.Read(matrizTemp, 0,
                    4 * MAX_IMAGE_SIZE * MAX_IMAGE_SIZE);
            }

            // Row i of the result takes ImageWidth entries of table row i, starting at column 276
            // - ImageWidth / 2. For a width of 480 that is column 36.
            for (int i = 0; i < imageHeight; ++i)
            {
                // Both BlockCopy offsets are byte counts, and pRadialMatrix rows are imageWidth
                // wide.
                Buffer.BlockCopy(matrizTemp, 4 * (MAX_IMAGE_SIZE / 2 - imageWidth / 2 + i 
                    *  MAX_IMAGE_SIZE), pRadialMatrix, 4 * i * imageWidth, 4 * imageWidth);
            }
        }

        /// <summary>
        /// Each call builds a new instance and reloads the table before measuring, so the required
        /// load-then-measure order is always kept.
        /// </summary>
        public static int FindSaturatedCoreRadius(ImageProperties imageProperties,
                                              CladdingProperties claddingProperties)
        {
            int radius;

            MTPSaturatedCore saturatedCore = new MTPSaturatedCore(imageProperties,
                                                                  claddingProperties);

            saturatedCore.LoadRadiusReference();
            radius = saturatedCore.GetSaturatedCoreRadius();

            return radius;
        }
    }
}
