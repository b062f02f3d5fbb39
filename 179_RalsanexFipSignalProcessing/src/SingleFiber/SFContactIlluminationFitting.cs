using System;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Evens out the illumination of the contact (the ring around the cladding): fits a plane z = a + b·dX + c·dY by
    /// least squares over the ring's pixels and scales each ring pixel by a over the fitted value. The image given is
    /// corrected in place.
    /// </summary>
    internal class SFContactIlluminationFitting
    {
        protected readonly byte[] pImage;
        protected readonly int width;
        protected readonly int height;
        protected readonly int centerConnX;
        protected readonly int centerConnY;
        protected double a, b, c;

        public SFContactIlluminationFitting(byte[] pInputImage, int width, int height, int centerConnX, int centerConnY)
        {
            pImage = pInputImage;
            this.width = width;
            this.height = height;
            this.centerConnX = centerConnX;
            this.centerConnY = centerConnY;
        }

        /// <summary>Fits the plane over the pixels between innerRadius and outerRadius (pixels) from the centre.</summary>
        public void SolveFit(int outerRadius, int innerRadius)
        {
            double n = 0, sx = 0, sy = 0, sxx = 0, syy = 0, sxy = 0, sz = 0, sxz = 0, syz = 0;
            ForEachRingPixel(outerRadius, innerRadius, (p, dx, dy) =>
            {
                double z = pImage[p];
                n++; sx += dx; sy += dy; sxx += dx * dx; syy += dy * dy; sxy += dx * dy;
                sz += z; sxz += dx * z; syz += dy * z;
            });

            a = n > 0 ? sz / n : 0;
            b = c = 0;
            double det = n * (sxx * syy - sxy * sxy) - sx * (sx * syy - sxy * sy) + sy * (sx * sxy - sxx * sy);
            if (Math.Abs(det) < 1e-9)
            {
                return;
            }

            // Cramer's rule on the normal equations [n sx sy; sx sxx sxy; sy sxy syy]·[a b c] = [sz sxz syz].
            a = (sz * (sxx * syy - sxy * sxy) - sx * (sxz * syy - sxy * syz) + sy * (sxz * sxy - sxx * syz)) / det;
            b = (n * (sxz * syy - sxy * syz) - sz * (sx * syy - sxy * sy) + sy * (sx * syz - sxz * sy)) / det;
            c = (n * (sxx * syz - sxz * sxy) - sx * (sx * syz - sxz * sy) + sz * (sx * sxy - sxx * sy)) / det;
        }

        /// <summary>Corrects the ring between innerRadius and outerRadius in place and hands the image back.</summary>
        public void GetCorrectedByteArray(int outerRadius, int innerRadius, out byte[] pCorrectedImage)
        {
            ForEachRingPixel(outerRadius, innerRadius, (p, dx, dy) =>
            {
                double fit = a + b * dx + c * dy;
                if (fit >= 1)
                {
                    pImage[p] = (byte)Math.Min(255.0, pImage[p] * a / fit);
                }
            });
            pCorrectedImage = pImage;
        }

        private void ForEachRingPixel(int outerRadius, int innerRadius, Action<int, int, int> action)
        {
            for (int y = Math.Max(0, centerConnY - outerRadius); y < Math.Min(height, centerConnY + outerRadius + 1); y++)
            {
                for (int x = Math.Max(0, centerConnX - outerRadius); x < Math.Min(width, centerConnX + outerRadius + 1); x++)
                {
                    int dx = x - centerConnX, dy = y - centerConnY;
                    int d2 = dx * dx + dy * dy;
                    if (d2 >= innerRadius * innerRadius && d2 < outerRadius * outerRadius)
                    {
                        action(x + y * width, dx, dy);
                    }
                }
            }
        }
    }
}
