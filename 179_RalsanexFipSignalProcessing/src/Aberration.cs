/*
 * Decides whether a grayscale image shows aberration by comparing sharpness at its left, center
 * and right. IsAberrationDetected fills an int matrix from the bitmap. It then flattens the
 * column-wise illumination in place with CompensationIlluminationProfile and scores three 400 by
 * 300 windows on the vertical midline with GetLocalFocus. Compensation must run first because the
 * focus scores read the same, now rescaled, matrix. A side window scoring below 80% of the center
 * counts as a detection.
 */
using System;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing
{
	/////////////////////////////////////////////////////////////////////////
	// CLASSE Aberration

	public class Aberration
	{
        /// <summary>
        /// Scores sharpness in the window from start (inclusive) to end (exclusive). For each pixel
        /// it files absolute neighbour differences, and their squares, under the gray level of the
        /// top-left pixel, split into an axis set (0) and a diagonal set (45). Values must lie in
        /// 0..255 because they index 256-entry arrays. The window must also stay one pixel inside
        /// the matrix, because x+1 and y+1 are read.
        /// </summary>
        private static double GetLocalFocus(int[,] pGrayscaleMatrix, Point startPosition, Point endPosition)
		{
			int width = pGrayscaleMatrix.GetLength(0);
			int height = pGrayscaleMatrix.GetLength(1);
			
			double num0 = 0;
			double sum0 = 0;
			double num45 = 0;
			double sum45 = 0;
            
			int width1;
			int height1;
			int dif01, dif02, dif03, dif04, dif05, dif06;
			int k;
            width1 = endPosition.X - startPosition.X;
            height1 = endPosition.Y - startPosition.Y;
            int initWidthPos = startPosition.X;
            int initHeightPos = startPosition.Y;
			// Histogram of the window, used below to find which gray levels make up the darkest
			// quarter of its pixels.
			int[] histPixel = new int[256];
            for (int histsum = 0; histsum < 256; histsum++ )
                histPixel[histsum] = 0;
            int totalPixelNumber = 0;
    		for (int y = initHeightPos; y < initHeightPos + height1; y++)
            {
                for (int x = initWidthPos; x < initWidthPos + width1; x++)
                {
                    histPixel[pGrayscaleMatrix[x,y]]++;
                    totalPixelNumber++;
                }
            }
            int[] v0 = new int[256];
            int[] w0 = new int[256];
            int[] v45 = new int[256];
            int[] w45 = new int[256];
            for (k = 0; k < 256; k++)
            {
                v0[k] = 0;
            }
			for (k = 0; k<256; k++)
			{
				w0[k] = 0;
			}
			for (k = 0; k < 256; k++)
			{
				v45[k] = 0;
			}
			for (k = 0; k<256; k++)
			{
				w45[k] = 0;
			}

            // gra level 0
            for (int y = initHeightPos; y < initHeightPos + height1; y ++)
            {
				// The axis set gets four differences per pixel: right neighbour, below,
				// bottom-right minus below, and bottom-right minus right. Each adds |d| to v0 and
				// d² to w0.
				for (int x = initWidthPos; x < initWidthPos + width1; x ++)
				{
					dif01 = pGrayscaleMatrix[x + 1, y] - pGrayscaleMatrix[x, y]; 
					if (dif01<0) 
					{
						dif01 = - dif01;
					}
					v0[pGrayscaleMatrix[x, y]] += dif01; 
					w0[pGrayscaleMatrix[x, y]] += dif01 * dif01;

					// The diagonal set gets the main diagonal here and, at dif05, the
					// anti-diagonal between (x, y+1) and (x+1, y).
					dif02 = pGrayscaleMatrix[x + 1, y + 1] - pGrayscaleMatrix[x, y]; 
					if (dif02<0) 
					{
						dif02 = - dif02;
					}
					v45[pGrayscaleMatrix[x, y]] += dif02; 
					w45[pGrayscaleMatrix[x, y]] += dif02 * dif02;

					dif03 = pGrayscaleMatrix[x + 1, y + 1] - pGrayscaleMatrix[x, y + 1];
					if (dif03 < 0) 
					{
						dif03 = - dif03;
					}
					v0[pGrayscaleMatrix[x, y]] += dif03; 
					w0[pGrayscaleMatrix[x, y]] += dif03 * dif03;

					dif04 = pGrayscaleMatrix[x, y + 1] - pGrayscaleMatrix[x, y];
					if (dif04 < 0) 
					{
						dif04 = - dif04;
					}
					v0[pGrayscaleMatrix[x, y]] += dif04; 
					w0[pGrayscaleMatrix[x, y]] += dif04 * dif04;

					dif05 = pGrayscaleMatrix[x, y + 1] - pGrayscaleMatrix[x + 1, y]; 
					if (dif05<0) 
					{
						dif05 = - dif05;
					}
					v45[pGrayscaleMatrix[x, y]] += dif05; 
					w45[pGrayscaleMatrix[x, y]] += dif05 * dif05;

					dif06 = pGrayscaleMatrix[x + 1, y + 1] - pGrayscaleMatrix[x + 1, y]; 
					if (dif06<0) 
					{
						dif06 = - dif06;
					}
					v0[pGrayscaleMatrix[x, y]] += dif06; 
					w0[pGrayscaleMatrix[x, y]] += dif06 * dif06;

				}
            }

			sum0 = 0.0;
			num0 = 0.0;
			num45 = 0.0;
			sum45 = 0.0;

			int histsum2 = 0;
			double weight;
			for (k = 0; k < 256; k ++)
			{
				weight = 1.0;
                histsum2 += histPixel[k];
                // Weight 50 while the cumulative count stays within 25% of pixels (the darkest occupied
                // level always counts), 0 afterwards, so only the darkest levels count.
                if (((double)histsum2) > totalPixelNumber * 0.25 && histsum2 > histPixel[k])
                {
                    weight = 0.0;
                }
                else
                {
                    weight = 50.0;
                }
				// The constant weight cancels in the ratios below: sum45/num45 and num0/sum0 each
				// carry weight²/weight = 50, so only which levels are included matters.
				sum0 += weight * v0[k];
				num45 += weight * v45[k];
				sum45 += weight * weight * w45[k];
				num0 += weight * weight * w0[k];
			}

			double result;

			// Each ratio is the squared-difference total over the absolute-difference total.
			// Dividing num45 by √2 scales the diagonal ratio up by √2 before it is divided by the
			// axis ratio.
			result = (sum45 / (num45 / Math.Sqrt(2))) / (num0 / sum0);
            // Maps ratio 1.4 to 0 and 2.0 to 1, clamps negatives to 0, then scales by 1.25. For
            // example, ratio 1.7 gives (0.3/0.6)·1.25 = 0.625, and ratio 1.2 gives 0.
            result = (result - 1.4) / (2.0 - 1.4);
            if (result < 0.0)
                result = 0.0;
            return result * 1.25;
		}


        /// <summary>
        /// Flattens a horizontal illumination falloff in place by rescaling every column against a
        /// smoothed column-brightness profile. The row band height/2-800 to height/2+799 requires
        /// height of at least 1600. In C#, 0800 is decimal 800, since there are no octal literals.
        /// </summary>
        private static void CompensationIlluminationProfile(int[,] pGrayscaleMatrix)
        {
            int width = pGrayscaleMatrix.GetLength(0);
            int height = pGrayscaleMatrix.GetLength(1);

            int[] v_j = new int[width];
            int[] v_k = new int[width];
            int maxColumn = 0;

             int window = 3;

            for (int i = 0; i < width; i++)
            {
                for (int j = height / 2 - 0800; j < height / 2 + 800; j++)
                {
                    v_j[i] += pGrayscaleMatrix[i,j];
                }
            }

            for (int i = window + 1; i < width - window - 1; i++)
            {
                for (int j = -window; j < window + 1; j++)
                {
                    v_k[i] += v_j[i];
                }
            }

            // restricao da 2a derivada
            for (int i = 0; i < window + 1; i++)
            {
                    // Columns 0..window copy column window+1, the first one the loop above fills,
                    // so border columns are scaled like their nearest neighbour.
                    v_k[i] = v_k[window + 1];
            }

            // restricao da 2a derivada
            for (int i = width - window - 1; i < width; i++)
            {
                    // Likewise the last window+1 columns copy column width-window-2, the last one
                    // filled.
                    v_k[i] = v_k[width - window - 2];
            }

            for (int i = 0; i < width; i++)
            {
                if (v_k[i] > maxColumn)
                {
                    maxColumn = v_k[i];
                }
            }

            // The target is 80% of the largest column value. With a max of 200000 the target is
            // 160000, and a column at 100000 then turns pixel 100 into 100·160000/100000 = 160.
            maxColumn = (int)(maxColumn * 0.8);

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Columns whose value is not positive keep their pixels, avoiding a division
                    // by zero. Results above 255 are clipped, so every value still indexes
                    // GetLocalFocus's 256-entry arrays.
                    if (v_k[i] > 0)
                    {
                        pGrayscaleMatrix[i, j] = (pGrayscaleMatrix[i, j] * maxColumn) / v_k[i];
                        if (pGrayscaleMatrix[i, j] > 255)
                        {
                            pGrayscaleMatrix[i, j] = 255;
                        }
                    }
                }
            }
        }


		public static bool IsAberrationDetected(Bitmap imageToTest)
		{
            // returnValue means the sides keep pace with the center, and it is negated on return.
            // For example, ret1 = 0.5 and ret2 = 0.8 give 0.625 < 0.8, so true (aberration) is
            // returned.
            bool returnValue = true;
            int width = imageToTest.Width;
            int height = imageToTest.Height;
            int[,] bitmapMatrixFixed = new int[width, height];
            Common.FillArrayPaddedFast(imageToTest, width, height, 0,0,bitmapMatrixFixed);

			int imgWidth = imageToTest.Width;
			int imgHeight = imageToTest.Height;
			int dif_width = 400;
			int dif_height = 300;
			int dif_border = 50;

            CompensationIlluminationProfile(bitmapMatrixFixed);
			
			// All windows are centred vertically. The left one starts 50 pixels in, the middle one
			// is centred horizontally, and the right one ends 50 pixels before the right edge.
			double ret1 = GetLocalFocus(bitmapMatrixFixed, new Point(dif_border, imgHeight / 2 - dif_height / 2), new Point(dif_border + dif_width, imgHeight / 2 + dif_height / 2));
			double ret2 = GetLocalFocus(bitmapMatrixFixed, new Point(imgWidth / 2 - dif_width / 2, imgHeight / 2 - dif_height / 2), new Point(imgWidth / 2 + dif_width / 2, imgHeight / 2 + dif_height / 2));
			double ret3 = GetLocalFocus(bitmapMatrixFixed, new Point(imgWidth - dif_border - dif_width, imgHeight / 2 - dif_height / 2), new Point(imgWidth - dif_border, imgHeight / 2 + dif_height / 2));
            if (ret1 / ret2 < 0.8)
			{
                returnValue = false; 
			}

			if( ret3 /ret2 < 0.8)
			{
                returnValue = false;
			}

            return !returnValue;
        }
	}
}
