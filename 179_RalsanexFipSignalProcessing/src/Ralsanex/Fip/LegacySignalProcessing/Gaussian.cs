/*
 * Implements two convolutions over byte images that exploit kernel symmetry. FastMarrHildreth
 * applies a zero-mean Laplacian-of-Gaussian, and Fast2DGradient applies a Gaussian derivative
 * along the diagonal. Each constructor stores one MatrixElement per group of kernel cells sharing
 * a coefficient, so a convolution sums that group's pixels and does a single table lookup instead
 * of multiplying. Convolution loops must visit (u, v) in the same order as their constructor,
 * because the element index i just counts up. nDim must be at most 9, since both constructors fill
 * a 9 by 9 array.
 */
using System;
namespace Ralsanex.Fip.LegacySignalProcessing
{
    /// <summary>
    /// Holds a coefficient shared by population kernel cells, with a table of coefficient·i for i
    /// below 256·population. Each cell contributes a byte of at most 255, so a group's summed value
    /// always fits the table.
    /// </summary>
    internal struct MatrixElement
    {
        int population;
        double distance;
        double offsetValue;
        readonly double[] precomputedMultiplier;
        double laplacianOfGaussianValue;

        public MatrixElement(int population, double distance, double offsetValue)
        {
            this.offsetValue = offsetValue;
            this.distance = distance;
            this.population = population;
            this.laplacianOfGaussianValue = offsetValue;
            // The table is sized here but stays zero until ComputeLookUp runs; a default
            // MatrixElement has a null table.
            precomputedMultiplier = new double[256 * this.population];
            
        }

        public void ComputeLookUp(double newLaplacianOfGaussianValue)
        {
            // Callers invoke this on the array element itself, so the stored struct keeps the new
            // coefficient; the table is filled through its array reference.
            this.laplacianOfGaussianValue = newLaplacianOfGaussianValue;
            for (int i=0;i < 256 * population;i++)
            {
                precomputedMultiplier[i] = this.laplacianOfGaussianValue * i;
            }
        }

        public double OffsetValue
        {
            get { return offsetValue; }
            set { offsetValue = value; }
        }
        public int Population
        {
            get { return population; }
            set { population = value; }
        }
        public double[] Multipliers
        {
            get { return precomputedMultiplier; }
        }
        public double GetLookUp(int index)
        {
            return precomputedMultiplier[index];
        }
    }
    internal class FastMarrHildreth
    {
        readonly MatrixElement[] MatrixElementsComputed;
        readonly int matrixElementComputedCount;
        readonly int marrHildrethDim;

        internal FastMarrHildreth(int nDim, double sigma) 
        {
            this.marrHildrethDim = nDim;
            MatrixElementsComputed = new MatrixElement[25];
            int m = nDim / 2;    
            double laplacianOfGaussianVariance = 0.0;
            // LoGContributions is 9 by 9, so nDim/2 above 4 makes this loop throw
            // IndexOutOfRangeException.
            double[,] LoGContributions = new double[9,9];

            for (int x = -m; x <= m; x++)
            {
                for (int y = -m; y <= m; y++)
                {
                    double LoGWeight = Math.Exp(-((x * x) + (y * y))/(2*sigma*sigma));
                    LoGWeight *= (-1 * (x + y) / (sigma * sigma));
                    laplacianOfGaussianVariance += LoGWeight;

                    LoGContributions[x + m, y + m] = LoGWeight;
                }
            }
            laplacianOfGaussianVariance /= 9 * 9;
            
            laplacianOfGaussianVariance = 0.0;

            // Only cells with 0 ≤ v ≤ u ≤ m are visited; the rest of the square follows from the
            // kernel's eightfold symmetry.
            for (int u = 0; u <= m; u++)
            {
                for (int v = 0; v <= u; v++)
                {
                    int radiusSquare = (((u * u) + (v * v)));
                    double localFunctionAt = (-1.0 * (double)(radiusSquare)) / (2 * sigma * sigma);

                    double precomputedLookUp = Math.Exp(localFunctionAt);
                    // The coefficient is (r²/σ² − 2)/σ² · e^(−r²/2σ²), since localFunctionAt is
                    // −r²/2σ². With σ = 1 the center gets −2 and an axis neighbour (r² = 1) gets
                    // about −0.61.
                    precomputedLookUp *= ((-2 * localFunctionAt) -2) /(sigma*sigma);


                    int w;

                    // w counts the cells sharing (u, v): one for the center, four for axis and
                    // diagonal offsets, eight otherwise. For m = 1 that totals 1 + 4 + 4 = 9
                    // cells, and for m = 2 it totals 25.
                    if (v == 0 && u == 0)
                    {
                        w = 1;
                    }
                    else if(v == 0 || u == v )
                    {
                        w=4;
                    }
                    else
                    {
                        w=8;
                    }

                    MatrixElementsComputed[matrixElementComputedCount] = new MatrixElement(w,radiusSquare,precomputedLookUp);
                    laplacianOfGaussianVariance += precomputedLookUp * w;

                    matrixElementComputedCount++;
                }
            }
            // For odd nDim the square has nDim² cells, so subtracting this mean makes the
            // coefficients sum to zero and a flat patch convolves to 0.
            laplacianOfGaussianVariance /= (nDim*nDim);
            for (int i = 0; i < matrixElementComputedCount; i++)
            {
                MatrixElementsComputed[i].ComputeLookUp(MatrixElementsComputed[i].OffsetValue-laplacianOfGaussianVariance  );
            }

        }

        /// <summary>
        /// Writes x in [startX+m, endX−m) and y in [startY+m, endY−m), reading only pixels within
        /// [startX, endX) and [startY, endY). Cells within m of the range edge keep their old
        /// values; for example, m = 2 over 0..100 writes x = 2..97.
        /// </summary>
        public void PartialConvolve(byte[,] bitmapData, double[,] convolvedData, int startX, int endX, int startY, int endY)
        {
            int m = (this.marrHildrethDim / 2);
            int i = 0;

            for (int u = 0; u <= m; u++)
            {
                for (int v = 0; v <= u; v++)
                {
                    int x;
                    int x0, x1, x2, x3, x4, x5, x6, x7, x8;
                    // The center term is assigned rather than added and comes first (u = v = 0),
                    // which overwrites whatever convolvedData held; later terms accumulate onto
                    // it.
                    if (v == 0 && u == 0)
                    {
                        for (x = (startX+m); x < (endX-m); x++)
                        {
                           for (int y = (startY+m); y < (endY -m) ; y++)
                           {
                                convolvedData[x, y] = MatrixElementsComputed[i].GetLookUp((int)bitmapData[x, y]);
                           }
                        }
                    }
                    else if(v == 0 || u == v)
                    {
                        for (x = (startX+m); x < (endX-m); x++)
                        {
                            x1 = x + u;
                            x2 = x - u;
                            x3 = x + v;
                            x4 = x - v;

                            for (int y = startY+m; y < (endY-m) ;y++)
                            {
                                x5 = y - v;
                                x6 = y + v;
                                x7 = y + u;
                                x8 = y - u;
                                // These are four symmetric cells: the axis neighbours at distance
                                // u when v = 0, or the four diagonal ones when u = v. Their sum is
                                // at most 1020, within the 1024-entry table.
                                int localValue = bitmapData[x1,x5];
                                localValue += bitmapData[x2,x6];
                                localValue += bitmapData[x3,x7];
                                localValue += bitmapData[x4,x8];
                                convolvedData[x, y] += MatrixElementsComputed[i].GetLookUp(localValue);
                            }
                        }
                    }
                    else
                    {
                        for (x = (startX+m); x < ( endX - m); x++)
                        {
                            x1 = x + u;
                            x2 = x - u;
                            x3 = x + v;
                            x4 = x + v;
                            x5 = x + u;
                            x6 = x - v;
                            x7 = x - v;
                            x8 = x - u;
                            for (int y = startY + m; y < ( endY- m); y++)
                            {
                                int y1 = y + v;
                                int y2 = y + v;
                                int y3 = y + u;
                                int y4 = y - u;
                                int y5 = y - v;
                                int y6 = y + u;
                                int y7 = y - u;
                                int y8 = y - v;
                                // Eight cells at (±u, ±v) and (±v, ±u); their sum, at most 2040,
                                // indexes the 2048-entry table.
                                int localValue = bitmapData[x1,y1];
                                localValue += bitmapData[x2,y2];
                                localValue += bitmapData[x3,y3];
                                localValue += bitmapData[x4,y4];
                                localValue += bitmapData[x5,y5];
                                localValue += bitmapData[x6,y6];
                                localValue += bitmapData[x7,y7];
                                localValue += bitmapData[x8,y8];
                                convolvedData[x, y] += MatrixElementsComputed[i].GetLookUp(localValue);
                            }
                        }
                    }
                i++;
                }
            }
        }


    }


    /// <summary>
    /// The kernel −(x+y)/σ² · e^(−(x²+y²)/2σ²) is the sum of the Gaussian's x and y derivatives. It
    /// is antisymmetric through the center and symmetric under swapping x and y, which Convolve
    /// uses to pair cells.
    /// </summary>
    internal class Fast2DGradient
    {
        readonly MatrixElement[] MatrixElementsComputed;
        readonly int matrixElementComputedCount;
        readonly int marrHildrethDim;

        internal Fast2DGradient(int nDim, double sigma) 
        {
            this.marrHildrethDim = nDim;
            MatrixElementsComputed = new MatrixElement[25];
            int m = nDim / 2;    
            
            double[,] LoGContributions = new double[9,9];

            for (int x = -m; x <= m; x++)
            {
                for (int y = -m; y <= m; y++)
                {
                    double LoGWeight = Math.Exp(-((x * x) + (y * y))/(2*sigma*sigma));
                    LoGWeight *= (-1 * (x + y) / (sigma * sigma) );
                    LoGContributions[x + m, y + m] = LoGWeight;
                }
            }

            // (u, v) are array indices at offset (u−m, v−m) from the center. u + v < nDim − 1
            // keeps cells strictly on one side of the anti-diagonal, whose coefficients are zero,
            // and v ≤ u keeps one cell of each swapped pair. For nDim = 3 this gives two elements,
            // (0,0) and (1,0).
            for (int u = 0; u <= nDim; u++)
            {
                for (int v = 0; (v <= u ) && ((v + u) < (nDim-1)); v++)
                {
                    int w;

                    if (u == v)
                    {
                        w = 1;
                    }
                    else
                    {
                        // w only sizes the table: a u = v element's pixel difference stays within
                        // ±255, while a u ≠ v element adds two differences and reaches ±510.
                        w=2;
                    }
                    MatrixElementsComputed[matrixElementComputedCount] = new MatrixElement(w,0.0,LoGContributions[u,v]);
                    matrixElementComputedCount++;
                }
            }
            for (int i = 0; i < matrixElementComputedCount; i++)
            {
                // No mean is subtracted, because the antisymmetric kernel already sums to zero
                // over the square.
                MatrixElementsComputed[i].ComputeLookUp(MatrixElementsComputed[i].OffsetValue);
            }

        }

        /// <summary>
        /// Adds into convolvedData rather than assigning, so the array must start at zero or hold a
        /// base to add to. Rows and columns within m of the border are left untouched.
        /// </summary>
        public void Convolve(byte[,] bitmapData, double[,] convolvedData, int width, int height)
        {
            int m = (this.marrHildrethDim / 2);
            int i = 0;
        
            for (int u = 0; u <= this.marrHildrethDim; u++)
            {
                for (int v = 0; (v <= u) && ((v+u)<(this.marrHildrethDim -1)); v++)
                {
                    int x0, x1, x2, x3;
                    int y0, y1, y2, y3;
                    int x, y;
                    if (u == v)
                    {
                        for (x = m; x < width - m; x++)
                        {
                            x0 = x - m + u;
                            x1 = x + m - u;
                            for (y = m ; y < height - m; y++)
                            {
                                y0 = y - m + v;
                                y1 = y + m - v;

                                // Cell (u−m, v−m) and its mirror through the center share one
                                // coefficient with opposite sign, so their pixel difference needs
                                // only one lookup.
                                int localValue = bitmapData[x0,y0];
                                localValue -= bitmapData[x1,y1];

                                // Tables hold only nonnegative indices, so a negative difference
                                // is looked up by magnitude and subtracted. For example, 40 − 90 =
                                // −50 subtracts coefficient·50.
                                if (localValue < 0)
                                {
                                    convolvedData[x, y] -= MatrixElementsComputed[i].GetLookUp(localValue*-1);    
                                }
                                else 
                                {
                                    convolvedData[x, y] += MatrixElementsComputed[i].GetLookUp(localValue);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (x = m; x < width - m; x++)
                        {
                            x0 = x - m + u;
                            x1 = x + m - u;
                            x2 = x - m + v;
                            x3 = x + m - v;
                            for (y = m ; y < height - m; y++)
                            {
                                y0 = y - m + v;
                                y1 = y + m - v;
                                y2 = y - m + u;
                                y3 = y + m - u;
                                // Adds the transposed pair, cell (v−m, u−m) and its mirror, which
                                // share the same coefficient because the kernel is symmetric in x
                                // and y.
                                int localValue = bitmapData[x0,y0];
                                localValue -= bitmapData[x1,y1];
                                localValue += bitmapData[x2,y2];
                                localValue -= bitmapData[x3,y3];

                                if (localValue < 0)
                                {
                                    convolvedData[x, y] -= MatrixElementsComputed[i].GetLookUp(localValue*-1);    
                                }
                                else 
                                {
                                    convolvedData[x, y] += MatrixElementsComputed[i].GetLookUp(localValue);
                                }
                            }
                        }                    
                   }
                i++;
                }
            }
        }
    }
}
