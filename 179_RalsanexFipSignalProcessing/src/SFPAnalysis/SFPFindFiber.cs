/*
 * Estimates the fiber's centre and radius in pixels from a grayscale image and writes them, with a
 * micrometre-per-pixel scale, into the analysis result and the cladding properties. FindFiber
 * derives an expected radius from the zone diameters. FastGaussianFilter smooths the image and
 * fills three gradient arrays, and HoughTransformFast uses those arrays to vote for centres on a
 * grid reduced four times, then refines centre and radius at full resolution. The gradient arrays
 * and the expected radius are instance state shared by these steps, so FastGaussianFilter must run
 * first. HoughTransformFast may lower expectedFiberRadius and call itself again.
 */
using Ralsanex.Fip.Models;
using System;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing.SFPAnalysis
{
    class SFPFindFiber
    {
        ImageProperties imageProperties;

        /// <summary>
        /// Expected radius in pixels. FindFiber sets it, and HoughTransformFast lowers it when its
        /// refinement picks the smallest radius tried.
        /// </summary>
        int expectedFiberRadius;

        /// <summary>
        /// Full-image arrays indexed x + y * width: gradient magnitude, forward x and y
        /// differences, and the smoothed image, all on the scale of the filter weights.
        /// </summary>
        int[] pGradientMatrix;
        int[] pGradientMatrixX;
        int[] pGradientMatrixY;
        int[] pFilteredGrayscale;

        const double PI = Math.PI;

        public SFPFindFiber(ImageProperties imageProperties)
        {
            this.imageProperties = imageProperties;

            this.pGradientMatrix = new int[this.imageProperties.TotalPixels];
            this.pGradientMatrixX = new int[this.imageProperties.TotalPixels];
            this.pGradientMatrixY = new int[this.imageProperties.TotalPixels];
            this.pFilteredGrayscale = new int[this.imageProperties.TotalPixels];
        }

        /// <summary>
        /// Leaves the image and every array null; FindFiber needs both, so it needs an instance
        /// built with the other constructor.
        /// </summary>
        public SFPFindFiber()
        {
            this.imageProperties = null;

            this.expectedFiberRadius = 0;

            this.pGradientMatrix = null;
            this.pGradientMatrixX = null;
            this.pGradientMatrixY = null;
            this.pFilteredGrayscale = null;
        }

        public void FindFiber(AnalysisSetup setup, ref CladdingProperties claddingProperties)
        {
            int centerConnX = 0;
            int centerConnY = 0;
            int radiusConn = 0;

            //Calculate expected fiber radius

            // For the MPO connector exceptionally an unusual drawing was used.
            // All diameters were much smaller than usual, and so the technician had to use the zone at index 1 instead of 2.

            double expectedCladdingDiameter = 0;

            // With three or more zones the cladding diameter is the midpoint of zone 2's inner and
            // outer diameters, with two it is zone 1's outer diameter, and with fewer it stays 0.
            if (setup.Zones.Count >= 3)
            {
                expectedCladdingDiameter = (setup.Zones[2].InternalDiameter + setup.Zones[2].ExternalDiameter) / 2;   // This zone always exists when the fiber type is known
                // Values within 5 of 125 snap to 125, so 122 becomes 125 but 119 stays 119.
                if (Math.Abs(expectedCladdingDiameter - 125) < 5)
                    expectedCladdingDiameter = 125;
            }
            else if (setup.Zones.Count >= 2)
            {
                expectedCladdingDiameter = setup.Zones[1].ExternalDiameter;
                if (Math.Abs(expectedCladdingDiameter - 125) < 5)
                    expectedCladdingDiameter = 125;
            }

            //Expected fiber size is calibrated to only have a larching overlapping ratio of 0.14 (Safe to find the fiber all around)
            if (setup.Tip == Tip.SFP_DUAL_MULTIMODE_TIP)
                expectedFiberRadius = (int)(((expectedCladdingDiameter / (0.68)) / 2) * 1);
            else
                expectedFiberRadius = (int)(((expectedCladdingDiameter / (0.52)) / 2) * 1);

            // The expected radius is the cladding diameter divided by 0.68 for the dual multimode
            // tip or by 0.52 otherwise, then halved and truncated: 125 gives 91 or 120. radiusConn
            // keeps that value if the Hough search rejects its peak.
            radiusConn = expectedFiberRadius;

            //Start process for detecting fiber
            FastGaussianFilter();
            centerConnX = 0;
            centerConnY = 0;
            // Both steps read the analysis bounds of imageProperties, so those bounds decide where
            // smoothing, gradients and votes are computed.
            HoughTransformFast(ref centerConnX, ref centerConnY, ref radiusConn);

            // unsuccessfull

            if (centerConnX < 0 || centerConnY < 0)
            {
                // A negative centre from the search is reset to 0,0, the same value reported when
                // nothing is detected.
                centerConnX = 0;
                centerConnY = 0;
            }

            setup.Result.FiberCenter = new Point(centerConnX, centerConnY);
            // The scale is cladding radius in micrometres over radius in pixels: 125 / 2 / 120
            // gives about 0.52 µm per pixel.
            setup.Result.MicrometerPerPixel = expectedCladdingDiameter / 2 / radiusConn;

            claddingProperties.CenterConnX = centerConnX;
            claddingProperties.CenterConnY = centerConnY;
            claddingProperties.RadiusConn = radiusConn;
            claddingProperties.MicrometerPerPixel = expectedCladdingDiameter / 2 / radiusConn; 

            claddingProperties.RadiusConn = radiusConn;
            // Zones are set last so that they use the centre, radius and scale just stored.
            claddingProperties.setAnalysisZones(setup);
        }

        private void FastGaussianFilter()
        {
            int dWidthImage = this.imageProperties.ImageWidth;
            int dHeightImage = this.imageProperties.ImageHeight;

            byte[] pImageData = this.imageProperties.pGrayscaleMatrix;

            int minX = this.imageProperties.MinXCenter;
            int maxX = this.imageProperties.MaxXCenter;
            int minY = this.imageProperties.MinYCenter;
            int maxY = this.imageProperties.MaxYCenter;

            // Five integer weights from a Gaussian with sigma 1.2, normalised, scaled by 128 and
            // truncated: 10, 31, 43, 31, 10. They sum to 125 rather than 128.
            int[] weights = new int[5];
            double[] temp = new double[5];
            int[] pFilterMatrix = new int[dWidthImage * dHeightImage];                              //Used to store intermediary results during the fast algorithm
            double sigma = 1.2;
            double tempSum = 0;
            int dPixelValue;
            // Construct the weight mask
            for (int i = -2; i < 3; i++)
            {
                temp[i + 2] = Math.Exp(-((i) * (i)) / (2 * sigma * sigma));
                tempSum += temp[i + 2];
            }
            for (int i = -2; i < 3; i++)
            {
                weights[i + 2] = (int)((temp[i + 2] / tempSum) * 128);
            }

            // The horizontal pass writes into pFilterMatrix and reads two pixels left and right of
            // each bounded pixel, so the bounds must leave two pixels of image on each side.
            dPixelValue = 0;
            for (int yc = minY; yc < maxY; yc++)
            {
                for (int xc = minX; xc < maxX; xc++)
                {
                    dPixelValue = 0;
                    for (int j = -2; j < 3; j++)
                    {
                        dPixelValue += (weights[j + 2] * pImageData[xc + j + yc * dWidthImage]);
                    }
                    pFilterMatrix[xc + yc * dWidthImage] = dPixelValue;
                }
            }

            // The vertical pass runs over the intermediate buffer and gives the gray level times
            // up to 125 * 125 = 15625. Buffer rows outside minY..maxY were never filled and read
            // as 0.
            for (int yc = minY; yc < maxY; yc++)
            {
                for (int xc = minX; xc < maxX; xc++)
                {
                    dPixelValue = 0;
                    for (int j = -2; j < 3; j++)
                    {
                        dPixelValue += (weights[j + 2] * pFilterMatrix[xc + (yc + j) * dWidthImage]);
                    }
                    this.pFilteredGrayscale[xc + yc * dWidthImage] = dPixelValue;
                }
            }

            // Gradients skip a 10-pixel band inside the bounds and use forward differences to the
            // right and below. The magnitude is the larger absolute difference, not the Euclidean
            // length. Pixels outside the band keep their earlier values, which are zero on a fresh
            // instance.
            for (int yc = minY + 10; yc < maxY - 10; yc++)
            {
                for (int xc = minX + 10; xc < maxX - 10; xc++)
                {
                    this.pGradientMatrixX[xc + yc * dWidthImage] = this.pFilteredGrayscale[(xc + 1) + yc * dWidthImage] - this.pFilteredGrayscale[xc + yc * dWidthImage];
                    this.pGradientMatrixY[xc + yc * dWidthImage] = this.pFilteredGrayscale[xc + (yc + 1) * dWidthImage] - this.pFilteredGrayscale[xc + yc * dWidthImage];

                    this.pGradientMatrix[xc + yc * dWidthImage] = Math.Max(Math.Abs(this.pFilteredGrayscale[(xc + 1) + yc * dWidthImage] - this.pFilteredGrayscale[xc + yc * dWidthImage]), Math.Abs(this.pFilteredGrayscale[xc + (yc + 1) * dWidthImage] - this.pFilteredGrayscale[xc + yc * dWidthImage]));
                }
            }
        }
        private void HoughTransformFast(ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            int dWidthImage = this.imageProperties.ImageWidth;
            int dHeightImage = this.imageProperties.ImageHeight;

            int minX = this.imageProperties.MinXCenter;
            int maxX = this.imageProperties.MaxXCenter;
            int minY = this.imageProperties.MinYCenter;
            int maxY = this.imageProperties.MaxYCenter;

            int x = 0, y = 0;
            // Buffers for circle-point offsets, 12288 entries each.
            int[] cirX = new int[4096 * 3];
            int[] cirY = new int[4096 * 3];

            int index = 0;

            // Votes are cast on a grid four times coarser than the image. Accumulator 1 receives
            // the combined score, and accumulators 2 to 5 each hold one gradient-direction band.
            int incr = 4;
            int[] pHoughAccumulator1 = new int[dWidthImage / incr * dHeightImage / incr];
            int[] pHoughAccumulator2 = new int[dWidthImage / incr * dHeightImage / incr];
            int[] pHoughAccumulator3 = new int[dWidthImage / incr * dHeightImage / incr];
            int[] pHoughAccumulator4 = new int[dWidthImage / incr * dHeightImage / incr];
            int[] pHoughAccumulator5 = new int[dWidthImage / incr * dHeightImage / incr];
            int maxHough;
            int tolerance;
            double avgHough;
            double maxNext;
            double angle;

            int j;

            index = 0;
            for (j = 0; j < 1; j++)
            {

                // Offsets of a circle of radius expectedFiberRadius / 4, taken over x for the top
                // and bottom arcs and over y for the sides, each spanning the middle ±√2/2 of the
                // radius.
                for (x = (int)(-Math.Sqrt(2) / 2 * expectedFiberRadius) / incr; x < (int)(Math.Sqrt(2) / 2 * expectedFiberRadius) / incr; x++)
                {
                    cirX[index] = x;
                    cirY[index] = (int)(Math.Sqrt((expectedFiberRadius + j) / incr * (expectedFiberRadius + j) / incr - (x * x)));
                    index++;
                    cirX[index] = x;
                    cirY[index] = (int)(-Math.Sqrt((expectedFiberRadius + j) / incr * (expectedFiberRadius + j) / incr - (x * x)));
                    index++;
                }

                for (y = (int)(-Math.Sqrt(2) / 2 * expectedFiberRadius) / incr; y < (int)(Math.Sqrt(2) / 2 * (expectedFiberRadius + j)) / incr; y++)
                {
                    cirY[index] = y;
                    cirX[index] = (int)(Math.Sqrt((expectedFiberRadius + j) / incr * (expectedFiberRadius + j) / incr - (y * y)));
                    index++;
                    cirY[index] = y;
                    cirX[index] = (int)(-Math.Sqrt((expectedFiberRadius + j) / incr * (expectedFiberRadius + j) / incr - (y * y)));
                    index++;
                }
            }

            int xc, yc;
            int ind;
            int xx1, yy1;
            // Each interior coarse cell gathers its 4 x 4 pixel block at offsets -2..1 from (xc*4,
            // yc*4). It keeps only pixels with gradient above 128*1024, about 8 gray levels per
            // pixel step after the 15625 scale.
            for (yc = 1; yc < dHeightImage / incr - 1; yc++)
            {

                for (xc = 1; xc < dWidthImage / incr - 1; xc++)
                {
                    avgHough = 0;
                    int totalAverage = 0;
                    int sumGradX = 0;
                    int sumGradY = 0;
                    for (int k1 = -incr / 2; k1 < incr / 2; k1++)
                    {

                        for (int l1 = -incr / 2; l1 < incr / 2; l1++)
                        {
                            if (this.pGradientMatrix[(xc * incr + k1) + (yc * incr + l1) * dWidthImage] > 128 * 1024)
                            {
                                avgHough++;
                                sumGradX += this.pGradientMatrixX[(xc * incr + k1) + (yc * incr + l1) * dWidthImage];
                                sumGradY += this.pGradientMatrixY[(xc * incr + k1) + (yc * incr + l1) * dWidthImage];
                                totalAverage += this.pGradientMatrix[(xc * incr + k1) + (yc * incr + l1) * dWidthImage];
                            }
                        }

                    }

                    // The mean gradient vector of the strong pixels is truncated toward zero by
                    // integer division; cells with no strong pixels cast no vote.
                    if (avgHough > 0)
                    {
                        sumGradX /= (int)(avgHough);
                        sumGradY /= (int)(avgHough);

                        angle = 0;
                        // When both mean gradients are zero the angle stays 0.
                        if (sumGradX != 0 || sumGradY != 0)
                        {
                            angle = Math.Atan2(sumGradY, sumGradX);
                        }

                        // Each band holds two opposite direction ranges, so a gradient and its
                        // reverse land in the same band. Band 2 is [0, π/4) with [-π, -3π/4), band
                        // 3 covers the next quarter, and so on.
                        tolerance = 2;
                        if ((angle >= 0 && angle < (PI / 4)) || (angle >= -PI && angle < (-3 * PI / 4)))
                        {
                            // Votes go to a 5 x 5 patch one expected radius away along the
                            // gradient, and to another the opposite way. E.g. cell (50, 60) with
                            // angle 0 and radius 120 / 4 = 30 votes around (80, 60) and (20, 60).
                            // Row 0, column 0 and positions beyond the grid are skipped.
                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator2[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle + PI)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle + PI)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator2[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                        }

                        if ((angle >= (PI / 4) && angle < (PI / 2)) || (angle >= (-3 * PI / 4) && angle < (-PI / 2)))
                        {
                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator3[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle + PI)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle + PI)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator3[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                        }

                        if ((angle >= (PI / 2) && angle < (3 * PI / 4)) || (angle >= (-PI / 2) && angle < (-PI / 4)))
                        {
                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator4[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle + PI)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle + PI)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator4[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                        }

                        // The last band includes the angle exactly π, which Atan2 can return.
                        if ((angle >= (3 * PI / 4) && angle <= PI) || (angle >= (-PI / 4) && angle < 0))
                        {

                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator5[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                            xx1 = (int)(xc + (expectedFiberRadius / incr * Math.Cos(angle + PI)));
                            yy1 = (int)(yc + (expectedFiberRadius / incr * Math.Sin(angle + PI)));
                            for (int yy = -tolerance; yy < tolerance + 1; yy++)
                            {
                                for (int xx = -tolerance; xx < tolerance + 1; xx++)
                                {
                                    if (((xx1 + xx) < dWidthImage / incr) && (yy1 + yy) < (dHeightImage / incr) && (xx1 + xx) > 0 && (yy1 + yy) > 0)
                                    {
                                        pHoughAccumulator5[(xx1 + xx) + (yy1 + yy) * dWidthImage / incr]++;
                                    }
                                }
                            }
                        }
                    }
                }

            }

            // A cell's score is the product of its four band counts, each divided by 4 with
            // truncation, so a centre needs votes from all four directions. Counts 12, 8, 20 and
            // 16 give 3 * 2 * 5 * 4 = 120; any count below 4 gives 0.
            for (xc = 1; xc < dWidthImage / incr - 1; xc++)
            {

                for (yc = 1; yc < dHeightImage / incr - 1; yc++)
                {
                    pHoughAccumulator1[xc + yc * dWidthImage / incr] = (pHoughAccumulator2[xc + yc * dWidthImage / incr] / 4);
                    pHoughAccumulator1[xc + yc * dWidthImage / incr] = pHoughAccumulator1[xc + yc * dWidthImage / incr] * (pHoughAccumulator3[xc + yc * dWidthImage / incr] / 4);
                    pHoughAccumulator1[xc + yc * dWidthImage / incr] = pHoughAccumulator1[xc + yc * dWidthImage / incr] * (pHoughAccumulator4[xc + yc * dWidthImage / incr] / 4);
                    pHoughAccumulator1[xc + yc * dWidthImage / incr] = pHoughAccumulator1[xc + yc * dWidthImage / incr] * (pHoughAccumulator5[xc + yc * dWidthImage / incr] / 4);
                }
            }

            // Keeps the first strict maximum in x-then-y scan order, so ties keep the earlier
            // cell.
            maxHough = 0;
            int totalMaxCount = 0;
            int argmaxXc = 0, argmaxYc = 0;
            for (xc = 1; xc < dWidthImage / incr - 1; xc++)
            {
                for (yc = 1; yc < dHeightImage / incr - 1; yc++)
                {
                    if (pHoughAccumulator1[xc + yc * dWidthImage / incr] > maxHough)
                    {
                        maxHough = pHoughAccumulator1[xc + yc * dWidthImage / incr];
                        argmaxXc = xc;
                        argmaxYc = yc;
                    }
                }
            }

            int temp;

            int totalSecondMaxCount = 0;
            maxNext = Double.MaxValue;
            // maxNext is the smallest ratio of the peak to any cell at least 12 coarse cells (48
            // pixels) away in x or y. Cells scoring 0 give an infinite ratio and never lower it. A
            // peak of 4000 against a distant 2000 gives 2.0; if every distant cell is 0, maxNext
            // stays Double.MaxValue.
            if (maxHough != 0)
            {
                for (xc = 1; xc < dWidthImage / incr - 1; xc++)
                {
                    for (yc = 1; yc < dHeightImage / incr - 1; yc++)
                    {
                        if (((Math.Abs(xc - argmaxXc) >= 12 || Math.Abs(yc - argmaxYc) >= 12)))
                        {
                            temp = maxHough;
                            if (((double)temp / (1.0 * pHoughAccumulator1[xc + yc * dWidthImage / incr])) < maxNext)
                            {
                                maxNext = ((double)temp / (1.0 * pHoughAccumulator1[xc + yc * dWidthImage / incr]));
                            }
                        }
                    }
                }
            }
            else
                maxNext = 0;




            // Mean score over the interior cells, truncated by integer division.
            for (xc = 1; xc < dWidthImage / incr - 1; xc++)
            {
                for (yc = 1; yc < dHeightImage / incr - 1; yc++)
                {
                    totalMaxCount += pHoughAccumulator1[xc + yc * dWidthImage / incr];
                    totalSecondMaxCount++;
                }
            }
            totalMaxCount /= totalSecondMaxCount;



            // The peak is accepted if it is at least 2000 and more than 1.5 times every distant
            // cell, or if it is positive and every distant ratio exceeds 100000. Otherwise the ref
            // values come back unchanged.
            if ((maxNext > 1.5 && maxHough >= 2000) || (maxNext > 100000 && maxHough > 0))
            {

                // The coarse peak is scaled back to pixels, and incr is reused as the 8-pixel side
                // of the refinement window.
                centerConnX = argmaxXc * incr;
                centerConnY = argmaxYc * incr;
                incr = 8;
                // Starting far below zero lets the first candidate win even with a count of 0.
                int bestRingCount = -2097152;
                int resx = 0, resy = 0, resr = 0;
                resr = expectedFiberRadius;
                // Tries seven radii from expected - 6 to expected + 6 in steps of 2. Each ring is
                // five circles of radius k - 2 to k + 2, so edges slightly off the radius still
                // count.
                for (int k = expectedFiberRadius - 6; k <= expectedFiberRadius + 6; k += 2)
                {
                    index = 0;
                    for (int jj = -2; jj < 3; jj++)
                    {
                        for (x = (int)(-Math.Sqrt(2) / 2 * k); x < (int)(Math.Sqrt(2) / 2 * k); x++)
                        {
                            cirX[index] = x;
                            cirY[index] = (int)(Math.Sqrt(((k + jj) * (k + jj)) - (x * x)));
                            index++;
                            cirX[index] = x;
                            cirY[index] = (int)(-Math.Sqrt(((k + jj) * (k + jj)) - (x * x)));
                            index++;
                        }

                        for (y = (int)(-Math.Sqrt(2) / 2 * k); y < (int)(Math.Sqrt(2) / 2 * (k + jj)); y++)
                        {
                            cirY[index] = y;
                            cirX[index] = (int)(Math.Sqrt(((k + jj) * (k + jj)) - (y * y)));
                            index++;
                            cirY[index] = y;
                            cirX[index] = (int)(-Math.Sqrt(((k + jj) * (k + jj)) - (y * y)));
                            index++;
                        }
                    }


                    // Candidate centres are the even offsets of the 8 x 8 window around the coarse
                    // peak, 16 in all. Each counts ring points whose gradient exceeds 144*1024,
                    // about 9.4 gray levels per pixel step.
                    int[] pstempAcc = new int[incr * incr];
                    for (xc = 0; xc < incr; xc += 2)
                    {

                        for (yc = 0; yc < incr; yc += 2)
                        {
                            for (ind = 0; ind < index; ind++)
                            {
                                int x1 = centerConnX - incr / 2 + xc + cirX[ind];
                                int y1 = centerConnY - incr / 2 + yc + cirY[ind];

                                if (x1 >= 0 && y1 > 0 && x1 < dWidthImage && y1 < dHeightImage &&
                                    this.pGradientMatrix[x1 + (y1) * dWidthImage] > 144 * 1024)
                                {
                                    pstempAcc[xc + yc * incr]++;
                                }
                            }
                        }
                    }
                    // Scans all 64 slots, the odd ones still 0, and compares count per radius by
                    // cross-multiplying. 310 points at radius 120 do not beat 300 at 114, because
                    // 310 * 114 = 35340 is below 300 * 120 = 36000.
                    for (xc = 0; xc < incr; xc++)
                    {

                        for (yc = 0; yc < incr; yc++)
                        {
                            if ((pstempAcc[xc + yc * incr] * resr) > (bestRingCount * k))
                            {
                                bestRingCount = pstempAcc[xc + yc * incr];
                                resx = xc - incr / 2 + centerConnX;
                                resy = yc - incr / 2 + centerConnY;
                                resr = k;
                            }
                        }
                    }
                }

                // If the smallest radius tried wins, the field expectedFiberRadius drops to it and
                // the coarse voting and refinement run again, so the radius can keep shrinking by
                // 6 per call. Any other winner is returned as the final centre and radius.
                if (resr == (expectedFiberRadius - 6))
                {
                    centerConnX = resx;
                    centerConnY = resy;
                    expectedFiberRadius = resr;
                    radiusConn = resr;
                    HoughTransformFast(ref centerConnX, ref centerConnY, ref radiusConn); return;
                }

                else
                {
                    centerConnX = resx;
                    centerConnY = resy;
                    radiusConn = resr;
                    return;
                }
            }
        }
    }
}
