/*
 * Estimates uneven illumination across a circular region of a grayscale image and divides it out.
 * Pixels whose offset from the given center lies inside a radius are fitted by least squares to a
 * quadratic surface in those offsets: power sums of the offsets form a 5×5 normal-equation matrix,
 * Gauss-Jordan elimination inverts it, and the inverse times intensity-weighted sums gives
 * coefficients a through e. SolveFit must run before either correction method, because both read
 * those coefficients. GetRMS compares the image with the fit that GetCorrectedByteArray stores,
 * and before that call the stored fit is all zeros.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    class CladdingIlluminationFitting
    {
        /// <summary>
        /// Working copy of the input as one byte per pixel, row-major, indexed x + y * width.
        /// </summary>
        byte[] pGrayscaleMatrix;
        /// <summary>
        /// Fitted surface per pixel, written only by GetCorrectedByteArray and read by GetRMS; it
        /// starts zeroed.
        /// </summary>
        byte[] pFitMatrix;
        int width;
        int height;

        /// <summary>
        /// Normal-equation matrix and its inverse, both 5×5 stored row-major (row * 5 + column).
        /// </summary>
        double[] M = new double[25];
        double[] Minv = new double[25];
        /// <summary>
        /// Right-hand side of the normal equations, one entry per basis function 1, x, y, x², y².
        /// </summary>
        double[] B = new double[5];

        const int MAX_PARAMETERS = 5;

        /// <summary>
        /// Count of pixels inside the fitting circle, set by ComputeGeometricSums.
        /// </summary>
        int N = 0;

        /// <summary>
        /// Sums over in-circle pixels of products of powers of the offsets dX and dY from the
        /// center; the name encodes the exponents, so Sumxi2yi is the sum of dX²·dY.
        /// </summary>
        Int64 Sumxi = 0;
        Int64 Sumyi = 0;
        Int64 Sumxi2 = 0;
        Int64 Sumyi2 = 0;
        Int64 Sumxi3 = 0;
        Int64 Sumyi3 = 0;
        Int64 Sumxi4 = 0;
        Int64 Sumyi4 = 0;
        Int64 Sumxiyi = 0;
        Int64 Sumxi2yi = 0;
        Int64 Sumxiyi2 = 0;
        Int64 Sumxi3yi = 0;
        Int64 Sumxiyi3 = 0;
        Int64 Sumxi2yi2 = 0;
        Int64 Sumxi3yi2 = 0;
        Int64 Sumxi2yi3 = 0;
        Int64 Sumxi3yi3 = 0;
        Int64 Sumxi4yi = 0;
        Int64 Sumxiyi4 = 0;
        Int64 Sumxi4yi2 = 0;
        Int64 Sumxi2yi4 = 0;
        Int64 Sumxi4yi3 = 0;
        Int64 Sumxi3yi4 = 0;
        Int64 Sumxi4yi4 = 0;

        /// <summary>
        /// Intensity moments, the sum of gray value z times each basis function, forming the B
        /// vector.
        /// </summary>
        Int64 Sumzi = 0;
        Int64 Sumxizi = 0;
        Int64 Sumyizi = 0;
        Int64 Sumxi2zi = 0;
        Int64 Sumyi2zi = 0;

        /// <summary>
        /// Surface coefficients for a + b·dX + c·dY + d·dX² + e·dY² + f·dX·dY; Solve sets a to e,
        /// and nothing here assigns f, so its term stays zero.
        /// </summary>
        double a = 0;
        double b = 0;
        double c = 0;
        double d = 0;
        double e = 0;
        double f = 0;

        int centerConnX;
        int centerConnY;

        /// <summary>
        /// Reads only the green channel of each pixel through GetPixel as the gray value.
        /// </summary>
        public CladdingIlluminationFitting(Bitmap inputImage, int centerConnX, int centerConnY)
        {
            this.width = inputImage.Width;
            this.height = inputImage.Height;
            this.centerConnX = centerConnX;
            this.centerConnY = centerConnY;

            this.pGrayscaleMatrix = new byte[width * height];
            this.pFitMatrix = new byte[width * height];

            for (int x = 0; x < this.width; x++)
            {
                for (int y = 0; y < this.height; y++)
                {
                    Color pixelColor = inputImage.GetPixel(x, y);
                    this.pGrayscaleMatrix[x + y * width] = pixelColor.G;
                }
            }
        }

        /// <summary>
        /// Copies the first width * height bytes of a row-major buffer, so the source must hold at
        /// least that many.
        /// </summary>
        public CladdingIlluminationFitting(byte[] pInputImage, int width, int height, int centerConnX, int centerConnY)
        {
            this.width = width;
            this.height = height;
            this.centerConnX = centerConnX;
            this.centerConnY = centerConnY;

            this.pGrayscaleMatrix = new byte[width * height];
            this.pFitMatrix = new byte[width * height];

            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    this.pGrayscaleMatrix[x + y * width] = pInputImage[x + y * width];
                }
        }

        /// <summary>
        /// Order matters: the matrix is built and inverted before the image sums, and Solve needs
        /// both Minv and B.
        /// </summary>
        public void SolveFit(int radius)
        {
            ComputeGeometricSums(radius);
            ConfigureMmatrix();
            InverseMatrix();
            ComputeImageSums(radius);
            ConfigureBvector();
            Solve();

            // A fitted center level above the 8-bit range counts as too skewed to correct.
            if (a > 255)
                throw new IlluminationTooSkew("Illumination too skew detected.");

            int numberLow = 0;
            int numberNormal = 0;
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    // Counts pixels within half the radius; for radius 100 the test is squared
                    // distance < 2500, so distance below 50.
                    if ((x - centerConnX) * (x - centerConnX) + (y - centerConnY) * (y - centerConnY) < 0.5 * radius * 0.5 * radius)
                    {
                        numberNormal++;

                        if (pGrayscaleMatrix[x + y * width] < 140)
                            numberLow++;
                    }
                }

            // Rejects only a partial dark area: with 1000 inner pixels, 120 below 140 (12%)
            // throws, while 30 (3%) or 600 (60%) pass.
            if (numberLow > 0.08 * numberNormal && numberLow < 0.5 * numberNormal)
                throw new IlluminationTooSkew("Illumination too skew detected.");
        }

        /// <summary>
        /// Root-mean-square difference between image and stored fit over the circle; if no pixel
        /// lies inside, the double division 0/0 yields NaN.
        /// </summary>
        public double GetRMS(int radius)
        {
            Int64 SquareSum = 0;
            int N = 0;

            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    int dX = x - centerConnX;
                    int dY = y - centerConnY;

                    if (dX * dX + dY * dY < radius * radius)
                    {
                        int diff = pGrayscaleMatrix[x + y * width] - pFitMatrix[x + y * width];
                        SquareSum += diff * diff;
                        N++;
                    }
                }

            return Math.Sqrt((double)SquareSum / N);
        }

        /// <summary>
        /// Caps the fitted center level at 210, matching the target used by GetCorrectedByteArray.
        /// </summary>
        public byte GetTargetGrayscale()
        {
            return (byte) Math.Min(a, 210);
        }

        /// <summary>
        /// Floating-point correction: each in-circle pixel is scaled by a over the fitted surface
        /// at its offset, so a pixel on the center keeps its value and darker fitted areas are
        /// brightened.
        /// </summary>
        public Bitmap GetCorrectedImage(int radius)
        {
            Bitmap outputImage = new Bitmap(width, height);

            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    double dX = x - centerConnX;
                    double dY = y - centerConnY;

                    if (dX * dX + dY * dY < radius * radius)
                    {
                        double Grayscale = pGrayscaleMatrix[x + y * width];
                        Grayscale *= a;
                        Grayscale /= (a + b * dX + c * dY + d * dX * dX + e * dY * dY + f * dX * dY);

                        // Clamps brightened values to 8 bits before the byte cast.
                        if (Grayscale > 255)
                            Grayscale = 255;

                        outputImage.SetPixel(x, y, Color.FromArgb((byte)Grayscale, (byte)Grayscale, (byte)Grayscale));
                    }
                    else
                    {
                        // Pixels outside the circle are copied unchanged.
                        double Grayscale = pGrayscaleMatrix[x + y * width];
                        outputImage.SetPixel(x, y, Color.FromArgb((byte)Grayscale, (byte)Grayscale, (byte)Grayscale));
                    }
                }

            return outputImage;
        }

        /// <summary>
        /// Integer version of the correction that also records the fit; the caller's array must
        /// hold at least width * height bytes, and the target level is min(a, 210) instead of a.
        /// </summary>
        public void GetCorrectedByteArray(int radius, ref byte[] pCorrectedImage)
        {
            byte targetGrayscale = (byte) Math.Min(a, 210);

            // Coefficients become fixed point with scale 1024·1024 = 1,048,576, so a = 180.5
            // becomes 189,267,968.
            Int64 ia = (Int64)(a * 1024 * 1024);
            Int64 ib = (Int64)(b * 1024 * 1024);
            Int64 ic = (Int64)(c * 1024 * 1024);
            Int64 id = (Int64)(d * 1024 * 1024);
            Int64 ie = (Int64)(e * 1024 * 1024);
            Int64 ifact = (Int64)(f * 1024 * 1024);

            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    int dX = x - centerConnX;
                    int dY = y - centerConnY;

                    if (dX * dX + dY * dY < radius * radius)
                    {
                        int pixel = pGrayscaleMatrix[x + y * width];

                        // Evaluates the surface in fixed point and divides out the scale to get
                        // the fitted gray level at this offset.
                        int gaussFit = (int) (ia + ib * dX + ic * dY + id * dX * dX + ie * dY * dY + ifact * dX * dY) / (1024 * 1024);

                        // Multiply before divide to keep precision: pixel 100, target 180, fit 150
                        // gives 18000 / 150 = 120; a fit of zero raises DivideByZeroException.
                        pixel *= (int)targetGrayscale;
                        pixel /= gaussFit;

                        if (pixel > 255)
                            pixel = 255;

                        // Stores the fitted level so GetRMS can compare against it.
                        pFitMatrix[x + y * width] = (byte) gaussFit;
                        pCorrectedImage[x + y * width] = (byte)pixel;
                    }
                    else
                    {
                        int pixel = pGrayscaleMatrix[x + y * width];
                        // Outside the circle the fit is set equal to the pixel, so these pixels
                        // add nothing to any difference taken over the whole image.
                        pFitMatrix[x + y * width] = (byte) pixel;
                        pCorrectedImage[x + y * width] = (byte)pixel;
                    }
                }
        }

        /// <summary>
        /// Snapshot of a solved geometry, copying the matrices element by element so later changes
        /// to the source arrays do not affect it; both sources need at least 25 entries.
        /// </summary>
        class PreCalculatedGeometry
        {
            public int radius;
            public int N;
            public double[] M = new double[25];
            public double[] Minv = new double[25];

            public PreCalculatedGeometry(int radius, double[] M, double[] Minv, int N)
            {
                this.radius = radius;

                for (int i = 0; i < 25; i++)
                    this.M[i] = M[i];

                for (int i = 0; i < 25; i++)
                    this.Minv[i] = Minv[i];

                this.N = N;
            }
        }

        /// <summary>
        /// Resets and then accumulates every offset power sum over pixels strictly inside the
        /// circle; when the circle lies wholly within the image, odd-power sums cancel to zero by
        /// symmetry.
        /// </summary>
        private void ComputeGeometricSums(int radius)
        {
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

            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    int dX = x - centerConnX;
                    int dY = y - centerConnY;

                    if (dX * dX + dY * dY < radius * radius)
                    {
                        N++;
                        Sumxi += dX;
                        Sumyi += dY;
                        Sumxi2 += dX * dX;
                        Sumyi2 += dY * dY;
                        Sumxi3 += dX * dX * dX;
                        Sumyi3 += dY * dY * dY;
                        // Fourth-degree terms are widened to 64 bits before multiplying.
                        Sumxi4 += (Int64)dX * dX * dX * dX;
                        Sumyi4 += (Int64)dY * dY * dY * dY;
                        Sumxiyi += dX * dY;
                        Sumxi2yi += dX * dX * dY;
                        Sumxiyi2 += dX * dY * dY;
                        Sumxi3yi += (Int64)dX * dX * dX * dY;
                        Sumxiyi3 += (Int64)dX * dY * dY * dY;
                        Sumxi2yi2 += (Int64)dX * dX * dY * dY;
                        Sumxi3yi2 += dX * dX * dX * dY * dY;
                        Sumxi2yi3 += dX * dX * dY * dY * dY;
                        Sumxi3yi3 += dX * dX * dX * dY * dY * dY;
                        Sumxi4yi += dX * dX * dX * dX * dY;
                        Sumxiyi4 += dX * dY * dY * dY * dY;
                        Sumxi4yi2 += dX * dX * dX * dX * dY * dY;
                        Sumxi2yi4 += dX * dX * dY * dY * dY * dY;
                        Sumxi4yi3 += dX * dX * dX * dX * dY * dY * dY;
                        Sumxi3yi4 += dX * dX * dX * dY * dY * dY * dY;
                        Sumxi4yi4 += dX * dX * dX * dX * dY * dY * dY * dY;
                    }

                }
        }

        /// <summary>
        /// Depends only on the image and circle, so it can run after the matrix inversion.
        /// </summary>
        private void ComputeImageSums(int radius)
        {
            Sumzi = 0;
            Sumxizi = 0;
            Sumyizi = 0;
            Sumxi2zi = 0;
            Sumyi2zi = 0;

            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    int dX = x - centerConnX;
                    int dY = y - centerConnY;

                    if (dX * dX + dY * dY < radius * radius)
                    {
                        int zi = pGrayscaleMatrix[x + y * width];

                        Sumzi += zi;
                        Sumxizi += dX * zi;
                        Sumyizi += dY * zi;
                        Sumxi2zi += dX * dX * zi;
                        Sumyi2zi += dY * dY * zi;
                    }
                }
        }

        /// <summary>
        /// Entry (row, column) is the sum over pixels of basis_row times basis_column with basis
        /// (1, dX, dY, dX², dY²), so row 3 column 4 is the sum of dX²·dY²; the matrix is symmetric.
        /// </summary>
        private void ConfigureMmatrix()
        {
            M[0] = N;
            M[1] = Sumxi;
            M[2] = Sumyi;
            M[3] = Sumxi2;
            M[4] = Sumyi2;
            M[MAX_PARAMETERS * 1] = Sumxi;
            M[MAX_PARAMETERS * 1 + 1] = Sumxi2;
            M[MAX_PARAMETERS * 1 + 2] = Sumxiyi;
            M[MAX_PARAMETERS * 1 + 3] = Sumxi3;
            M[MAX_PARAMETERS * 1 + 4] = Sumxiyi2;
            M[MAX_PARAMETERS * 2] = Sumyi;
            M[MAX_PARAMETERS * 2 + 1] = Sumxiyi;
            M[MAX_PARAMETERS * 2 + 2] = Sumyi2;
            M[MAX_PARAMETERS * 2 + 3] = Sumxi2yi;
            M[MAX_PARAMETERS * 2 + 4] = Sumyi3;
            M[MAX_PARAMETERS * 3] = Sumxi2;
            M[MAX_PARAMETERS * 3 + 1] = Sumxi3;
            M[MAX_PARAMETERS * 3 + 2] = Sumxi2yi;
            M[MAX_PARAMETERS * 3 + 3] = Sumxi4;
            M[MAX_PARAMETERS * 3 + 4] = Sumxi2yi2;
            M[MAX_PARAMETERS * 4] = Sumyi2;
            M[MAX_PARAMETERS * 4 + 1] = Sumxiyi2;
            M[MAX_PARAMETERS * 4 + 2] = Sumyi3;
            M[MAX_PARAMETERS * 4 + 3] = Sumxi2yi2;
            M[MAX_PARAMETERS * 4 + 4] = Sumyi4;
        }

        private void ConfigureBvector()
        {
            B[0] = Sumzi;
            B[1] = Sumxizi;
            B[2] = Sumyizi;
            B[3] = Sumxi2zi;
            B[4] = Sumyi2zi;
        }

        private void InverseMatrix()
        {
            GaussJordan(M, Minv);
        }

        /// <summary>
        /// Each coefficient is one row of Minv dotted with B, giving p = M⁻¹·B.
        /// </summary>
        private void Solve()
        {
            a = 0;
            for (int i = 0; i < 5; i++)
                a += Minv[i] * B[i];

            b = 0;
            for (int i = 0; i < 5; i++)
                b += Minv[i + 5] * B[i];
           
            c = 0;
            for (int i = 0; i < 5; i++)
                c += Minv[i + 10] * B[i];

            d = 0;
            for (int i = 0; i < 5; i++)
                d += Minv[i + 15] * B[i];

            e = 0;
            for (int i = 0; i < 5; i++)
                e += Minv[i + 20] * B[i];

        }

        /// <summary>
        /// Inverts a 5×5 row-major matrix by Gauss-Jordan elimination on an augmented 5×10 array [M
        /// | I] with row stride 10.
        /// </summary>
        private void GaussJordan(double[] pInputMatrix, double[] pInvertedMatrix)
        {
            double[] A = new double[5 * 10];

            for (int y = 0; y < 5; y++)
                for (int x = 0; x < 5; x++)
                    A[x + y * (2 * 5)] = pInputMatrix[x + y * 5];

            for (int y = 0; y < 5; y++)
                for (int x = 5; x < 2 * 5; x++)
                {
                    A[x + y * (2 * 5)] = 0;
                    if (x - 5 == y)
                        A[x + y * (2 * 5)] = 1;
                }

            for (int k = 0; k < 5; k++)
            {
                double[] V = new double[10];
                double maxPivot = 0;
                int maxPivotpos = -1;
                // Partial pivoting: picks the row at or below k with the largest absolute value in
                // column k.
                for (int j = k; j < 5; j++)
                {
                    if (Math.Abs(A[k + j * (2 * 5)]) > maxPivot)
                    {
                        maxPivot = Math.Abs(A[k + j * (2 * 5)]);
                        maxPivotpos = j;
                    }
                }

                // A column of zeros at and below the diagonal means no inverse exists.
                if (maxPivot == 0)
                    throw new Exception("Singular matrix");

                // Swaps the pivot row into row k, and V keeps a copy of it for the elimination
                // below.
                for (int i = 0; i < 10; i++)
                {
                    V[i] = A[i + maxPivotpos * (2 * 5)];
                    A[i + maxPivotpos * (2 * 5)] = A[i + k * (2 * 5)];
                    A[i + k * (2 * 5)] = V[i];
                }

                // Clears column k in every lower row, leaving an upper-triangular left half.
                for (int j = k + 1; j < 5; j++)
                {
                    double rel = A[k + j * (2 * 5)] / V[k];
                    for (int i = 0; i < 10; i++)
                        A[i + j * (2 * 5)] -= V[i] * rel;
                }
            }

            // Back elimination from the last row upward clears entries above each diagonal,
            // leaving the left half diagonal.
            for (int j = 5 - 1; j > 0; j--)
            {
                double[] V = new double[10];

                for (int i = 0; i < 10; i++)
                    V[i] = A[i + j * (2 * 5)];

                for (int k = j - 1; k >= 0; k--)
                {
                    double rel = A[j + k * (2 * 5)] / V[j];
                    for (int i = 0; i < 10; i++)
                        A[i + k * (2 * 5)] -= V[i] * rel;
                }
            }

            // Divides each row by its largest left-half entry, which is the diagonal once
            // elimination is done, turning the left half into the identity.
            for (int k = 0; k < 5; k++)
            {
                double t = 0;
                for (int j = 0; j < 5; j++)
                {
                    if (Math.Abs(A[j + k * (2 * 5)]) > Math.Abs(t))
                        t = A[j + k * (2 * 5)];
                }

                for (int i = 0; i < 10; i++)
                    A[i + k * (2 * 5)] = A[i + k * (2 * 5)] / t;
            }

            // The right half now holds the inverse and is copied out row-major.
            for (int i = 0; i < 5; i++)
                for (int j = 0; j < 5; j++)
                    pInvertedMatrix[i + j * (5)] = A[i + 5 + j * (2 * 5)];
        }
    }
}
