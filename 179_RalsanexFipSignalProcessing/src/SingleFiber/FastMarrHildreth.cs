/*
 * Computes a Laplacian-of-Gaussian response for a grayscale image with integer lookup tables, and
 * marks the pixels where that response crosses zero. IntFastMarrHildreth builds a kernel for one
 * size and sigma by grouping the kernel positions that share a weight into one IntMatrixElement
 * each. IntPartialConvolveFast then sums each group's pixels before doing a single table lookup.
 * ComputeLoG runs an 11 by 11 kernel with sigma 1.8, and ComputeZoneCrossingsFast runs a 9 by 9
 * kernel with sigma 0.8 before flagging zero crossings. Both read the image size, the pixels and
 * the MinXCenter..MaxXCenter, MinYCenter..MaxYCenter bounds from ImageProperties, so they need the
 * two-argument constructor.
 */
using System;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Defines a class for Fast Marr Hildreth processing.
    /// </summary>
    internal class FastMarrHildreth
    {
        // the image properties
        private ImageProperties imageProperties;

        // the cladding properties
        private CladdingProperties claddingProperties;
        public FastMarrHildreth()
        {
        }
        /// <summary>
        /// Creates an instance of FastMarrHildreth.
        /// </summary>
        /// <param name="imageProperties"></param>
        /// <param name="claddingProperties"></param>
        public FastMarrHildreth(ImageProperties imageProperties, CladdingProperties claddingProperties)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
        }
        /// <summary>
        /// Computes the Laplacian Of Gaussian.
        /// </summary>
        /// <param name="ppLoGmatrix"></param>
        public void ComputeLoG(ref int[] ppLoGmatrix)
        {
            // Replaces ppLoGmatrix with a new zeroed array. Only pixels at least 5 in from the
            // edges of the MinXCenter..MaxXCenter, MinYCenter..MaxYCenter box receive values, and
            // the rest stay 0.
            int nWidthOfImage = imageProperties.ImageWidth;
            int nHeightOfImage = imageProperties.ImageHeight;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            double CenterX = claddingProperties.CenterConnX;
            double CenterY = claddingProperties.CenterConnY;
            double Radius = claddingProperties.RadiusConn;

            ppLoGmatrix = new int[nWidthOfImage * nHeightOfImage];
            // Output values are LoG responses scaled by 128 and truncated once per kernel group,
            // as set up in ComputeLookUp.
            IntFastMarrHildreth IntFMH = new IntFastMarrHildreth(11, 1.8);
            IntFMH.IntPartialConvolveFast(imageProperties, ref ppLoGmatrix);
        }
        /// <summary>
        /// Computes the zone crossing.
        /// </summary>
        /// <param name="pZoneAnalysisData"></param>
        /// <param name="pLoGMatrix"></param>
        public void ComputeZoneCrossingsFast(ref int[]pZoneAnalysisData, ref int[]pLoGMatrix)
        {
            int nWidthOfImage = imageProperties.ImageWidth;
            int nHeightOfImage = imageProperties.ImageHeight;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            double CenterX = claddingProperties.CenterConnX;
            double CenterY = claddingProperties.CenterConnY;
            double Radius = claddingProperties.RadiusConn;

            int minX = imageProperties.MinXCenter;
            int maxX = imageProperties.MaxXCenter;
            int minY = imageProperties.MinYCenter;
            int maxY = imageProperties.MaxYCenter;

            // Both outputs are newly allocated, so any pixel not flagged below reads 0.
            pLoGMatrix = new int[nWidthOfImage * nHeightOfImage];
            pZoneAnalysisData = new int[nWidthOfImage * nHeightOfImage];

            // The 9 by 9 kernel (dim 4) fills only pixels at least 4 in from the bounds box.
            IntFastMarrHildreth IntFMHLow = new IntFastMarrHildreth(9, 0.8);
            IntFMHLow.IntPartialConvolveFast(imageProperties, ref pLoGMatrix);

            // Columns run from minX+1 to maxX-2 and rows over the full height minus one at each
            // side, so every read at i±1 and j±1 stays inside the array.
            for (int i = minX + 1; i < maxX - 1; i++)
            {
                for (int j = 1; j < nHeightOfImage - 1; j++)
                {
                    bool flag_cross_2 = false;

                    // Sums the 2 by 2 block up and left of the pixel, then compares its sign with
                    // the up-right, down-left and down-right blocks, each of which also contains
                    // the pixel. Example: an up-left sum of 5 and an up-right sum of -3 give a
                    // crossing.
                    if (pLoGMatrix[i + j * nWidthOfImage] + pLoGMatrix[i - 1 + j * nWidthOfImage] + pLoGMatrix[i + (j - 1) * nWidthOfImage] + pLoGMatrix[i - 1 + (j - 1) * nWidthOfImage] > 0)
                    {
                        // check for negative zeros
                        if (pLoGMatrix[i + j * nWidthOfImage] + pLoGMatrix[i + (j - 1) * nWidthOfImage] + pLoGMatrix[i + 1 + (j - 1) * nWidthOfImage] + pLoGMatrix[i + 1 + j * nWidthOfImage] <= 0)
                            flag_cross_2 = true;
                        else
                            if (pLoGMatrix[i + (j + 1) * nWidthOfImage] + pLoGMatrix[i - 1 + (j + 1) * nWidthOfImage] + pLoGMatrix[i + j * nWidthOfImage] + pLoGMatrix[i - 1 + j * nWidthOfImage] <= 0)
                                flag_cross_2 = true;
                            else
                                if (pLoGMatrix[i + (j + 1) * nWidthOfImage] + pLoGMatrix[i + j * nWidthOfImage] + pLoGMatrix[i + 1 + j * nWidthOfImage] + pLoGMatrix[i + 1 + (j + 1) * nWidthOfImage] <= 0)
                                    flag_cross_2 = true;
                    }
                    else
                        // check for positive zeros
                        if (pLoGMatrix[i + j * nWidthOfImage] + pLoGMatrix[i + (j - 1) * nWidthOfImage] + pLoGMatrix[i + 1 + (j - 1) * nWidthOfImage] + pLoGMatrix[i + 1 + j * nWidthOfImage] >= 0)
                            flag_cross_2 = true;
                        else
                            if (pLoGMatrix[i + (j + 1) * nWidthOfImage] + pLoGMatrix[i - 1 + (j + 1) * nWidthOfImage] + pLoGMatrix[i + j * nWidthOfImage] + pLoGMatrix[i - 1 + j * nWidthOfImage] >= 0)
                                flag_cross_2 = true;
                            else
                                if (pLoGMatrix[i + (j + 1) * nWidthOfImage] + pLoGMatrix[i + j * nWidthOfImage] + pLoGMatrix[i + 1 + j * nWidthOfImage] + pLoGMatrix[i + 1 + (j + 1) * nWidthOfImage] >= 0)
                                    flag_cross_2 = true;

                    // Zero counts as the opposite sign in both branches: a positive first block
                    // pairs with any block at or below 0, and a non-positive one pairs with any
                    // block at or above 0. A pixel whose blocks all sum to 0 is therefore flagged
                    // too.
                    if (flag_cross_2)
                    {
                        pZoneAnalysisData[i + j * nWidthOfImage] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Defines a matric element type int.
        /// </summary>
        private class IntMatrixElement
        {
            /// <summary>
            /// One group of kernel positions that share a weight. OffsetValue is the raw LoG weight
            /// before centring, and Population is how many positions the group covers (1, 4 or 8).
            /// </summary>
            public double OffsetValue;
            private double distance;
            public int Population;
            private int[] precomputedMultiplier;
            private double laplacianOfGaussianValue;
            /// <summary>
            /// The same array as precomputedMultiplier, exposed so the convolution can pin it.
            /// </summary>
            public int[] Multipliers;
            /// <summary>
            /// Leaves both arrays null, so ComputeLookUp and GetLookUp need an instance from the
            /// three-argument constructor.
            /// </summary>
            public IntMatrixElement()
            {
                OffsetValue = 0.0;
                distance = 0.0;
                Population = 0;
                laplacianOfGaussianValue = 0.0;
                precomputedMultiplier = null;
            }
            public IntMatrixElement(int population, double distance, double offsetValue)
            {
                OffsetValue = offsetValue;
                this.distance = distance;
                Population = population;
                laplacianOfGaussianValue = offsetValue;
                // The lookup index is a sum of Population pixel values, each 0..255, so the
                // largest index is 255 * Population; for example, Population 8 gives 2048 slots
                // for sums up to 2040.
                precomputedMultiplier = new int[256 * Population];
                Multipliers = precomputedMultiplier; 
            }
            public IntMatrixElement(IntMatrixElement source)
            {
                // Copies the lookup into a new array, so a later ComputeLookUp on the copy leaves
                // the source unchanged.
                OffsetValue = source.OffsetValue;
                distance = source.distance;
                Population = source.Population;
                laplacianOfGaussianValue = source.laplacianOfGaussianValue;
                precomputedMultiplier = new int[256 * Population];
                Array.Copy(source.precomputedMultiplier, precomputedMultiplier, 256 * Population);
                Multipliers = precomputedMultiplier;                
            }
            public void ComputeLookUp(double newLaplacianOfGaussianValue)
            {
                laplacianOfGaussianValue = newLaplacianOfGaussianValue;

                for (int i = 0; i < 256 * Population; i++)
                {                    
                        // Entry i is weight × i × 128, truncated toward zero, which is a
                        // fixed-point product scaled by 128; for example, weight -0.5 and i = 10
                        // give -640.
                        precomputedMultiplier[i] = (int)(laplacianOfGaussianValue * i * 128);                    
                }
            }
            public double GetLookUp(int index)
            {
                // Returns the scaled integer entry as a double; the convolution reads Multipliers
                // directly instead.
                return precomputedMultiplier[index];
            }
        }

        /// <summary>
        /// Defines fast Marr Hildreth used in Interger 
        /// distance metric space
        /// </summary>
        private class IntFastMarrHildreth
        {
            /// <summary>
            /// One element per group, stored in the same (i, j) order that IntPartialConvolveFast
            /// walks, so its computeIndex lines up with this array.
            /// </summary>
            private IntMatrixElement[] IntMatrixElementsComputed;
            private int matrixElementComputedCount;
            private int marrHildrethDim;

            public IntFastMarrHildreth(int nDim, double sigma)
            {
                marrHildrethDim = nDim;

                // Counts the groups (i, j) with 0 ≤ j ≤ i ≤ halfDim: for nDim 11, halfDim 5 gives
                // 1+2+…+6 = 21, and nDim 9 gives 15.
                int nMaxMatrixElements = 0;
                int halfDim = nDim / 2;
                // Find the inter pixel distance element in the second quadrant of the matrix 
                // which acting as the anchor point for all the elements in the matrix
                for (int i = 0; i <= halfDim; i++)
                {
                    for (int j = 0; j <= i; j++)
                    {
                        nMaxMatrixElements++;
                    }
                }
                IntMatrixElementsComputed = new IntMatrixElement[nMaxMatrixElements];
                // Compute the off-set Gaussian at for each element of the matrix

                double gaussianOffsetValue = 0.00;
                double laplaceOffsetValue = 0.00;
                matrixElementComputedCount = 0;
                for (int i = 0; i <= halfDim; i++)
                {
                    for (int j = 0; j <= i; j++)
                    {
                        // distance is squared (i² + j²), so the weight is exp(-d/2σ²) × (d/σ² - 2)
                        // / σ². At the centre this is -2/σ², about -0.617 for σ 1.8.
                        int distance = i * i + j * j;
                        double deter = distance * (-1) / (2.0 * sigma * sigma);
                        double power = Math.Exp(deter);
                        laplaceOffsetValue = (power) * (-2.00 * deter - 2.00) / (sigma * sigma);

                        int population;
                        // Population counts the mirror images of (i, j): the centre alone; 4 on an
                        // axis, (±i,0) and (0,±i), or on a diagonal, (±i,±i); otherwise 8.
                        if (j == 0 && i == 0)
                        {
                            population = 1;
                        }
                        else
                            if (j == 0 || i == j)
                            {
                                population = 4;
                            }
                            else
                            {
                                population = 8;
                            }
                        IntMatrixElementsComputed[matrixElementComputedCount] = new IntMatrixElement(population, (double)distance, laplaceOffsetValue);
                        gaussianOffsetValue += (laplaceOffsetValue) * population;
                        matrixElementComputedCount++;
                    }
                }

                // For odd nDim the populations add up to nDim² (1+4+4 = 9 for nDim 3), so this is
                // the mean weight. Subtracting it below makes the weights sum to zero, so a flat
                // image gives a response near 0, apart from truncation.
                gaussianOffsetValue /= (nDim * nDim);
                // Find the look up vector for each element of matrix
                for (int i = 0; i < matrixElementComputedCount; i++)
                {
                    IntMatrixElementsComputed[i].ComputeLookUp(IntMatrixElementsComputed[i].OffsetValue - gaussianOffsetValue);
                }
            }
            /// <summary>
            /// Calculates LoG
            /// </summary>
            /// <param name="imageProperties"></param>
            /// <param name="pLoGmatrix"></param>
            public void IntPartialConvolveFast(ImageProperties imageProperties, ref int[] pLoGmatrix)
            {
                // Requires unsafe code to be enabled; the arrays are pinned so the pointers stay
                // valid while rows are walked.
                unsafe
                {
                    int imageWidth = imageProperties.ImageWidth;
                    byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
                    int minX = imageProperties.MinXCenter;
                    int maxX = imageProperties.MaxXCenter;
                    int minY = imageProperties.MinYCenter;
                    int maxY = imageProperties.MaxYCenter;
                    int computeIndex = 0;

                    // Output is written only for x in [minX+dim, maxX-dim) and y in [minY+dim,
                    // maxY-dim), so every read at ±dim stays inside the bounds box.
                    int dim = marrHildrethDim / 2;

                    int x, y;
                    fixed (int* pLoGMatrix = pLoGmatrix)
                    {
                        fixed (byte* pGrayscaleMatrixStart = pGrayscaleMatrix)
                        {
                            IntMatrixElement[] localMatrixElements = this.IntMatrixElementsComputed;                           
                            // This function computes symmetric convolution process in order to speedup the
                            // computation time.

                            for (int i = 0; i <= dim; i++)
                            {
                                for (int j = 0; j <= i; j++)
                                {
                                    fixed (int* localMultipliers = localMatrixElements[computeIndex].Multipliers)
                                    {
                                        // The centre group comes first and assigns rather than
                                        // adds, which resets the output inside the box; the later
                                        // groups accumulate onto it, so this order must hold.
                                        if (j == 0 && i == 0)
                                        {
                                            for (y = minY + dim; y < maxY - dim; y++)
                                            {
                                                byte* pcurrentPixel = pGrayscaleMatrixStart + (y * imageWidth);
                                                int* pcurrentLoGMatrix = pLoGMatrix + (y * imageWidth);                                                
                                                for (x = minX + dim; x < maxX - dim; x++)
                                                {                                                
                                                    pcurrentLoGMatrix[x] = localMultipliers[pcurrentPixel[x]];
                                                }
                                            }
                                        }
                                        else
                                            if (j == 0 || i == j)
                                            {
                                                for (y = minY + dim; y < maxY - dim; y++)
                                                {
                                                    byte* pcurrentPixel = pGrayscaleMatrixStart + (y * imageWidth);
                                                    byte* pfirstPixel = pGrayscaleMatrixStart + ((y + i) * imageWidth);
                                                    byte* pPrevPixel = pGrayscaleMatrixStart + ((y - j) * imageWidth);
                                                    byte* pdiagFrwPixel = pGrayscaleMatrixStart + ((y + j) * imageWidth);
                                                    byte* pdiagBackPixel = pGrayscaleMatrixStart + ((y - i) * imageWidth);
                                                    int* pcurrentLoGMatrix = pLoGMatrix + (y * imageWidth);


                                                    for (x = minX + dim; x < maxX - dim; x++)
                                                    {                                                      
                                                        // For j = 0 the four reads are (x, y+i), (x+i, y),
                                                        // (x, y-i) and (x-i, y); for i = j they are the four
                                                        // diagonals (x±i, y±i). The pixels are summed first,
                                                        // so each group needs one lookup instead of four
                                                        // multiplications.
                                                        pcurrentLoGMatrix[x] += localMultipliers[
                                                                pfirstPixel[x + j] + pPrevPixel[x + i] +
                                                                pdiagBackPixel[x - j] + pdiagFrwPixel[x - i]
                                                                ];
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                for (y = minY + dim; y < maxY - dim; y++)
                                                {
                                                    byte* pcurrentPixel = pGrayscaleMatrixStart + (y * imageWidth);
                                                    byte* pfirstPixel = pGrayscaleMatrixStart + ((y + i) * imageWidth);
                                                    byte* pdiagFirstPixel = pGrayscaleMatrixStart + ((y - i) * imageWidth);
                                                    byte* pPrevPixel = pGrayscaleMatrixStart + ((y + j) * imageWidth);
                                                    byte* pdiagPrevPixel = pGrayscaleMatrixStart + ((y - j) * imageWidth);
                                                    int* pcurrentLoGMatrix = pLoGMatrix + (y * imageWidth);

                                                    for (x = minX + dim; x < maxX - dim; x++)
                                                    {
                                                        // The eight reads are (x±j, y+i), (x±j, y-i), (x±i,
                                                        // y+j) and (x±i, y-j), which are all mirror images
                                                        // of offset (i, j).
                                                        pcurrentLoGMatrix[x] += localMultipliers[
                                                                pfirstPixel[x + j] + pdiagFirstPixel[x + j] +
                                                                pPrevPixel[x + i] + pPrevPixel[x - i] +
                                                                pfirstPixel[x - j] + pdiagPrevPixel[x + i] +
                                                                pdiagPrevPixel[x - i] + pdiagFirstPixel[x - j]
                                                                ];
                                                    }
                                                }

                                            }
                                        // Advances in step with the constructor's loop, so each
                                        // group uses its own lookup table.
                                        computeIndex++;
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
    }
}
