using System;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    /// <summary>
    /// Registers two fields of a multi-fibre capture by phase correlation: both images are reduced to a power-of-two
    /// grid, the normalised cross-power spectrum is transformed back, and its peak gives the shift. The result is
    /// reliable when the peak stands clear of the rest of the correlation surface.
    /// </summary>
    public class ImageRegistration
    {
        private const int GridSize = 128;
        private const double MinimumPeak = 0.05;
        private const double PeakToSecondRatio = 1.5;
        private const double SameFieldMeanDifference = 3.0;

        public ImageOffset PhaseCorrelation(byte[] pFirst, byte[] pSecond, int width, int height)
        {
            int step = Math.Max(1, Math.Max((width + GridSize - 1) / GridSize, (height + GridSize - 1) / GridSize));
            double[] re1 = Reduce(pFirst, width, height, step), im1 = new double[GridSize * GridSize];
            double[] re2 = Reduce(pSecond, width, height, step), im2 = new double[GridSize * GridSize];
            Fft2D(re1, im1, false);
            Fft2D(re2, im2, false);

            // Cross-power spectrum F1·conj(F2) / |F1·conj(F2)|.
            for (int k = 0; k < re1.Length; k++)
            {
                double re = re1[k] * re2[k] + im1[k] * im2[k];
                double im = im1[k] * re2[k] - re1[k] * im2[k];
                double norm = Math.Sqrt(re * re + im * im);
                re1[k] = norm > 1e-12 ? re / norm : 0;
                im1[k] = norm > 1e-12 ? im / norm : 0;
            }

            Fft2D(re1, im1, true);

            int peak = 0;
            for (int k = 1; k < re1.Length; k++)
            {
                if (re1[k] > re1[peak])
                {
                    peak = k;
                }
            }

            int px = peak % GridSize, py = peak / GridSize;
            double second = 0;
            for (int k = 0; k < re1.Length; k++)
            {
                int dx = Math.Abs(k % GridSize - px), dy = Math.Abs(k / GridSize - py);
                dx = Math.Min(dx, GridSize - dx);
                dy = Math.Min(dy, GridSize - dy);
                if ((dx > 2 || dy > 2) && re1[k] > second)
                {
                    second = re1[k];
                }
            }

            ImageOffset offset = new ImageOffset();
            offset.deltaX = (px > GridSize / 2 ? px - GridSize : px) * step;
            offset.deltaY = (py > GridSize / 2 ? py - GridSize : py) * step;
            offset.reliableResult = re1[peak] >= MinimumPeak && re1[peak] >= PeakToSecondRatio * second;
            return offset;
        }

        /// <summary>Two fields are the same when their pixels differ by less than 3 gray levels on average.</summary>
        public bool IsSameField(byte[] pFirst, byte[] pSecond, int width, int height)
        {
            long difference = 0;
            int total = width * height;
            for (int p = 0; p < total; p++)
            {
                difference += Math.Abs(pFirst[p] - pSecond[p]);
            }

            return total > 0 && (double)difference / total < SameFieldMeanDifference;
        }

        // Block-averages the image by step onto the grid, less its mean (cells past the image stay 0).
        private static double[] Reduce(byte[] image, int width, int height, int step)
        {
            double[] grid = new double[GridSize * GridSize];
            double sum = 0;
            int used = 0;
            for (int gy = 0; gy < GridSize && gy * step < height; gy++)
            {
                for (int gx = 0; gx < GridSize && gx * step < width; gx++)
                {
                    double cell = 0;
                    int n = 0;
                    for (int y = gy * step; y < Math.Min(height, (gy + 1) * step); y++)
                    {
                        for (int x = gx * step; x < Math.Min(width, (gx + 1) * step); x++)
                        {
                            cell += image[x + y * width];
                            n++;
                        }
                    }

                    grid[gx + gy * GridSize] = cell / n;
                    sum += cell / n;
                    used++;
                }
            }

            double mean = used > 0 ? sum / used : 0;
            for (int gy = 0; gy < GridSize && gy * step < height; gy++)
            {
                for (int gx = 0; gx < GridSize && gx * step < width; gx++)
                {
                    grid[gx + gy * GridSize] -= mean;
                }
            }

            return grid;
        }

        private static void Fft2D(double[] re, double[] im, bool inverse)
        {
            double[] rowRe = new double[GridSize], rowIm = new double[GridSize];
            for (int pass = 0; pass < 2; pass++)
            {
                for (int line = 0; line < GridSize; line++)
                {
                    for (int k = 0; k < GridSize; k++)
                    {
                        int index = pass == 0 ? k + line * GridSize : line + k * GridSize;
                        rowRe[k] = re[index];
                        rowIm[k] = im[index];
                    }

                    Fft(rowRe, rowIm, inverse);
                    for (int k = 0; k < GridSize; k++)
                    {
                        int index = pass == 0 ? k + line * GridSize : line + k * GridSize;
                        re[index] = rowRe[k];
                        im[index] = rowIm[k];
                    }
                }
            }
        }

        // In-place radix-2 transform; the inverse is scaled by 1/n.
        private static void Fft(double[] re, double[] im, bool inverse)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                {
                    j ^= bit;
                }

                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }

            for (int length = 2; length <= n; length <<= 1)
            {
                double angle = 2 * Math.PI / length * (inverse ? 1 : -1);
                double wRe = Math.Cos(angle), wIm = Math.Sin(angle);
                for (int start = 0; start < n; start += length)
                {
                    double curRe = 1, curIm = 0;
                    for (int k = 0; k < length / 2; k++)
                    {
                        int a = start + k, b = start + k + length / 2;
                        double tRe = re[b] * curRe - im[b] * curIm;
                        double tIm = re[b] * curIm + im[b] * curRe;
                        re[b] = re[a] - tRe; im[b] = im[a] - tIm;
                        re[a] += tRe; im[a] += tIm;
                        double nextRe = curRe * wRe - curIm * wIm;
                        curIm = curRe * wIm + curIm * wRe;
                        curRe = nextRe;
                    }
                }
            }

            if (inverse)
            {
                for (int k = 0; k < n; k++)
                {
                    re[k] /= n;
                    im[k] /= n;
                }
            }
        }
    }
}
