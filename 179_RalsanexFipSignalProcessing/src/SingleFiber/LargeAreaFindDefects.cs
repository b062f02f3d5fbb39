/*
 * Finds large dark defects in a ring around the connector centre of a grayscale fiber image,
 * working on a block-averaged copy whose factor setDecimationFactor sets. That setter builds the
 * copy and allocates the work buffers, so it has to run before FindDefects. Each setter recomputes
 * the window fields minXCenter to maxYCenter, FastFilter later narrows them, and every later step
 * reads them. FindDefects passes pBordersMatrix and pLoGMatrix to MTPMarrHildreth, then
 * SelectPixels tags pixels clearly darker than a 35×35 local mean inside the ring. ProcessLabels
 * labels those pixels, gathers per-label statistics, and turns strong labels into full-resolution
 * defects recorded under the first matching size criterion of the chosen zone.
 */
using Ralsanex.Fip.Models;
using Ralsanex.Fip.SignalProcessing.MTPAnalysis;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    class LargeAreaFindDefects
    {
        #region attributes

        ImageProperties imageProperties;
        CladdingProperties claddingProperties;
        /// <summary>
        /// Index into measure.AnalysisSetup.Zones whose criteria receive the defects; it is 2
        /// unless setZoneIndex changes it.
        /// </summary>
        int indexZone;
        /// <summary>
        /// Side of the square block averaged into one reduced pixel; 1 makes the reduced frame a
        /// full-size copy.
        /// </summary>
        int decimationFactor;
        /// <summary>
        /// Reduced image size, using integer division so that partial blocks at the right and
        /// bottom are dropped.
        /// </summary>
        int decimationWidth, decimationHeight;
        /// <summary>
        /// Analysis window in reduced coordinates, centred on the connector centre with half-size
        /// 1.25×(externalRadius/factor + 25) and clamped 10 pixels from the edges.
        /// </summary>
        int minXCenter, maxXCenter;
        int minYCenter, maxYCenter;

        /// <summary>
        /// Margin in pixels added around the ring when setting the window, when selecting pixels
        /// and when sizing the dilation buffer.
        /// </summary>
        const int radiusOffset = 25;
        int externalRadius;
        int internalRadius;

        /// <summary>
        /// Block-averaged frame; after the constructor alone it is allocated but stays zero until
        /// setDecimationFactor fills it.
        /// </summary>
        byte[] pReducedFrame;
        /// <summary>
        /// Per-pixel tag read by DefectsLabeling: 128 for selected dark pixels and 0 elsewhere in
        /// the window.
        /// </summary>
        int[] pSelectedPixels;
        int[] pBordersMatrix;
        int[] pLoGMatrix;
        /// <summary>
        /// Local means over 35×35, 9×9 and 27×27 boxes, valid only inside the window after
        /// FastFilter.
        /// </summary>
        int[] pLargeConvolution, pMediumConvolution, pCloseConvolution;

        /// <summary>
        /// Median gray level inside the outer radius, set by SelectPixels and used by
        /// ProcessLabels, so SelectPixels must run first.
        /// </summary>
        int medianGrayscale;

        #endregion

        #region constructor

        /// <summary>
        /// Starts with factor 1 and radii 100 and 110; the buffers other than pReducedFrame and
        /// pSelectedPixels stay null until setDecimationFactor. With centre x 320 the window spans
        /// 320 − 1.25×(110+25) = 151.25, truncated to 151, up to 488.
        /// </summary>
        public LargeAreaFindDefects(ImageProperties imageProperties, CladdingProperties claddingProperties)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;

            decimationWidth = imageProperties.ImageWidth;
            decimationHeight = imageProperties.ImageHeight;

            this.internalRadius = 100;
            this.externalRadius = 110;

            this.indexZone = 2;
            decimationFactor = 1;

            int centerConnX = this.claddingProperties.CenterConnX;
            int centerConnY = this.claddingProperties.CenterConnY;

            pReducedFrame = new byte[decimationWidth * decimationHeight];
            pSelectedPixels = new int[decimationWidth * decimationHeight];

            minXCenter = (int)(centerConnX / decimationFactor - 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (minXCenter < 10)
                minXCenter = 10;

            maxXCenter = (int)(centerConnX / decimationFactor + 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (maxXCenter > (decimationWidth - 10))
                maxXCenter = decimationWidth - 10;

            minYCenter = (int)(centerConnY / decimationFactor - 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (minYCenter < 10)
                minYCenter = 10;

            maxYCenter = (int)(centerConnY / decimationFactor + 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (maxYCenter > (decimationHeight - 10))
                maxYCenter = decimationHeight - 10;
        }

        /// <summary>
        /// Sets the ring radii in full-resolution pixels and recomputes the window with the current
        /// factor; the centre is divided with integer division first, so factor 2, centre 320 and
        /// outer radius 110 give 160 ± 1.25×(55+25), that is 60 to 260.
        /// </summary>
        public void setAnalysisBorders(int internalRadius, int externalRadius)
        {
            int centerConnX = this.claddingProperties.CenterConnX;
            int centerConnY = this.claddingProperties.CenterConnY;

            this.internalRadius = internalRadius;
            this.externalRadius = externalRadius;

            minXCenter = (int)(centerConnX / decimationFactor - 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (minXCenter < 10)
                minXCenter = 10;

            maxXCenter = (int)(centerConnX / decimationFactor + 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (maxXCenter > (decimationWidth - 10))
                maxXCenter = decimationWidth - 10;

            minYCenter = (int)(centerConnY / decimationFactor - 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (minYCenter < 10)
                minYCenter = 10;

            maxYCenter = (int)(centerConnY / decimationFactor + 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (maxYCenter > (decimationHeight - 10))
                maxYCenter = decimationHeight - 10;
        }

        public void setZoneIndex(int index)
        {
            this.indexZone = index;
        }

        /// <summary>
        /// Averages each factor×factor block into one reduced pixel and reallocates every buffer,
        /// which discards earlier results; a factor of 0 throws on the first division. With factor
        /// 2, pixels 10, 20, 30 and 41 average to 101/4 = 25.
        /// </summary>
        public void setDecimationFactor(int decimationFactor)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;
            byte[] pAnalyzedFrame = imageProperties.pGrayscaleMatrix;

            int centerConnX = this.claddingProperties.CenterConnX;
            int centerConnY = this.claddingProperties.CenterConnY;

            this.decimationFactor = decimationFactor;
            decimationWidth = imageWidth / decimationFactor;
            decimationHeight = imageHeight / decimationFactor;

            pSelectedPixels = new int[decimationWidth * decimationHeight];
            pReducedFrame = new byte[decimationWidth * decimationHeight];
            pBordersMatrix = new int[decimationWidth * decimationHeight];
            pLoGMatrix = new int[decimationWidth * decimationHeight];
            pCloseConvolution = new int[decimationWidth * decimationHeight];
            pLargeConvolution = new int[decimationWidth * decimationHeight];
            pMediumConvolution = new int[decimationWidth * decimationHeight];

            // i runs over reduced columns and j over reduced rows.
            for (int i = 0; i < decimationWidth; i++)
            {
                for (int j = 0; j < decimationHeight; j++)
                {
                    int val = 0;

                    for (int x = 0; x < decimationFactor; x++)
                    {
                        for (int y = 0; y < decimationFactor; y++)
                        {
                            val += pAnalyzedFrame[decimationFactor * i + x + (decimationFactor * j + y) * imageWidth];
                        }
                    }

                    val /= (decimationFactor * decimationFactor);

                    pReducedFrame[i + j * decimationWidth] = (byte)val;
                }
            }

            // The window is rebuilt with the new factor using the same formula as the other
            // setters.
            minXCenter = (int)(centerConnX / decimationFactor - 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (minXCenter < 10)
                minXCenter = 10;

            maxXCenter = (int)(centerConnX / decimationFactor + 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (maxXCenter > (decimationWidth - 10))
                maxXCenter = decimationWidth - 10;

            minYCenter = (int)(centerConnY / decimationFactor - 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (minYCenter < 10)
                minYCenter = 10;

            maxYCenter = (int)(centerConnY / decimationFactor + 1.25 * (externalRadius / decimationFactor + radiusOffset));
            if (maxYCenter > (decimationHeight - 10))
                maxYCenter = decimationHeight - 10;
        }

        /// <summary>
        /// SelectPixels reads pBordersMatrix and ProcessLabels reads pLoGMatrix, so the three steps
        /// must run in this order, after setDecimationFactor has allocated the convolution buffers.
        /// </summary>
        public void FindDefects(CmaxV2Measure measure)
        {
            ImageProperties decimatedImageProperties = new ImageProperties(pReducedFrame, decimationWidth, decimationHeight);
            // Bounds leave 10 pixels on each side of the reduced image.
            decimatedImageProperties.setAnalysisBounds(10, decimationWidth - 10, 10, decimationHeight - 10);

            CladdingProperties decimatedCladdingProperties = new CladdingProperties(claddingProperties);
            decimatedCladdingProperties.DistanceSquaredZoneB = externalRadius + radiusOffset;

            MTPMarrHildreth MH = new MTPMarrHildreth(decimatedImageProperties, decimatedCladdingProperties);

            MH.ComputeZoneCrossingsFast(ref pBordersMatrix, ref pLoGMatrix);

            SelectPixels();

            ProcessLabels(measure);
        }

        /// <summary>
        /// Computes three box means of the frame with running sums, first along rows into
        /// tempFilteredMatrix and then down columns, so the cost per pixel stays the same whatever
        /// the box size.
        /// </summary>
        private void FastFilter(byte[] pMatrixToFilter)
        {
            int[] tempFilteredMatrix = new int[decimationWidth * decimationHeight];

            // Moves the window so that 35 pixels remain on every side, enough for the 35×35 box;
            // these are field writes, so SelectPixels and ProcessLabels then use the narrowed
            // window, and a width of 640 with maxXCenter 620 becomes 605.
            if (minXCenter - 34 - 1 < 0)
            {
                minXCenter = 34 + 1;
            }
            if (minYCenter - 34 - 1 < 0)
            {
                minYCenter = 34 + 1;
            }
            if (maxXCenter + 34 + 1 > decimationWidth)
            {
                maxXCenter = decimationWidth - 34 - 1;
            }
            if (maxYCenter + 34 + 1 > decimationHeight)
            {
                maxYCenter = decimationHeight - 34 - 1;
            }

            // Separable convolution
            for (int i = minYCenter - 17; i < maxYCenter + 17; i++)
            {
                // Seeds each row at column minX-18 with a direct 35-pixel sum; rows minY-17 to
                // maxY+16 are filled so the column pass has 17 rows on each side.
                tempFilteredMatrix[minXCenter - 17 - 1 + i * decimationWidth] = 0;
                for (int x = -17; x < 18; x++)
                {
                    tempFilteredMatrix[minXCenter - 17 - 1 + i * decimationWidth] += pMatrixToFilter[minXCenter - 17 - 1 + x + i * decimationWidth];
                }

                for (int j = minXCenter - 17; j < maxXCenter + 17; j++)
                {
                    // Slides the sum one step right by dropping pixel j-18 and adding pixel j+17,
                    // so the value at j covers columns j-17 to j+17.
                    tempFilteredMatrix[j + i * decimationWidth] = tempFilteredMatrix[j - 1 + i * decimationWidth] - pMatrixToFilter[j - 1 - 17 + i * decimationWidth] + pMatrixToFilter[j + 17 + i * decimationWidth];
                }
            }
            // column wise
            for (int j = minXCenter; j < maxXCenter; j++)
            {
                // Seeds row minY-1 of each column with a direct 35-row sum, then slides down in
                // the same way.
                pLargeConvolution[j + (minYCenter - 1) * decimationWidth] = 0;
                for (int y = -17; y < 18; y++)
                {
                    pLargeConvolution[j + (minYCenter - 1) * decimationWidth] += tempFilteredMatrix[j + (minYCenter - 1 + y) * decimationWidth];
                }
                for (int i = minYCenter; i < maxYCenter; i++)
                {
                    pLargeConvolution[j + i * decimationWidth] = pLargeConvolution[j + (i - 1) * decimationWidth] - tempFilteredMatrix[j + (i - 1 - 17) * decimationWidth] + tempFilteredMatrix[j + (i + 17) * decimationWidth];
                }
            }
            for (int j = minXCenter - 1; j < maxXCenter; j++)
            {
                for (int i = minYCenter - 1; i < maxYCenter; i++)
                {
                    // Integer division by 1225 turns the non-negative sums into means rounded
                    // down.
                    pLargeConvolution[j + i * decimationWidth] /= 35 * 35;
                }
            }
            // row wise
            for (int i = minYCenter - 4; i < maxYCenter + 4; i++)
            {
                // Same scheme with half-width 4 for the 9×9 box; it reuses tempFilteredMatrix, and
                // each row pass rewrites the entries its column pass reads.
                tempFilteredMatrix[minXCenter - 4 - 1 + i * decimationWidth] = 0;
                for (int x = -4; x < 5; x++)
                {
                    tempFilteredMatrix[minXCenter - 4 - 1 + i * decimationWidth] += pMatrixToFilter[minXCenter - 4 - 1 + x + i * decimationWidth];
                }

                for (int j = minXCenter - 4; j < maxXCenter + 4; j++)
                {
                    tempFilteredMatrix[j + i * decimationWidth] = tempFilteredMatrix[j - 1 + i * decimationWidth] - pMatrixToFilter[j - 1 - 4 + i * decimationWidth] + pMatrixToFilter[j + 4 + i * decimationWidth];
                }
            }
            // column wise
            for (int j = minXCenter; j < maxXCenter; j++)
            {
                pCloseConvolution[j + (minYCenter - 1) * decimationWidth] = 0;
                for (int y = -4; y < 5; y++)
                {
                    pCloseConvolution[j + (minYCenter - 1) * decimationWidth] += tempFilteredMatrix[j + (minYCenter - 1 + y) * decimationWidth];
                }
                for (int i = minYCenter; i < maxYCenter; i++)
                {
                    pCloseConvolution[j + i * decimationWidth] = pCloseConvolution[j + (i - 1) * decimationWidth] - tempFilteredMatrix[j + (i - 1 - 4) * decimationWidth] + tempFilteredMatrix[j + (i + 4) * decimationWidth];
                }
            }
            for (int j = minXCenter - 1; j < maxXCenter; j++)
            {
                for (int i = minYCenter - 1; i < maxYCenter; i++)
                {
                    // Division by 81 gives the 9×9 mean.
                    pCloseConvolution[j + i * decimationWidth] /= 9 * 9;
                }
            }

            // row wise
            for (int i = minYCenter - 13; i < maxYCenter + 13; i++)
            {
                // Same scheme with half-width 13 for the 27×27 box, finished by division by 729.
                tempFilteredMatrix[minXCenter - 13 - 1 + i * decimationWidth] = 0;
                for (int x = -13; x < 14; x++)
                {
                    tempFilteredMatrix[minXCenter - 13 - 1 + i * decimationWidth] += pMatrixToFilter[minXCenter - 13 - 1 + x + i * decimationWidth];
                }

                for (int j = minXCenter - 13; j < maxXCenter + 13; j++)
                {
                    tempFilteredMatrix[j + i * decimationWidth] = tempFilteredMatrix[j - 1 + i * decimationWidth] - pMatrixToFilter[j - 1 - 13 + i * decimationWidth] + pMatrixToFilter[j + 13 + i * decimationWidth];
                }
            }
            // column wise
            for (int j = minXCenter; j < maxXCenter; j++)
            {
                pMediumConvolution[j + (minYCenter - 1) * decimationWidth] = 0;
                for (int y = -13; y < 14; y++)
                {
                    pMediumConvolution[j + (minYCenter - 1) * decimationWidth] += tempFilteredMatrix[j + (minYCenter - 1 + y) * decimationWidth];
                }
                for (int i = minYCenter; i < maxYCenter; i++)
                {
                    pMediumConvolution[j + i * decimationWidth] = pMediumConvolution[j + (i - 1) * decimationWidth] - tempFilteredMatrix[j + (i - 1 - 13) * decimationWidth] + tempFilteredMatrix[j + (i + 13) * decimationWidth];
                }
            }
            for (int j = minXCenter - 1; j < maxXCenter; j++)
            {
                for (int i = minYCenter - 1; i < maxYCenter; i++)
                {
                    pMediumConvolution[j + i * decimationWidth] /= 27 * 27;
                }
            }
        }

        /// <summary>
        /// Tag values for pSelectedPixels; DefectsLabeling treats every value below 120 as
        /// unselected, and of these tags this class only uses DarkSelectedPixel and DoNotAnalyze.
        /// </summary>
        private enum PixelTag : int
        {
            VeryDarkPixel = 40,
            VeryWhitePixel = 41,
            ZoneAroundVeryDarkPixel = 30,
            ZoneAroundVeryWhitePixel = 31,
            PixelNotSelected = 120,
            DarkSelectedPixel = 128,
            WhiteSelectedPixel = 129,
            ZoneAroundDarkSelectedPixel = 64,
            ZoneAroundWhiteSelectedPixel = 65,
            DoNotAnalyze = 35
        };

        /// <summary>
        /// Clears the tags in the window, computes the box means, finds the gray median inside the
        /// outer radius and tags dark pixels in the ring; the clear runs before FastFilter can only
        /// narrow the window, so it also covers the narrowed window.
        /// </summary>
        public void SelectPixels()
        {
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            // FastFilter reads this copy of the reduced frame.
            byte[] pMedianFiltered = (byte[])pReducedFrame.Clone();

            double threshold = 15;

            int[] histo;
            int totalPixels, radiusSearch, sum1;

            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pSelectedPixels[x + y * decimationWidth] = 0;
                }
            }

            FastFilter(pMedianFiltered);

            #region Get fiber intensity median

            histo = new int[256];
            totalPixels = 0;

            // Radius and centre are both scaled with integer division, so radius 110 at factor 2
            // gives 55.
            radiusSearch = (int)(1 * externalRadius / decimationFactor);

            for (int x = 0; x < decimationWidth; x++)
            {
                for (int y = 0; y < decimationHeight; y++)
                {
                    // The centre and radiusSearch are both divided by decimationFactor.
                    if ((x - centerConnX / decimationFactor) * (x - centerConnX / decimationFactor) + (y - centerConnY / decimationFactor) * (y - centerConnY / decimationFactor) < radiusSearch * radiusSearch)
                    {
                        // The strict test d² < r² leaves out pixels lying exactly on the circle.
                        histo[pReducedFrame[x + y * decimationWidth]]++;
                        totalPixels++;
                    }
                }
            }

            // The median is the first gray level where the running count reaches half the total;
            // with 1000 pixels and 500 reached at level 87 it is 87, and with no pixel inside the
            // circle it is 0.
            sum1 = 0;
            for (int i = 0; i < 256; i++)
            {
                sum1 += histo[i];
                if (sum1 >= 0.5 * totalPixels)
                {
                    medianGrayscale = i;
                    break;
                }
            }

            #endregion

            // A pixel is tagged when it is not a border pixel (value 1), lies strictly inside the
            // ring widened by 25 on both sides, and is more than 15 levels darker than its 35×35
            // mean; at factor 1 with radii 100 and 110 this needs 5625 < d² < 18225, and a pixel
            // of 90 over a mean of 110 gives −20 and is tagged.
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    // Distance is taken in reduced coordinates from the scaled centre.
                    int distSquaredFromFiberCenter = (x - centerConnX / decimationFactor) * (x - centerConnX / decimationFactor) + (y - centerConnY / decimationFactor) * (y - centerConnY / decimationFactor);

                    if (
                        pSelectedPixels[x + y * decimationWidth] != (int)PixelTag.DoNotAnalyze &&
                            pBordersMatrix[x + y * decimationWidth] != 1 &&
                            distSquaredFromFiberCenter > (internalRadius / decimationFactor - radiusOffset / decimationFactor) * (internalRadius / decimationFactor - radiusOffset / decimationFactor) &&
                            distSquaredFromFiberCenter < (externalRadius / decimationFactor + radiusOffset / decimationFactor) * (externalRadius / decimationFactor + radiusOffset / decimationFactor) &&
                            pReducedFrame[x + y * decimationWidth] - pLargeConvolution[x + y * decimationWidth] < -threshold
                        )
                    {
                        pSelectedPixels[x + y * decimationWidth] = (int)PixelTag.DarkSelectedPixel;
                    }
                }
            }
        }

        /// <summary>
        /// Labels the tagged pixels, gathers per-label statistics from the reduced frame, the 9×9
        /// mean and pLoGMatrix, and turns labels that pass any strength test into full-resolution
        /// defects; it needs the buffers and the median that FindDefects and SelectPixels fill
        /// first.
        /// </summary>
        public void ProcessLabels(CmaxV2Measure measure)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            int[] pLabels;
            List<MTPAnalysis.labelinfo> labelsCharacteristics;

            // After FastFilter the window lies at least 35 pixels inside, so the labeller's
            // three-pixel margin holds.
            ImageProperties decimatedImageProperties = new ImageProperties(decimationWidth, decimationHeight);
            decimatedImageProperties.setAnalysisBounds(minXCenter, maxXCenter, minYCenter, maxYCenter);
            DefectsLabeling CCL = new DefectsLabeling(decimatedImageProperties);

            CCL.FastConnectedComponentLabeling(pSelectedPixels, out pLabels, out labelsCharacteristics);

            int maxPixelCount = 0;

            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    int distSquaredFromFiberCenter = (x - centerConnX / decimationFactor) * (x - centerConnX / decimationFactor) + (y - centerConnY / decimationFactor) * (y - centerConnY / decimationFactor);

                    int currLabel = pLabels[x + y * decimationWidth];
                    // Negative values are background or cleared pixels, and a non-negative value
                    // is directly the index of its labelsCharacteristics entry.
                    if (currLabel >= 0)
                    {
                        // Bounds extend the values left by the labeller, while pixelcount restarts
                        // from the zero it was set to there.
                        if (x < labelsCharacteristics[currLabel].minX)
                        {
                            labelsCharacteristics[currLabel].minX = x;
                        }

                        if (x > labelsCharacteristics[currLabel].maxX)
                        {
                            labelsCharacteristics[currLabel].maxX = x;
                        }

                        if (y < labelsCharacteristics[currLabel].minY)
                        {
                            labelsCharacteristics[currLabel].minY = y;
                        }

                        if (y > labelsCharacteristics[currLabel].maxY)
                        {
                            labelsCharacteristics[currLabel].maxY = y;
                        }
                        // These sums become the centroid and the averages once the loop has
                        // finished.
                        labelsCharacteristics[currLabel].centroidX += x;
                        labelsCharacteristics[currLabel].centroidY += y;
                        labelsCharacteristics[currLabel].pixelcount++;
                        if (labelsCharacteristics[currLabel].pixelcount > maxPixelCount)
                        {
                            maxPixelCount = labelsCharacteristics[currLabel].pixelcount;
                        }

                        if (distSquaredFromFiberCenter < labelsCharacteristics[currLabel].minimumDistancesquaredFromCenter)
                        {
                            labelsCharacteristics[currLabel].minimumDistancesquaredFromCenter = distSquaredFromFiberCenter;
                        }

                        if (distSquaredFromFiberCenter > labelsCharacteristics[currLabel].maximumDistancesquaredFromCenter)
                        {
                            labelsCharacteristics[currLabel].maximumDistancesquaredFromCenter = distSquaredFromFiberCenter;
                        }

                        // averageDarkPixel and averageWhitePixel both sum the pixel minus its 9×9
                        // mean, and weight sums the opposite, so a darker label gets a larger
                        // weight.
                        labelsCharacteristics[currLabel].averageDarkPixel += pReducedFrame[x + y * decimationWidth] - pCloseConvolution[x + y * decimationWidth];
                        labelsCharacteristics[currLabel].averageWhitePixel += pReducedFrame[x + y * decimationWidth] - pCloseConvolution[x + y * decimationWidth];
                        labelsCharacteristics[currLabel].weight += pCloseConvolution[x + y * decimationWidth] - pReducedFrame[x + y * decimationWidth];
                        // whitestPixel starts at 0 and darkestPixel at 255, so a label whose
                        // pixels are all darker than their mean keeps whitestPixel at 0.
                        if (pReducedFrame[x + y * decimationWidth] - pCloseConvolution[x + y * decimationWidth] > labelsCharacteristics[currLabel].whitestPixel)
                        {
                            labelsCharacteristics[currLabel].whitestPixel = pReducedFrame[x + y * decimationWidth] - pCloseConvolution[x + y * decimationWidth];
                        }

                        if (pReducedFrame[x + y * decimationWidth] - pCloseConvolution[x + y * decimationWidth] < labelsCharacteristics[currLabel].darkestPixel)
                        {
                            labelsCharacteristics[currLabel].darkestPixel = pReducedFrame[x + y * decimationWidth] - pCloseConvolution[x + y * decimationWidth];
                        }

                        if (pReducedFrame[x + y * decimationWidth] < labelsCharacteristics[currLabel].darkestAbsolutePixel)
                        {
                            labelsCharacteristics[currLabel].darkestAbsolutePixel = pReducedFrame[x + y * decimationWidth];
                        }

                        labelsCharacteristics[currLabel].averageDarkAbsolutePixel += pReducedFrame[x + y * decimationWidth];

                        // Both LoG extremes start at 0, so highestLoG is never negative and
                        // lowestLoG never positive.
                        if (pLoGMatrix[x + y * decimationWidth] > labelsCharacteristics[currLabel].highestLoG)
                        {
                            labelsCharacteristics[currLabel].highestLoG = pLoGMatrix[x + y * decimationWidth];
                        }

                        if (pLoGMatrix[x + y * decimationWidth] < labelsCharacteristics[currLabel].lowestLoG)
                        {
                            labelsCharacteristics[currLabel].lowestLoG = pLoGMatrix[x + y * decimationWidth];
                        }
                    }
                }
            }

            // Turns the sums into means and skips labels without pixels, which would divide by
            // zero.
            for (int i = 0; i < labelsCharacteristics.Count; i++)
            {
                if (labelsCharacteristics[i].pixelcount > 0)
                {
                    labelsCharacteristics[i].centroidX /= labelsCharacteristics[i].pixelcount;
                    labelsCharacteristics[i].centroidY /= labelsCharacteristics[i].pixelcount;
                    labelsCharacteristics[i].averageDarkPixel /= labelsCharacteristics[i].pixelcount;
                    labelsCharacteristics[i].averageWhitePixel /= labelsCharacteristics[i].pixelcount;
                    labelsCharacteristics[i].averageDarkAbsolutePixel /= labelsCharacteristics[i].pixelcount;
                }
            }

            for (int i = 0; i < labelsCharacteristics.Count; i++)
            {
                // A label is a candidate when any test holds: LoG above 18000 or below −50000,
                // mean contrast below −12 over more than 150 pixels, darkest pixel more than 40
                // below the median, or LoG below −41600 with a pixel more than 10 above its mean;
                // with median 100 a darkest pixel of 55 passes because 55 < 60.
                if (
                        labelsCharacteristics[i].highestLoG > 18000 ||
                        labelsCharacteristics[i].lowestLoG < -50000 ||
                        (labelsCharacteristics[i].averageDarkPixel < -12 && labelsCharacteristics[i].pixelcount > 150) ||
                        (labelsCharacteristics[i].darkestAbsolutePixel < medianGrayscale - 40) ||
                        (labelsCharacteristics[i].lowestLoG < -41600 && labelsCharacteristics[i].whitestPixel > 10)
                    )
                {
                    // Collects the label's pixels from its bounding box; the pixel value equals i
                    // because of the shift by 11 in the labeller.
                    List<Point> labelPixels = new List<Point>();
                    for (int x = labelsCharacteristics[i].minX; x < labelsCharacteristics[i].maxX + 1; x++)
                    {
                        for (int y = labelsCharacteristics[i].minY; y < labelsCharacteristics[i].maxY + 1; y++)
                        {
                            if (pLabels[x + y * decimationWidth] == i)
                            {
                                labelPixels.Add(new Point(x, y));
                            }
                        }
                    }

                    // Labels with a single pixel are not turned into defects.
                    if (labelPixels.Count > 1)
                    {
                        // Dilate
                        List<Point> dilatedLabelPixels = new List<Point>();
                        int radiusOffset = 25;
                        // Full-resolution buffer covering the label's box plus 25 pixels on each
                        // side; the last block takes factor−1 pixels of the right and bottom
                        // margin, so the ±5 neighbourhood below stays inside while the factor is
                        // at most 20.
                        int tempWidth = decimationFactor * (labelsCharacteristics[i].maxX - labelsCharacteristics[i].minX) + 2 * radiusOffset;
                        int tempHeight = decimationFactor * (labelsCharacteristics[i].maxY - labelsCharacteristics[i].minY) + 2 * radiusOffset;
                        int tempMinX = decimationFactor * labelsCharacteristics[i].minX - radiusOffset;
                        int tempMinY = decimationFactor * labelsCharacteristics[i].minY - radiusOffset;
                        int[] binaryMatrix = new int[tempWidth * tempHeight];
                        int[] dilationConvolution = new int[tempWidth * tempHeight];

                        // Each reduced pixel becomes a factor×factor block of nonzero values at
                        // full resolution; only "greater than zero" is tested later.
                        for (int p = 0; p < labelPixels.Count; p++)
                        {
                            Point labelPixel = labelPixels[p];
                            for (int x = 0; x < decimationFactor; x++)
                            {
                                for (int y = 0; y < decimationFactor; y++)
                                {
                                    binaryMatrix[decimationFactor * labelPixel.X + x - tempMinX + (decimationFactor * labelPixel.Y + y - tempMinY) * tempWidth] = 1000;
                                }
                            }
                        }

                        // Each set pixel adds 100·exp(−r²/4.5) over an 11×11 square: 100 at its
                        // centre and 80, 41 and 13 at one, two and three steps along an axis. A
                        // position is kept when its total exceeds 500, so no single set pixel can
                        // keep a position alone.
                        double Sigma = 1.5;
                        for (int x = 0; x < tempWidth; x++)
                        {
                            for (int y = 0; y < tempHeight; y++)
                            {
                                if (binaryMatrix[x + y * tempWidth] > 0)
                                {
                                    for (int xNeighb = -5; xNeighb < 6; xNeighb++)
                                    {
                                        for (int yNeighb = -5; yNeighb < 6; yNeighb++)
                                        {
                                            dilationConvolution[x + xNeighb + (y + yNeighb) * tempWidth] += (int)(100 * Math.Exp(-(xNeighb * xNeighb + yNeighb * yNeighb) / (2 * Sigma * Sigma)));
                                        }
                                    }
                                }
                            }
                        }

                        for (int x = 0; x < tempWidth; x++)
                        {
                            for (int y = 0; y < tempHeight; y++)
                            {
                                if (dilationConvolution[x + y * tempWidth] > 500)
                                {
                                    // Kept points are stored in full-resolution image coordinates.
                                    dilatedLabelPixels.Add(new Point(tempMinX + x, tempMinY + y));
                                }
                            }
                        }

                        // The copy gets the same DistanceSquaredZoneB value as the one built in
                        // FindDefects.
                        CladdingProperties cladProperties = new CladdingProperties(claddingProperties);
                        cladProperties.DistanceSquaredZoneB = externalRadius + radiusOffset;

                        // Defect parameters are measured on the full-resolution image properties,
                        // matching the coordinates of the dilated points.
                        ExtendedDefect currentDefect = new ExtendedDefect(MTPDefectMeasurement.GetDefectParameters(imageProperties, cladProperties, dilatedLabelPixels));

                        if (currentDefect.Coordinates.Count > 0)
                        {
                            // The defect is accepted only when more than 30% of its coordinates
                            // lie strictly between internalRadius and externalRadius, without the
                            // 25-pixel margin; 31 of 100 passes and 30 does not.
                            int points = 0;
                            for (int j = 0; j < currentDefect.Coordinates.Count; j++)
                            {
                                int dist = (currentDefect.Coordinates[j].X - centerConnX) * (currentDefect.Coordinates[j].X - centerConnX) + (currentDefect.Coordinates[j].Y - centerConnY) * (currentDefect.Coordinates[j].Y - centerConnY);

                                if (dist > internalRadius * internalRadius && dist < externalRadius * externalRadius)
                                {
                                    points++;
                                }
                            }
                            if (points > 0.3 * currentDefect.Coordinates.Count)
                            {
                                // The first criterion whose [MinimumSize, MaximumSize) range holds
                                // the diameter receives the defect and the search stops, with
                                // zoneAdded set to 0 and criterionAdded to k; a defect matching no
                                // criterion is not recorded.
                                for (int k = 0; k < measure.AnalysisSetup.Zones[indexZone].DefectsCriteria.Count; k++)
                                {
                                    Criterion<Defect> c = measure.AnalysisSetup.Zones[indexZone].DefectsCriteria[k];
                                    if (currentDefect.Diameter >= c.MinimumSize && currentDefect.Diameter < c.MaximumSize)
                                    {
                                        currentDefect.LabelNumber = i;
                                        labelsCharacteristics[i].isDefect = true;
                                        labelsCharacteristics[i].zoneAdded = 0;
                                        labelsCharacteristics[i].criterionAdded = k;

                                        measure.AnalysisSetup.Zones[indexZone].DefectsCriteria[k].Results.Imperfections.Add(currentDefect);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
