/*
 * Computes a Laplacian-of-Gaussian response over the grayscale image's centre window using integer
 * fixed-point lookup tables, and marks the places where that response changes sign.
 * IntFastMarrHildreth builds one IntMatrixElement for each kernel offset that is distinct up to
 * symmetry. Each element holds a table of its weight times a pixel sum. IntPartialConvolveFast
 * then adds up the pixels that share an offset's weight and adds a single table entry per element.
 * ComputeLoG returns the response of an 11-wide kernel with sigma 1.8. ComputeZoneCrossingsFast
 * recomputes it with a 9-wide, sigma 0.8 kernel and writes 1 into a second array wherever 2×2
 * block sums change sign.
 */
using System;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Second version of the Marr-Hildreth algorithm, which takes advantage of symmetries
    /// </summary>
    class MTPMarrHildreth
    {
        private ImageProperties imageProperties;
        private CladdingProperties claddingProperties;

        public MTPMarrHildreth()
        {

        }

        public MTPMarrHildreth(ImageProperties imageProperties, CladdingProperties claddingProperties)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
        }

        /// <summary>
        /// Replaces pLoGmatrix with a new zeroed array covering the whole image. Only pixels at
        /// least 5 (half of 11) inside each window edge receive a response: 128 times the
        /// kernel-weighted pixel sum, truncated once per element.
        /// </summary>
        public void ComputeLoG(ref int[] pLoGmatrix)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            double centerConnX = claddingProperties.CenterConnX;
            double centerConnY = claddingProperties.CenterConnY;
            int radiusConn = claddingProperties.RadiusConn;

            pLoGmatrix = new int[imageWidth * imageHeight];

            // Approach avec tables pré-calculées en représentations int
            IntFastMarrHildreth oIntFastMarrHildreth = new IntFastMarrHildreth(11, 1.8);
            oIntFastMarrHildreth.IntPartialConvolveFast(this.imageProperties, ref pLoGmatrix);
        }

        /// <summary>
        /// Both ref arrays are replaced with fresh image-sized arrays. A caller that passes the
        /// array from ComputeLoG therefore gets the 9-wide response in that variable and loses the
        /// earlier one.
        /// </summary>
        public void ComputeZoneCrossingsFast(ref int[] pZoneAnalysisData, ref int[] pLoGmatrix)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;
            int minXCenter = imageProperties.MinXCenter;
            int maxXCenter = imageProperties.MaxXCenter;
            int minYCenter = imageProperties.MinYCenter;
            int maxYCenter = imageProperties.MaxYCenter;

            pLoGmatrix = new int[imageWidth * imageHeight];
            pZoneAnalysisData = new int[imageWidth * imageHeight];

            IntFastMarrHildreth oIntFastMarrHildreth = new IntFastMarrHildreth(9, 0.8);
            oIntFastMarrHildreth.IntPartialConvolveFast(this.imageProperties, ref pLoGmatrix);

            // x and y both stay inside the centre window, apart from its first and last columns and
            // rows. Outside the convolved window the response is 0, so such pixels take the
            // ">= 0" branch and can be marked.
            for (int x = minXCenter + 1; x < maxXCenter - 1; x++)
            {
                for (int y = minYCenter + 1; y < maxYCenter - 1; y++)
                {
                    bool changeSign = false;

                    // The block above and to the left of (x, y), covering columns x-1..x and rows
                    // y-1..y, sets the reference sign. The upper-right, lower-left and lower-right
                    // blocks, which also contain (x, y), are then tested against it. Example: an
                    // upper-left sum of 40 and an upper-right sum of -12 mark the pixel; an
                    // upper-left sum of -7 with all three other sums negative leaves it 0.
                    if (pLoGmatrix[x + y * imageWidth] + pLoGmatrix[x - 1 + y * imageWidth] + pLoGmatrix[x + (y - 1) * imageWidth] + pLoGmatrix[x - 1 + (y - 1) * imageWidth] > 0)
                    {
                        if (pLoGmatrix[x + y * imageWidth] + pLoGmatrix[x + (y - 1) * imageWidth] + pLoGmatrix[x + 1 + (y - 1) * imageWidth] + pLoGmatrix[x + 1 + y * imageWidth] <= 0)
                        {
                            changeSign = true;
                        }
                        else if (pLoGmatrix[x + (y + 1) * imageWidth] + pLoGmatrix[x - 1 + (y + 1) * imageWidth] + pLoGmatrix[x + y * imageWidth] + pLoGmatrix[x - 1 + y * imageWidth] <= 0)
                        {
                            changeSign = true;
                        }
                        else if (pLoGmatrix[x + (y + 1) * imageWidth] + pLoGmatrix[x + y * imageWidth] + pLoGmatrix[x + 1 + y * imageWidth] + pLoGmatrix[x + 1 + (y + 1) * imageWidth] <= 0)
                        {
                            changeSign = true;
                        }
                    }
                    else
                    {
                        // A reference sum of exactly 0 lands in this branch. A neighbouring block
                        // summing to exactly 0 also counts as a change, so flat zero areas are
                        // marked.
                        if (pLoGmatrix[x + y * imageWidth] + pLoGmatrix[x + (y - 1) * imageWidth] + pLoGmatrix[x + 1 + (y - 1) * imageWidth] + pLoGmatrix[x + 1 + y * imageWidth] >= 0)
                        {
                            changeSign = true;
                        }
                        else if (pLoGmatrix[x + (y + 1) * imageWidth] + pLoGmatrix[x - 1 + (y + 1) * imageWidth] + pLoGmatrix[x + y * imageWidth] + pLoGmatrix[x - 1 + y * imageWidth] >= 0)
                        {
                            changeSign = true;
                        }
                        else if (pLoGmatrix[x + (y + 1) * imageWidth] + pLoGmatrix[x + y * imageWidth] + pLoGmatrix[x + 1 + y * imageWidth] + pLoGmatrix[x + 1 + (y + 1) * imageWidth] >= 0)
                        {
                            changeSign = true;
                        }
                    }

                    if (changeSign)
                    {
                        // Only 1 is ever written here; unmarked pixels keep the 0 from allocation.
                        pZoneAnalysisData[x + y * imageWidth] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Holds one distinct kernel weight and a table of (int)(weight × s × 128) for every s from
        /// 0 to 256·Population−1. Here s is the sum of the Population pixel bytes that share this
        /// weight; its maximum, 255·Population, always fits in the table.
        /// </summary>
        class IntMatrixElement
        {
            private double distance;
            private int[] precomputedMultiplier;
            private double laplacianOfGaussianValue;
            public double OffsetValue;
            public int Population;

            public int[] Multipliers;

            public IntMatrixElement()
            {
                OffsetValue = 0;
                distance = 0;
                Population = 0;
                laplacianOfGaussianValue = 0;
                precomputedMultiplier = null;
            }

            /// <summary>
            /// The table is allocated here but stays all zero until ComputeLookUp runs. distance
            /// receives the squared distance that IntFastMarrHildreth passes in.
            /// </summary>
            public IntMatrixElement(int population, double distance, double offsetValue)
            {
                this.OffsetValue = offsetValue;
                this.distance = distance;
                this.Population = population;

                // Now, time to precompute!
                laplacianOfGaussianValue = offsetValue;
                precomputedMultiplier = new int[256 * Population];
                this.Multipliers = precomputedMultiplier;
            }

            public IntMatrixElement(IntMatrixElement source)
            {
                this.OffsetValue = source.OffsetValue;
                this.distance = source.distance;
                this.Population = source.Population;

                // Now, time to precompute!
                this.laplacianOfGaussianValue = source.laplacianOfGaussianValue;
                precomputedMultiplier = new int[256 * Population];
                // The table is copied rather than shared, so a later ComputeLookUp on either
                // object leaves the other unchanged.
                Array.Copy(source.precomputedMultiplier, precomputedMultiplier, 256 * Population);
                this.Multipliers = precomputedMultiplier;
            }

            public void ComputeLookUp(double newLaplacianOfGaussianValue)
            {
                this.laplacianOfGaussianValue = newLaplacianOfGaussianValue;

                for (int i = 0; i < 256 * Population; i++)
                {
                    // The int cast truncates toward zero. Example: a weight of -0.5 and s = 200
                    // give (int)(-12800.0) = -12800.
                    precomputedMultiplier[i] = (int)(laplacianOfGaussianValue * (double)i * 128);
                }
            }

            public double GetLookUp(int index)
            {
                // index must be below 256·Population; the stored int is returned widened to
                // double.
                return precomputedMultiplier[index];
            }
        }

        class IntFastMarrHildreth
        {
            private IntMatrixElement[] IntMatrixElementsComputed;
            private int matrixElementComputedCount;
            private int marrHildrethDim;

            /// <summary>
            /// Creates one element for each offset (x, y) with 0 ≤ y ≤ x ≤ nDim/2, which is one
            /// eighth of the square kernel: 21 elements for nDim 11 and 15 for nDim 9. The x-outer,
            /// y-inner order must match the i, j loops in IntPartialConvolveFast, because
            /// elementIndex walks the array in that same order.
            /// </summary>
            public IntFastMarrHildreth(int nDim, double sigma)
            {
                this.marrHildrethDim = nDim;

                // First, we need to determine how many different elements have to be computed
                int elementsToCompute = 0;
                int maxIndex = nDim / 2;

                for (int j = 0; j <= maxIndex; j++)
                {
                    for (int i = 0; i <= j; i++)
                    {
                        elementsToCompute++;
                    }
                }

                // Instanciate the array
                IntMatrixElementsComputed = new IntMatrixElement[elementsToCompute];

                // Compute and store the diffeent elements only once.
                double sub = 0;
                matrixElementComputedCount = 0;
                for (int x = 0; x <= maxIndex; x++)
                {
                    for (int y = 0; y <= x; y++)
                    {
                        // h is the squared distance. With r1 = -h/(2σ²), e becomes (h/σ² − 2)/σ² ·
                        // exp(-h/(2σ²)), which is negative for h < 2σ² and positive beyond.
                        // Example: with σ = 0.8 the centre gets -2/0.64 = -3.125, h = 1 is still
                        // negative, and h = 2 is positive.
                        int h = x * x + y * y;
                        double r1 = h * (-1) / (2.0 * sigma * sigma);
                        double e = Math.Exp(r1);
                        e *= (-2 * r1 - 2) / (sigma * sigma);

                        // This is the number of times this distance appears in the matrix
                        int popOfDistance;

                        // 4 time the same if euclydian distance in x and y is the same, 1 time otherwise
                        if (y == 0 && x == 0)
                        {
                            // The centre occurs once, each axis or diagonal offset four times and
                            // every other offset eight times. For nDim 11 this gives 1 + 20 + 20 +
                            // 80 = 121 = 11², so dividing sub by nDim² yields the mean over every
                            // kernel cell.
                            popOfDistance = 1;
                        }
                        else if (y == 0 || x == y)
                        {
                            popOfDistance = 4;
                        }
                        else
                        {
                            popOfDistance = 8;
                        }

                        IntMatrixElementsComputed[matrixElementComputedCount] = new IntMatrixElement(popOfDistance, h, e);
                        sub += e * popOfDistance;
                        matrixElementComputedCount++;
                    }
                }

                // Average value of the filter is computed and removed
                sub /= nDim * nDim;

                // Subtracting the mean makes the weights sum to zero before truncation, so a
                // uniform patch of pixels gives a response near 0.
                for (int i = 0; i < matrixElementComputedCount; i++)
                {
                    IntMatrixElementsComputed[i].ComputeLookUp(IntMatrixElementsComputed[i].OffsetValue - sub);
                }
            }

            /// <summary>
            /// Writes only pixels with l in [minY+half, maxY−half) and k in [minX+half, maxX−half).
            /// Reads reach at most half a kernel away, so they stay inside the centre window.
            /// Element 0 is offset (0, 0) and assigns its result; every later element adds to it.
            /// Earlier contents of those pixels are therefore overwritten without any prior
            /// zeroing.
            /// </summary>
            public unsafe void IntPartialConvolveFast(ImageProperties imageProperties, ref int[] ppLoGmatrix)
            {
                int width = imageProperties.ImageWidth;
                byte[] pimage = imageProperties.pGrayscaleMatrix;

                int minWindowX = imageProperties.MinXCenter;
                int maxWindowX = imageProperties.MaxXCenter;
                int minWindowY = imageProperties.MinYCenter;
                int maxWindowY = imageProperties.MaxYCenter;

                int elementIndex = 0;

                int i, j, k, l;
                int halfWindowSize = marrHildrethDim / 2;

                IntMatrixElement[] lookUpTable = IntMatrixElementsComputed;
                int rowSkipLength = width;

                // The fixed statements pin both arrays so the garbage collector cannot move them
                // while raw pointers are in use.
                fixed (int* pointerToLoGMatrix = ppLoGmatrix)
                {
                    fixed (byte* pointerToImage = pimage)
                    {
                        for (i = 0; i <= halfWindowSize; i++)
                        {
                            for (j = 0; j <= i; j++)
                            {
                                fixed (int* pointerToMultipliers = lookUpTable[elementIndex].Multipliers)
                                {
                                    if (j == 0 && i == 0)
                                    {
                                        for (l = minWindowY + halfWindowSize; l < maxWindowY - halfWindowSize; l++)
                                        {
                                            byte* pointerToImageRow = pointerToImage + l * rowSkipLength;
                                            int* pointerToLoGMatrixRow = pointerToLoGMatrix + l * rowSkipLength;
                                            for (k = minWindowX + halfWindowSize; k < maxWindowX - halfWindowSize; k++)
                                            {
                                                pointerToLoGMatrixRow[k] = pointerToMultipliers[pointerToImageRow[k]];
                                            }
                                        }
                                    }
                                    else if (j == 0 || i == j)
                                    {
                                        for (l = minWindowY + halfWindowSize; l < maxWindowY - halfWindowSize; l++)
                                        {
                                            byte* pointerToImageRowABove = pointerToImage + (l + i) * rowSkipLength;
                                            byte* pointerToImageRowBelow = pointerToImage + (l - i) * rowSkipLength;
                                            byte* pointerToImageRowCurrent = pointerToImage + (l + j) * rowSkipLength;
                                            byte* pointerToImageRowCurrentBelow = pointerToImage + (l - j) * rowSkipLength;
                                            int* pointerToLoGMatrixRow = pointerToLoGMatrix + l * rowSkipLength;
                                            for (k = minWindowX + halfWindowSize; k < maxWindowX - halfWindowSize; k++)
                                            {
                                                // Adding byte values to an int pointer and then
                                                // indexing is the same as indexing the table with
                                                // the sum of all four pixels. For j == 0 the four
                                                // pixels are the axis points (k, l±i) and (k±i, l);
                                                // for i == j they are the diagonals (k±i, l±i).
                                                // Example: pixels 10, 20, 30 and 40 read entry 100.
                                                pointerToLoGMatrixRow[k] += (pointerToMultipliers + pointerToImageRowABove[k + j] + pointerToImageRowBelow[k - j] + pointerToImageRowCurrentBelow[k + i])[*(pointerToImageRowCurrent + k - i)];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (l = minWindowY + halfWindowSize; l < maxWindowY - halfWindowSize; l++)
                                        {
                                            byte* pointerToImageRowABove = pointerToImage + (l + i) * rowSkipLength;
                                            byte* pointerToImageRowBelow = pointerToImage + (l - i) * rowSkipLength;
                                            byte* pointerToImageRowCurrentABove = pointerToImage + (l + j) * rowSkipLength;
                                            byte* pointerToImageRowCurrentBelow = pointerToImage + (l - j) * rowSkipLength;
                                            int* pointerToLoGMatrixRow = pointerToLoGMatrix + l * rowSkipLength;
                                            for (k = minWindowX + halfWindowSize; k < maxWindowX - halfWindowSize; k++)
                                            {
                                                // This sums the eight points (k±j, l±i) and (k±i,
                                                // l±j). Their byte sum is at most 2040, which fits
                                                // the 2048-entry table of an 8-population element.
                                                pointerToLoGMatrixRow[k] += (pointerToMultipliers
                                                 + pointerToImageRowABove[k + j] + pointerToImageRowBelow[k + j]
                                                + pointerToImageRowCurrentABove[k + i] + *(pointerToImageRowCurrentABove + k - i)
                                                + *(pointerToImageRowABove + k - j)
                                                + pointerToImageRowCurrentBelow[k + i] + *(pointerToImageRowCurrentBelow + k - i))[*(pointerToImageRowBelow + k - j)];
                                            }
                                        }
                                    }

                                    // Advances in step with the ctor's element order, so each (i,
                                    // j) reads the table built for the same offset.
                                    elementIndex++;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
