/*
 * Finds dark and bright blemishes in a grayscale image around a circular cladding region, and
 * files each one as a scratch or a defect in a CmaxV2Measure. Pixels that differ from a local
 * box-filter mean are marked, and the marked pixels are grouped into connected components. Each
 * component is then screened by intensity and LoG statistics, and the survivors are measured and
 * matched to a zone size criterion. The constructor computes the LoG and border maps once.
 * FindDefects must run SelectPixels before ProcessLabels, because ProcessLabels reads the
 * selection map, the 9×9 mean and the median gray level that SelectPixels leaves in fields. Every
 * map is a flat width×height array indexed as x + y·width.
 */
using Ralsanex.Fip.Models;
using Ralsanex.Fip.SignalProcessing.MTPAnalysis;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Ralsanex.Fip.SignalProcessing.SFPAnalysis
{
    /// <summary>
    /// Holds working maps that persist between calls and are sized once from the image given to the
    /// constructor, so an image of another size needs a new instance.
    /// </summary>
    class SFPFindDefects
    {
        /// <summary>
        /// Image and cladding geometry read by every method; SelectPixels also passes new analysis
        /// bounds to imageProperties.
        /// </summary>
        ImageProperties imageProperties;
        CladdingProperties claddingProperties;
        /// <summary>
        /// Per-pixel tag map: 0 when not selected, and DarkSelectedPixel (128) for any pixel picked
        /// as darker or brighter than its surroundings; the connected-component labeling reads this
        /// map.
        /// </summary>
        int[] pSelectedDefectsPixels;
        /// <summary>
        /// Border map filled by ComputeZoneCrossingsFast; pixels equal to 1 here are never
        /// selected.
        /// </summary>
        int[] pBordersMatrix;
        /// <summary>
        /// LoG map from the same pass, used by CoreAreaCircle and by the LoG limits when components
        /// are screened.
        /// </summary>
        int[] pLoGMatrix;
        /// <summary>
        /// Box means over 35×35, 27×27 and 9×9 windows, written by FastFilter only around the
        /// center bounds.
        /// </summary>
        int[] pLargeConvolution;
        int[] pMediumConvolution;
        int[] pCloseConvolution;
        /// <summary>
        /// Gray level painted over pixels beyond RadiusZoneB before the large and medium means are
        /// taken; 180 unless setTargetGrayscale changes it.
        /// </summary>
        byte targetGrayscale;
        /// <summary>
        /// Median gray level inside RadiusZoneB, set by SelectPixels and used by ProcessLabels as
        /// the reference for absolute darkness.
        /// </summary>
        int medianGrayscale;
        /// <summary>
        /// Tag values stored in the selection map; the shown code writes DarkSelectedPixel and
        /// tests against DoNotAnalyze.
        /// </summary>
        enum PixelTag { VeryDarkPixel = 40, VeryWhitePixel = 41, ZoneAroundVeryDarkPixel = 30, ZoneAroundVeryWhitePixel = 31, PixelNotSelected = 120, DarkSelectedPixel = 128, WhiteSelectedPixel = 129, ZoneAroundDarkSelectedPixel = 64, ZoneAroundWhiteSelectedPixel = 65, DoNotAnalyze = 35 };

        /// <summary>
        /// Runs the Marr-Hildreth pass once, so every later FindDefects call on this instance
        /// shares the same LoG and border maps; both fields are still null when they are passed by
        /// ref.
        /// </summary>
        public SFPFindDefects(ImageProperties imageProperties, CladdingProperties claddingProperties)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;

            int imageWidth = this.imageProperties.ImageWidth;
            int imageHeight = this.imageProperties.ImageHeight;
            targetGrayscale = 180;
            // The map sizes are fixed here, and all later indexing assumes this width and height.
            pSelectedDefectsPixels = new int[imageWidth * imageHeight];
            pLargeConvolution = new int[imageWidth * imageHeight];
            pMediumConvolution = new int[imageWidth * imageHeight];
            pCloseConvolution = new int[imageWidth * imageHeight];
            MTPMarrHildreth marr = new MTPMarrHildreth(imageProperties, claddingProperties);
            marr.ComputeZoneCrossingsFast(ref pBordersMatrix, ref pLoGMatrix);
        }

        /// <summary>
        /// Only FastFilter reads this value, so it must be set before FindDefects to affect the
        /// result.
        /// </summary>
        public void setTargetGrayscale(byte targetGrayscale)
        {
            this.targetGrayscale = targetGrayscale;
        }

        /// <summary>
        /// The order matters: ProcessLabels depends on the selection map, pCloseConvolution and
        /// medianGrayscale produced by SelectPixels.
        /// </summary>
        public void FindDefects(CmaxV2Measure measure)
        {
            SelectPixels(measure);
            ProcessLabels(measure);
        }

        /// <summary>
        /// Computes three box means with separable running sums. Each row sum is seeded once, then
        /// slid one column at a time by subtracting the pixel leaving the window and adding the one
        /// entering. The column pass does the same over the row sums, so the cost per pixel does
        /// not grow with window size. The large and medium passes read pMatrixToFilter after it is
        /// modified in place, while the 9×9 pass reads the untouched grayscale image.
        /// </summary>
        private void FastFilter(byte[] pMatrixToFilter)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;
            int minXCenter = (int)imageProperties.MinXCenter;
            int maxXCenter = (int)imageProperties.MaxXCenter;
            int minYCenter = (int)imageProperties.MinYCenter;
            int maxYCenter = (int)imageProperties.MaxYCenter;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int X_claddingcenter = (int)claddingProperties.CenterConnX;
            int Y_claddingcenter = (int)claddingProperties.CenterConnY;
            int r_conn = (int)claddingProperties.RadiusZoneB;
            // Buffer of horizontal window sums, reused by all three passes.
            int[] pSumProducts = new int[imageWidth * imageHeight];

            // Pulls the center bounds inward so the widest window, half-width 17 plus the
            // one-column seed offset, stays inside the image. With minXCenter 20, the seed would
            // read from column −15; the bound becomes 35, so the first column read is 0.
            if (minXCenter - 34 - 1 < 0) minXCenter = 35;
            if (minYCenter - 34 - 1 < 0) minYCenter = 35;
            if (maxXCenter + 34 + 1 > imageWidth) maxXCenter = imageWidth - 34 - 1;
            if (maxYCenter + 34 + 1 > imageHeight) maxYCenter = imageHeight - 34 - 1;

            // Replaces every pixel outside the RadiusZoneB disc (squared distances compared, no
            // square root) with targetGrayscale, so background beyond that circle enters the large
            // and medium means as one fixed value.
            for (int x = 0; x < imageWidth; x++)
            {
                for (int y = 0; y < imageHeight; y++)
                {
                    if (((x - X_claddingcenter) * (x - X_claddingcenter) + (y - Y_claddingcenter) * (y - Y_claddingcenter)) > r_conn * r_conn)
                    {
                        pMatrixToFilter[x + y * imageWidth] = targetGrayscale;
                    }
                }
            }
            // Horizontal pass for the 35-wide window. The sum at column minXCenter − 18 is seeded
            // from columns minXCenter − 35 to minXCenter − 1. Each next column then drops x − 18
            // and adds x + 17, which keeps 35 taps centered on x.
            for (int y = minYCenter - 17; y < maxYCenter + 17; y++)
            {
                pSumProducts[(minXCenter - 17 - 1) + y * imageWidth] = 0;
                for (int k = -17; k < 18; k++)
                {
                    pSumProducts[(minXCenter - 17 - 1) + y * imageWidth] += (pMatrixToFilter[(minXCenter - 17 - 1) + k + y * imageWidth]);
                }
                for (int x = minXCenter - 17; x < maxXCenter + 17; x++)
                {
                    pSumProducts[x + y * imageWidth] = pSumProducts[(x - 1) + y * imageWidth] - pMatrixToFilter[x - 1 - 17 + y * imageWidth] + pMatrixToFilter[x + 17 + y * imageWidth];
                }
            }
            // Vertical
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                // Seeds row minYCenter − 1 with the 35 row sums centered on it, then slides down a
                // row at a time, giving the 35×35 window sum at each (x, y).
                pLargeConvolution[x + (minYCenter - 1) * imageWidth] = 0;
                for (int k = -17; k < 18; k++)
                {
                    pLargeConvolution[x + (minYCenter - 1) * imageWidth] += pSumProducts[x + (minYCenter - 1 + k) * imageWidth];
                }
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pLargeConvolution[x + y * imageWidth] = pLargeConvolution[x + (y - 1) * imageWidth] - pSumProducts[x + (y - 1 - 17) * imageWidth] + pSumProducts[x + (y + 17) * imageWidth];
                }
            }
            // Integer division by 35·35 = 1225 turns sums into means; a uniform patch of 180 sums
            // to 220500 and yields 180, and any fraction is truncated. The loops start one row and
            // one column before the bounds.
            for (int x = minXCenter - 1; x < maxXCenter; x++)
            {
                for (int y = minYCenter - 1; y < maxYCenter; y++)
                {
                    pLargeConvolution[x + y * imageWidth] /= (35 * 35);
                }
            }

            // Small
            for (int y = minYCenter - 4; y < maxYCenter + 4; y++)
            {
                // Same scheme with half-width 4 (9×9 window, divisor 81), but reading the original
                // grayscale, so these means use the real neighbours even beyond RadiusZoneB.
                pSumProducts[(minXCenter - 4 - 1) + y * imageWidth] = 0;
                for (int k = -4; k < 5; k++)
                {
                    pSumProducts[(minXCenter - 4 - 1) + y * imageWidth] += (pGrayscaleMatrix[(minXCenter - 4 - 1) + k + y * imageWidth]);
                }
                for (int x = minXCenter - 4; x < maxXCenter + 4; x++)
                {
                    pSumProducts[x + y * imageWidth] = pSumProducts[(x - 1) + y * imageWidth] - pGrayscaleMatrix[x - 1 - 4 + y * imageWidth] + pGrayscaleMatrix[x + 4 + y * imageWidth];
                }
            }
            // Vertical
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                // Vertical pass for the 9×9 window, sliding the row sums as in the large pass.
                pCloseConvolution[x + (minYCenter - 1) * imageWidth] = 0;
                for (int k = -4; k < 5; k++)
                {
                    pCloseConvolution[x + (minYCenter - 1) * imageWidth] += pSumProducts[x + (minYCenter - 1 + k) * imageWidth];
                }
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pCloseConvolution[x + y * imageWidth] = pCloseConvolution[x + (y - 1) * imageWidth] - pSumProducts[x + (y - 1 - 4) * imageWidth] + pSumProducts[x + (y + 4) * imageWidth];
                }
            }
            for (int x = minXCenter - 1; x < maxXCenter; x++)
            {
                for (int y = minYCenter - 1; y < maxYCenter; y++)
                {
                    // For example, a 9×9 sum of 8100 becomes a mean of 100.
                    pCloseConvolution[x + y * imageWidth] /= (9 * 9);
                }
            }

            // Medium
            for (int y = minYCenter - 13; y < maxYCenter + 13; y++)
            {
                // Half-width 13 gives the 27×27 window (divisor 729), read from the
                // background-filled copy like the large window.
                pSumProducts[(minXCenter - 13 - 1) + y * imageWidth] = 0;
                for (int k = -13; k < 14; k++)
                {
                    pSumProducts[(minXCenter - 13 - 1) + y * imageWidth] += (pMatrixToFilter[(minXCenter - 13 - 1) + k + y * imageWidth]);
                }
                for (int x = minXCenter - 13; x < maxXCenter + 13; x++)
                {
                    pSumProducts[x + y * imageWidth] = pSumProducts[(x - 1) + y * imageWidth] - pMatrixToFilter[x - 1 - 13 + y * imageWidth] + pMatrixToFilter[x + 13 + y * imageWidth];
                }
            }
            // Vertical
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                pMediumConvolution[x + (minYCenter - 1) * imageWidth] = 0;
                for (int k = -13; k < 14; k++)
                {
                    pMediumConvolution[x + (minYCenter - 1) * imageWidth] += pSumProducts[x + (minYCenter - 1 + k) * imageWidth];
                }
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pMediumConvolution[x + y * imageWidth] = pMediumConvolution[x + (y - 1) * imageWidth] - pSumProducts[x + (y - 1 - 13) * imageWidth] + pSumProducts[x + (y + 13) * imageWidth];
                }
            }
            for (int x = minXCenter - 1; x < maxXCenter; x++)
            {
                for (int y = minYCenter - 1; y < maxYCenter; y++)
                {
                    // For example, a 27×27 sum of 729·150 = 109350 becomes 150.
                    pMediumConvolution[x + y * imageWidth] /= (27 * 27);
                }
            }
        }

        /// <summary>
        /// Builds the selection map. It clears it inside the center bounds, computes the three
        /// means, and takes the median gray level inside RadiusZoneB. It then marks pixels that
        /// stand out from their local mean, with thresholds that depend on which ring around the
        /// cladding center they fall in. It ends by narrowing the analysis bounds and passing the
        /// map to CoreAreaCircle.
        /// </summary>
        private void SelectPixels(CmaxV2Measure measure)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;
            int minXCenter = (int)imageProperties.MinXCenter;
            int maxXCenter = (int)imageProperties.MaxXCenter;
            int minYCenter = (int)imageProperties.MinYCenter;
            int maxYCenter = (int)imageProperties.MaxYCenter;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int X_claddingcenter = (int)claddingProperties.CenterConnX;
            int Y_claddingcenter = (int)claddingProperties.CenterConnY;
            int r_conn = (int)claddingProperties.RadiusConn;
            int r_core = (int)claddingProperties.RadiusZoneA;
            int r_cladding = (int)claddingProperties.RadiusZoneB;

            // Works on a copy because FastFilter overwrites the pixels beyond RadiusZoneB, and the
            // comparisons below still need the original gray levels.
            byte[] pMatrixForFiltering = (byte[])pGrayscaleMatrix.Clone();
            // Thresholds apply to pixel minus local mean, with dark tests using the negated value.
            // ThresholdMedium_Dark = 9 + 5 = 14, and the test is strict on integer differences, so
            // a pixel must be at least 15 levels below its 27×27 mean.
            double ThresholdClose_Dark = 9;
            double ThresholdClose_White = 12;
            double ThresholdMedium_Dark = ThresholdClose_Dark + 5;
            double ThresholdMedium_White = 9;
            double ThresholdMedium_White2 = ThresholdMedium_White + 5;
            // intensity_limit_dirt_new is twice RadiusZoneA and intensity_limit_dirt_circle equals
            // RadiusZoneB. The 0.8 factor used later splits the outer band: with RadiusZoneB 100,
            // the split falls at r² = 6400, that is r = 80.
            int intensity_limit_dirt_circle = (int)(1 * r_cladding);
            int intensity_limit_dirt_new = 2 * r_core;
            // Only the center bounds are cleared, so tags outside them keep whatever the array
            // already held.
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pSelectedDefectsPixels[x + y * imageWidth] = 0;
                }
            }
            FastFilter(pMatrixForFiltering);//Compute Convolutions
            // Histogram of original gray levels strictly inside RadiusZoneB, taken over the whole
            // image regardless of the center bounds.
            int[] histogram = new int[256];
            int histogramExactCount = 0;
            int intensity_limit_external_dirt = (int)(1 * r_cladding);
            for (int x = 0; x < imageWidth; x++)
            {
                for (int y = 0; y < imageHeight; y++)
                {
                    if (((x - X_claddingcenter) * (x - X_claddingcenter) + (y - Y_claddingcenter) * (y - Y_claddingcenter)) < intensity_limit_external_dirt * intensity_limit_external_dirt)
                    {
                        histogram[pGrayscaleMatrix[x + y * imageWidth]]++;
                        histogramExactCount++;
                    }
                }
            }

            // The median is the first gray level whose cumulative count reaches half the total.
            // With 3 pixels at 100, 2 at 110 and 5 at 120 (total 10), the count reaches 5 at 110.
            // If no pixel was counted, 0 >= 0 holds at level 0, so the median is 0.
            int medianCount = 0;
            for (int i = 0; i < 256; i++)
            {
                medianCount += histogram[i];
                if (medianCount >= histogramExactCount * 0.5)
                {
                    medianGrayscale = i;
                    break;
                }
            }

            // Bright pass, limited to the ring 2·RadiusZoneA ≤ r < 0.8·RadiusZoneB. A pixel more
            // than 9 above its 9×9 mean, or more than 14 above its 27×27 mean, is tagged. If
            // 2·RadiusZoneA reaches 0.8·RadiusZoneB, the ring is empty and no bright pixel is
            // selected.
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    double r2 = ((x - X_claddingcenter) * (x - X_claddingcenter) + (y - Y_claddingcenter) * (y - Y_claddingcenter));
                    // Pixels equal to 1 in the border map are skipped, as they are in the dark
                    // pass.
                    if (pSelectedDefectsPixels[x + y * imageWidth] != (byte)PixelTag.DoNotAnalyze && pBordersMatrix[x + y * imageWidth] != 1)
                    {
                        if (r2 >= intensity_limit_dirt_new * intensity_limit_dirt_new && r2 < 0.8 * intensity_limit_dirt_circle * 0.8 * intensity_limit_dirt_circle)
                        {
                            if ((double)(pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth]) > ThresholdMedium_White)
                            {
                                // Bright pixels get the same tag as dark ones, so the labeling
                                // groups both kinds into the same components.
                                pSelectedDefectsPixels[x + y * imageWidth] = (byte)PixelTag.DarkSelectedPixel;
                            }

                            if ((double)(pGrayscaleMatrix[x + y * imageWidth] - pMediumConvolution[x + y * imageWidth]) > ThresholdMedium_White2)
                            {
                                pSelectedDefectsPixels[x + y * imageWidth] = (byte)PixelTag.DarkSelectedPixel;
                            }
                        }
                    }
                }
            }

            // Dark pass with three rings and thresholds that grow outward. Inside 2·RadiusZoneA,
            // only the 9×9 test at 12 applies. Up to 0.8·RadiusZoneB, the 9×9 test at 9 or the
            // 27×27 test at 14 applies. Up to RadiusZoneB, both tests are scaled by 1.5, to 13.5
            // and 21. A pixel 12 below its 9×9 mean therefore passes that test only in the middle
            // ring, and pixels at or beyond RadiusZoneB are never tagged.
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    double r2 = (x - X_claddingcenter) * (x - X_claddingcenter) + (y - Y_claddingcenter) * (y - Y_claddingcenter);
                    if (pSelectedDefectsPixels[x + y * imageWidth] != (byte)PixelTag.DoNotAnalyze && pBordersMatrix[x + y * imageWidth] != 1)
                    {
                        if (r2 < intensity_limit_dirt_new * intensity_limit_dirt_new)
                        {
                            if ((double)(pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth]) < -ThresholdClose_White)
                            {
                                pSelectedDefectsPixels[x + y * imageWidth] = (byte)PixelTag.DarkSelectedPixel;
                            }
                        }
                        else if (r2 < 0.8 * intensity_limit_dirt_circle * 0.8 * intensity_limit_dirt_circle)
                        {
                            if ((double)(pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth]) < -ThresholdClose_Dark)
                            {
                                pSelectedDefectsPixels[x + y * imageWidth] = (byte)PixelTag.DarkSelectedPixel;
                            }
                            if ((double)(pGrayscaleMatrix[x + y * imageWidth] - pMediumConvolution[x + y * imageWidth]) < -ThresholdMedium_Dark)
                            {
                                pSelectedDefectsPixels[x + y * imageWidth] = (byte)PixelTag.DarkSelectedPixel;
                            }
                        }
                        else if (r2 < intensity_limit_dirt_circle * intensity_limit_dirt_circle)
                        {
                            if ((double)(pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth]) < -1.5 * ThresholdClose_Dark)
                            {
                                pSelectedDefectsPixels[x + y * imageWidth] = (byte)PixelTag.DarkSelectedPixel;
                            }

                            if ((double)(pGrayscaleMatrix[x + y * imageWidth] - pMediumConvolution[x + y * imageWidth]) < -1.5 * ThresholdMedium_Dark)
                            {
                                pSelectedDefectsPixels[x + y * imageWidth] = (byte)PixelTag.DarkSelectedPixel;
                            }
                        }
                    }
                }
            }

            // The new bounds are the square of half-side RadiusConn around the cladding center,
            // kept at least 10 pixels from each image edge and passed as min X, max X, min Y, max
            // Y. ProcessLabels reads the bounds after this call.
            imageProperties.setAnalysisBounds(Math.Max(X_claddingcenter - r_conn, 10), Math.Min(X_claddingcenter + r_conn, imageWidth-10), Math.Max(Y_claddingcenter - r_conn, 10), Math.Min(Y_claddingcenter + r_conn, imageHeight-10));

            // CoreAreaCircle receives the LoG map and works on the selection map before it is
            // labeled.
            CoreAreaCircle coreAreaCircle = new CoreAreaCircle(imageProperties, claddingProperties, pLoGMatrix);
            coreAreaCircle.RemoveDarkCircle(pSelectedDefectsPixels);
        }

        /// <summary>
        /// Labels connected selected pixels and gathers statistics for each component. Components
        /// that pass any intensity or LoG test and are not mostly in the outer ring are kept. Each
        /// kept component is measured as a scratch or a defect and added to the first zone
        /// criterion whose size range fits.
        /// </summary>
        private void ProcessLabels(CmaxV2Measure measure)
        {
            int imageWidth = imageProperties.ImageWidth;
            int testImageHeight = imageProperties.ImageHeight;
            int minXCenter = (int)imageProperties.MinXCenter;
            int maxXCenter = (int)imageProperties.MaxXCenter;
            int minYCenter = (int)imageProperties.MinYCenter;
            int maxYCenter = (int)imageProperties.MaxYCenter;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int X_claddingcenter = (int)claddingProperties.CenterConnX;
            int Y_claddingcenter = (int)claddingProperties.CenterConnY;
            int r_core = (int)claddingProperties.RadiusZoneA;
            int r_cladding = (int)claddingProperties.RadiusZoneB;

            int[] pLabeledDefects = null;
            List<labelinfo> labeledInfoDefects = null;

            // pLabeledDefects gives each pixel's index into labeledInfoDefects; the scan below
            // treats negative values as unlabeled.
            DefectsLabeling labeling = new DefectsLabeling(imageProperties);
            labeling.FastConnectedComponentLabeling(pSelectedDefectsPixels, out pLabeledDefects, out labeledInfoDefects);

            int maxPixels = 0;
            // Squared limits of the outer ring 0.9·RadiusZoneB < r < RadiusZoneB; with RadiusZoneB
            // 100 they are 8100 and 10000.
            int minimumIntensityLimitExternalDirt = (int)(0.9 * r_cladding * (0.9 * r_cladding));
            int maximumIntensityLimitExternalDirt = (int)(1 * r_cladding * (1 * r_cladding));

            // Get some shit infos
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    // One scan over the current center bounds accumulates, per label, the bounding
                    // box, coordinate sums for the centroid, the pixel count and squared-distance
                    // extremes. It also gathers sums of gray minus 9×9 mean (negated into weight),
                    // relative and absolute gray extremes, LoG extremes and the outer-ring count.
                    int r = (x - X_claddingcenter) * (x - X_claddingcenter) + (y - Y_claddingcenter) * (y - Y_claddingcenter);
                    int label = pLabeledDefects[x + y * imageWidth];
                    if (label >= 0)
                    {
                        if (x < labeledInfoDefects[label].minX) labeledInfoDefects[label].minX = x;
                        if (x > labeledInfoDefects[label].maxX) labeledInfoDefects[label].maxX = x;
                        if (y < labeledInfoDefects[label].minY) labeledInfoDefects[label].minY = y;
                        if (y > labeledInfoDefects[label].maxY) labeledInfoDefects[label].maxY = y;
                        labeledInfoDefects[label].centroidX += x;
                        labeledInfoDefects[label].centroidY += y;
                        labeledInfoDefects[label].pixelcount++;
                        if (labeledInfoDefects[label].pixelcount > maxPixels) maxPixels = labeledInfoDefects[label].pixelcount;
                        if (r < labeledInfoDefects[label].minimumDistancesquaredFromCenter) labeledInfoDefects[label].minimumDistancesquaredFromCenter = r;
                        if (r > labeledInfoDefects[label].maximumDistancesquaredFromCenter) labeledInfoDefects[label].maximumDistancesquaredFromCenter = r;
                    
                        // averageDarkPixel and averageWhitePixel receive the same sum here.
                        labeledInfoDefects[label].averageDarkPixel += pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth];
                        labeledInfoDefects[label].averageWhitePixel += pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth];
                        labeledInfoDefects[label].weight += pCloseConvolution[x + y * imageWidth] - pGrayscaleMatrix[x + y * imageWidth];
                        if (pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth] > labeledInfoDefects[label].whitestPixel)
                        {
                            labeledInfoDefects[label].whitestPixel = pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth];
                        }
                        if (pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth] < labeledInfoDefects[label].darkestPixel)
                        {
                            labeledInfoDefects[label].darkestPixel = pGrayscaleMatrix[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth];
                        }
                        if (pGrayscaleMatrix[x + y * imageWidth] < labeledInfoDefects[label].darkestAbsolutePixel)
                        {
                            labeledInfoDefects[label].darkestAbsolutePixel = pGrayscaleMatrix[x + y * imageWidth];
                        }
                        labeledInfoDefects[label].averageDarkAbsolutePixel += pGrayscaleMatrix[x + y * imageWidth];

                        if (pLoGMatrix[x + y * imageWidth] > labeledInfoDefects[label].highestLoG)
                        {
                            labeledInfoDefects[label].highestLoG = pLoGMatrix[x + y * imageWidth];
                        }
                        if (pLoGMatrix[x + y * imageWidth] < labeledInfoDefects[label].lowestLoG)
                        {
                            labeledInfoDefects[label].lowestLoG = pLoGMatrix[x + y * imageWidth];
                        }

                        // The outer-ring count feeds the 85% test that drops components lying
                        // mostly along the RadiusZoneB edge.
                        if (r > minimumIntensityLimitExternalDirt && r < maximumIntensityLimitExternalDirt)
                        {
                            labeledInfoDefects[label].pixelcountExcludedZone++;
                        }
                    }
                }
            }

            // Sums become means only for labels that have pixels, so empty entries are never
            // divided by zero.
            for (int label = 0; label < labeledInfoDefects.Count; label++)
            {
                if (labeledInfoDefects[label].pixelcount > 0)
                {
                    labeledInfoDefects[label].centroidX /= labeledInfoDefects[label].pixelcount;
                    labeledInfoDefects[label].centroidY /= labeledInfoDefects[label].pixelcount;
                    labeledInfoDefects[label].averageDarkPixel /= labeledInfoDefects[label].pixelcount;
                    labeledInfoDefects[label].averageWhitePixel /= labeledInfoDefects[label].pixelcount;
                    labeledInfoDefects[label].averageDarkAbsolutePixel /= labeledInfoDefects[label].pixelcount;
                }
            }



            // A component survives if any test holds: LoG peak above 18000; LoG trough below
            // −50000; mean offset below −12 over more than 150 pixels; darkest gray more than 40
            // below the median (with median 120, a darkest pixel of 79 or less qualifies); or LoG
            // trough below −41600 with some pixel more than 10 above its 9×9 mean.
            for (int label = 0; label < labeledInfoDefects.Count; label++)
            {
                if (labeledInfoDefects[label].highestLoG > 18000 || labeledInfoDefects[label].lowestLoG < -50000 || (labeledInfoDefects[label].averageDarkPixel < -12 && labeledInfoDefects[label].pixelcount > 150) || labeledInfoDefects[label].darkestAbsolutePixel < medianGrayscale - 40 || (labeledInfoDefects[label].lowestLoG < -41600 && labeledInfoDefects[label].whitestPixel > 10))

                {
                    // It must also have fewer than 85% of its pixels in the outer ring: 84 of 100
                    // passes, while 85 of 100 is dropped.
                    if (labeledInfoDefects[label].pixelcountExcludedZone < 0.85 * labeledInfoDefects[label].pixelcount)
                    {
                        // Rescans the component's bounding box to list its pixels; the stored
                        // bounds are inclusive, hence the +1.
                        List<Point> labelpixels = new List<Point>();
                        for (int x = labeledInfoDefects[label].minX; x < labeledInfoDefects[label].maxX+1; x++)
                        {
                            for (int y = labeledInfoDefects[label].minY; y < labeledInfoDefects[label].maxY + 1; y++)
                            {
                                if (pLabeledDefects[x + y * imageWidth] == label)
                                {
                                    labelpixels.Add(new Point(x, y));
                                }
                            }
                        }
                        // Single-pixel components are never measured.
                        if (labelpixels.Count > 1)
                        {
                            // The coarse scratch measurement decides the branch. A valid result is
                            // handled as a scratch, and otherwise the pixels are measured again as
                            // a defect. A valid scratch with no coordinates is not recorded at
                            // all.
                            ExtendedScratch extendedScratch = new ExtendedScratch(MTPDefectMeasurement.GetCoarseScratchParameters(imageProperties, claddingProperties, labelpixels));
                            if (extendedScratch != null && extendedScratch.IsValid)
                            {
                                if (extendedScratch.Coordinates.Count > 0)
                                {

                                    // A scratch goes to zone 0 when its nearest point lies within
                                    // half of zone 0's ExternalDiameter, otherwise to zone 1. The
                                    // first criterion with MinimumSize ≤ width < MaximumSize wins:
                                    // with ranges [0, 3) and [3, 10), width 3 goes to the second.
                                    // A width that fits no range is not recorded.
                                    if (extendedScratch.MinDistanceFromCenter < measure.AnalysisSetup.Zones[0].ExternalDiameter / 2d)
                                    {
                                        for (int i = 0; i < measure.AnalysisSetup.Zones[0].ScratchesCriteria.Count; i++)
                                        {
                                            Criterion<Scratch> scratchCriteria = measure.AnalysisSetup.Zones[0].ScratchesCriteria[i];
                                            if (extendedScratch.Width >= scratchCriteria.MinimumSize && extendedScratch.Width < scratchCriteria.MaximumSize)
                                            {
                                                // isScratch, zoneAdded and criterionAdded record on
                                                // the label where its result was filed.
                                                extendedScratch.LabelNumber = label;
                                                labeledInfoDefects[label].isScratch = true;
                                                labeledInfoDefects[label].zoneAdded = 0;
                                                labeledInfoDefects[label].criterionAdded = i;
                                                measure.AnalysisSetup.Zones[0].ScratchesCriteria[i].Results.Imperfections.Add(extendedScratch);
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same first-fit search over zone 1's scratch criteria.
                                        for (int i = 0; i < measure.AnalysisSetup.Zones[1].ScratchesCriteria.Count; i++)
                                        {
                                            Criterion<Scratch> scratchCriteria = measure.AnalysisSetup.Zones[1].ScratchesCriteria[i];
                                            if (extendedScratch.Width >= scratchCriteria.MinimumSize && extendedScratch.Width < scratchCriteria.MaximumSize)
                                            {
                                                extendedScratch.LabelNumber = label;
                                                labeledInfoDefects[label].isScratch = true;
                                                labeledInfoDefects[label].zoneAdded = 1;
                                                labeledInfoDefects[label].criterionAdded = i;
                                                measure.AnalysisSetup.Zones[1].ScratchesCriteria[i].Results.Imperfections.Add(extendedScratch);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The defect path mirrors the scratch path, comparing Diameter
                                // against DefectsCriteria with the same half-open ranges and the
                                // same zone 0 / zone 1 split.
                                ExtendedDefect extendedDefect = new ExtendedDefect(MTPDefectMeasurement.GetDefectParameters(imageProperties, claddingProperties, labelpixels));
                                if (extendedDefect.Coordinates.Count > 0)
                                {
                                    if (extendedDefect.MinDistanceFromCenter < measure.AnalysisSetup.Zones[0].ExternalDiameter / 2d)
                                    {
                                        for (int i = 0; i < measure.AnalysisSetup.Zones[0].DefectsCriteria.Count; i++)
                                        {
                                            Criterion<Defect> defectCriteria = measure.AnalysisSetup.Zones[0].DefectsCriteria[i];
                                            if (extendedDefect.Diameter >= defectCriteria.MinimumSize && extendedDefect.Diameter < defectCriteria.MaximumSize)
                                            {
                                                extendedDefect.LabelNumber = label;
                                                labeledInfoDefects[label].isDefect = true;
                                                labeledInfoDefects[label].zoneAdded = 0;
                                                labeledInfoDefects[label].criterionAdded = i;
                                                measure.AnalysisSetup.Zones[0].DefectsCriteria[i].Results.Imperfections.Add(extendedDefect);
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same first-fit search over zone 1's defect criteria; a
                                        // diameter outside every range leaves the component
                                        // unrecorded.
                                        for (int i = 0; i < measure.AnalysisSetup.Zones[1].DefectsCriteria.Count; i++)
                                        {
                                            Criterion<Defect> defectCriteria = measure.AnalysisSetup.Zones[1].DefectsCriteria[i];
                                            if (extendedDefect.Diameter >= defectCriteria.MinimumSize && extendedDefect.Diameter < defectCriteria.MaximumSize)
                                            {
                                                extendedDefect.LabelNumber = label;
                                                labeledInfoDefects[label].isDefect = true;
                                                labeledInfoDefects[label].zoneAdded = 1;
                                                labeledInfoDefects[label].criterionAdded = i;
                                                measure.AnalysisSetup.Zones[1].DefectsCriteria[i].Results.Imperfections.Add(extendedDefect);
                                                break;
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


    }
}
