/*
 * Builds a byte mask of the usable area on the face of a circular connector in a grayscale image,
 * with 200 inside the area and 0 outside. The static entry point creates an instance whose buffers
 * are sized to the image. GetUsableRegion first derives a brightness threshold from a clipped
 * histogram using Otsu's method. It marks pixels above the threshold inside the connector circle
 * in pSelectedPixels, then labels their connected components with union-find into pLabels and
 * labelsCharacteristics. It takes the convex hull of the largest component (plus the second
 * largest if big enough), orders the hull by angle, and swaps in a square around the connector
 * when the hull has two or more sharp corners. Finally it rasterises the hull outline and fills it
 * into the mask.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    class AnalyzableRegionAlgorithms
    {
        #region QuickConnectedComponentsLabeling

        /// <summary>
        /// Supplies the image size, the grayscale pixels and the center box
        /// (MinXCenter..MaxXCenter, MinYCenter..MaxYCenter) that bounds every scan here.
        /// </summary>
        private ImageProperties imageProperties;
        /// <summary>
        /// Supplies the connector circle (CenterConnX, CenterConnY, RadiusConn) used to pick pixels
        /// for the histogram and the selection.
        /// </summary>
        private CladdingProperties claddingProperties;

        /// <summary>
        /// One byte per image pixel: 200 where a pixel inside the shrunken connector circle is
        /// above the threshold, 0 elsewhere, including every pixel never visited, since the array
        /// starts zeroed. The labeller treats values below 120 as background.
        /// </summary>
        private byte[] pSelectedPixels;

        /// <summary>
        /// Per-pixel component label: 0 for a cleared cell not yet visited, 1 for background and
        /// the border walls, and 11 or more for foreground components, resolved to their union-find
        /// root inside the inner box.
        /// </summary>
        private int[] pLabels;
        /// <summary>
        /// Per-label statistics indexed directly by label value, so it holds FIRST_LABEL
        /// placeholder entries plus one entry per label ever created. Only root labels collect
        /// counts and bounds.
        /// </summary>
        private List<labelinfo> labelsCharacteristics;
        /// <summary>
        /// Initial size of the union-find arrays. Every new component label takes one slot, and
        /// the arrays grow when more provisional labels are needed.
        /// </summary>
        private const int MAX_LABEL = 10000;
        /// <summary>
        /// Component labels start here, so any label from 11 upward is a real component, while 0
        /// and 1 keep their special meanings in pLabels.
        /// </summary>
        private const int FIRST_LABEL = 11;
        /// <summary>
        /// Next unused component label. It is left set after labeling, so GetUsableRegion uses it
        /// as the exclusive upper bound when scanning components.
        /// </summary>
        private int nextLabel;
        /// <summary>
        /// When true, the threshold histogram samples an annulus between 0.35 and 0.8 of the
        /// connector radius instead of the whole disc inside 0.8 of the radius.
        /// </summary>
        private bool newMTPTip;

        /// <summary>
        /// Only allocates the full-image buffers and stores the inputs; GetUsableRegion does all
        /// the work and must run on a fresh instance, because labeling appends to
        /// labelsCharacteristics.
        /// </summary>
        public AnalyzableRegionAlgorithms(ImageProperties imageProperties, CladdingProperties claddingProperties, bool newMTPTip)
        {
            nextLabel = FIRST_LABEL;

            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;

            // Zero-filled, so every pixel outside the selection circle reads as background during
            // labeling.
            pSelectedPixels = new byte[imageProperties.TotalPixels];

            pLabels = new int[imageProperties.TotalPixels];

            this.newMTPTip = newMTPTip;

            labelsCharacteristics = new List<labelinfo>();
        }

        /// <summary>
        /// The caller's mask must span the whole image (width*height). Only pixels inside the
        /// center box are written; the rest of the array keeps its old contents.
        /// </summary>
        public static void FindUsableRegion(ImageProperties imageProperties, CladdingProperties claddingProperties, bool newMTPTip, ref byte[] pUsableRegionMask)
        {
            AnalyzableRegionAlgorithms findUsableRegion = new AnalyzableRegionAlgorithms(imageProperties, claddingProperties, newMTPTip);
            findUsableRegion.GetUsableRegion(ref pUsableRegionMask);
        }

        /* Find the parent of label (label must be > 1) */
        private static int find_parent_label(int label, int[] parents)
        {
            // A label is a root when it is its own parent. Labels 0 and 1 never join any other
            // label, so they always resolve to themselves.
            if (parents[label] == label)
            {
                return label;
            }
            // Path compression: every label on the way up is pointed straight at the root, so
            // later lookups on the same chain take one step.
            parents[label] = find_parent_label(parents[label], parents);
            return parents[label];
        }

        /* Like union, but setup for our usage here.  Label1 should be the bigger of
         * the values when possible */
        private static void Union_label(int label1, int label2, int[] parents, int[] ranks)
        {
            // Union by rank on the two roots. Label 1's rank is set very high, but it is never
            // passed here, because every caller only unions labels above 1.
            int p1 = find_parent_label(label1, parents);
            int p2 = find_parent_label(label2, parents);
            if (p1 == p2)
            {
                return;
            }
            // The root with the lower rank hangs under the other, so tree height grows only when
            // two equal ranks meet.
            if (ranks[p1] < ranks[p2])
            {
                parents[p1] = p2;
                return;
            }
            if (ranks[p1] > ranks[p2])
            {
                parents[p2] = p1;
                return;
            }

            // Equal ranks: p1, the root of the first argument, stays the root and its rank goes up
            // by one. Example: ranks 2 and 2 give the new root rank 3.
            parents[p2] = p1;
            ranks[p1] += 1;
            return;
        }

        private void FastConnectedComponentLabeling()
        {
            /* First the regular variables */
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;
            int minX = imageProperties.MinXCenter;
            int minY = imageProperties.MinYCenter;
            int maxX = imageProperties.MaxXCenter;
            int maxY = imageProperties.MaxYCenter;

            /* Now, the tree variables */
            int[] parents = new int[MAX_LABEL];
            int[] ranks = new int[MAX_LABEL];

            /* Need to set this globally, unfortunately, because of the unions */
            nextLabel = FIRST_LABEL;
            // Adds placeholder stats for labels 0 to 10 so that labelsCharacteristics[label] can
            // be indexed by the raw label value.
            for (int i = 0; i < nextLabel; i++)
            {
                labelsCharacteristics.Add(new labelinfo());
            }

            // Every slot starts as its own root with rank 0; slots added later by Array.Resize are
            // set to themselves when their label is created.
            for (int p = 0; p < MAX_LABEL; p++)
            {
                parents[p] = p;
                ranks[p] = 0;
            }

            /* Make all the boundaries 1s so the process goes quickly */

            /* Clear out an area before-hand to avoid noise.  */
            int minX2, maxX2, minY2, maxY2;
            minX2 = minX;
            maxX2 = maxX;
            minY2 = minY;
            maxY2 = maxY;
            // Clamping keeps the scan at least one pixel inside the image, so the x-1, x+1 and y-1
            // neighbour reads never leave the array. Example: MinXCenter 1 becomes 3, the scan
            // starts at x=1 and reads column 0.
            if (minX2 < 3) { minX2 = 3; }
            if (maxX2 > width - 3) { maxX2 = width - 3; }
            if (minY2 < 3) { minY2 = 3; }
            if (maxY2 > height - 3) { maxY2 = height - 3; }
            // Clears a margin two pixels wider than the clamped box so labels from earlier data
            // cannot leak into the neighbour checks.
            for (int x = minX2 - 2; x < maxX2 + 2; x++)
            {
                for (int y = minY2 - 2; y < maxY2 + 2; y++)
                {
                    pLabels[x + y * width] = 0;
                }
            }
            /* Put a roof on 2 lines above and below */
            for (int x = minX2; x < maxX2; x++)
            {
                // Row maxY2+2 lies just past the cleared and scanned area; these label-1 rows and
                // columns frame the box as background.
                pLabels[x + (minY2 - 2) * width] = 1;
                pLabels[x + (maxY2 + 2) * width] = 1;
            }
            /* Put walls on sides */
            for (int y = minY2; y < maxY2; y++)
            {
                // Walls are drawn only for rows minY2..maxY2-1; the corner cells of the frame stay
                // 0, and 0 is ignored as a neighbour just like 1.
                pLabels[(minX2 - 2) + y * width] = 1;
                pLabels[(maxX2 + 2) + y * width] = 1;
            }

            // Label 1 is background and is never merged, since unions only take labels above 1.
            parents[1] = 1;
            ranks[1] = 10000000;/* So far, 1 is the parent */

            /* We want to go through the pixel map and use a single pass with
             * interval-splitting to get the labels */
            for (int y = minY2 - 2; y < maxY2 + 2; y++)
            {
                for (int x = minX2 - 2; x < maxX2 + 2; x++)
                {
                    // Anything below 120 is background, including every pixel outside the
                    // selection circle, which holds 0.
                    if (pSelectedPixels[x + y * width] < 120)
                    {
                        // Marks background as 1 rather than 0 so that 0 still means a cleared cell
                        // not yet visited.
                        pLabels[x + y * width] = 1;
                    }
                    else if (pLabels[x + y * width] != 1)
                    {
                        // Only the four neighbours already visited in raster order (left,
                        // top-left, top, top-right) are checked, which gives 8-connectivity in a
                        // single pass.
                        int smallestNeighborLabel = 999999999;
                        int left = pLabels[(x - 1) + (y) * width];
                        int topleft = pLabels[(x - 1) + (y - 1) * width];
                        int top = pLabels[(x) + (y - 1) * width];
                        int topright = pLabels[(x + 1) + (y - 1) * width];
                        if (left > 1 && left < smallestNeighborLabel) { smallestNeighborLabel = left; }
                        if (topleft > 1 && topleft < smallestNeighborLabel) { smallestNeighborLabel = topleft; }
                        if (top > 1 && top < smallestNeighborLabel) { smallestNeighborLabel = top; }
                        if (topright > 1 && topright < smallestNeighborLabel) { smallestNeighborLabel = topright; }
                        
                        /* If we have no neighbors, make a new label */
                        if (smallestNeighborLabel == 999999999)
                        {
                            // Doubling keeps room for any number of provisional labels; the new
                            // rank slots default to 0.
                            if (nextLabel >= parents.Length)
                            {
                                Array.Resize(ref parents, parents.Length * 2);
                                Array.Resize(ref ranks, ranks.Length * 2);
                            }
                            // A pixel with no labelled neighbour starts a new component that is
                            // its own root, with one new stats entry so the list stays indexed by
                            // label.
                            parents[nextLabel] = nextLabel;
                            pLabels[x + y * width] = nextLabel;
                            nextLabel++;
                            labelsCharacteristics.Add(new labelinfo());
                        }
                        else
                        {
                            // Takes the smallest neighbouring label and merges every other
                            // labelled neighbour into it, so two runs that meet under a pixel
                            // become one component.
                            pLabels[x + y * width] = smallestNeighborLabel;
                            if (left > 1) { Union_label(smallestNeighborLabel, left, parents, ranks); }
                            if (topleft > 1) { Union_label(smallestNeighborLabel, topleft, parents, ranks); }
                            if (top > 1) { Union_label(smallestNeighborLabel, top, parents, ranks); }
                            if (topright > 1) { Union_label(smallestNeighborLabel, topright, parents, ranks); }
                        }
                    }
                }
            }

            /* Resolve every label to its root */
            for (int x = minX2; x < maxX2; x++)
            {
                // Only the inner box (minX2..maxX2, minY2..maxY2) is resolved to roots and
                // counted; the two-pixel margin keeps provisional labels.
                for (int y = minY2; y < maxY2; y++)
                {
                    // After resolving, every pixel of a component carries the same root label, so
                    // pixelcount and the bounds accumulate only on root entries.
                    pLabels[x + y * width] = find_parent_label(pLabels[x + y * width], parents);
                    int label = pLabels[x + y * width];
                    /* Generate some data for a second for loop */
                    labelsCharacteristics[label].pixelcount += 1;
                    // Grows that label's bounding box from the initial bounds that labelinfo
                    // provides.
                    if (x < labelsCharacteristics[label].minX) { labelsCharacteristics[label].minX = x; }
                    if (x > labelsCharacteristics[label].maxX) { labelsCharacteristics[label].maxX = x; }
                    if (y < labelsCharacteristics[label].minY) { labelsCharacteristics[label].minY = y; }
                    if (y > labelsCharacteristics[label].maxY) { labelsCharacteristics[label].maxY = y; }
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the whole pipeline in a fixed order: threshold, selection, labeling, choosing
        /// components, hull, defect check, then fill. Each step reads the fields or lists the step
        /// before it produced.
        /// </summary>
        private void GetUsableRegion(ref byte[] pUsableRegionMask)
        {
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            int connRadius = claddingProperties.RadiusConn;
            byte[] pGrayscale = imageProperties.pGrayscaleMatrix;
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            int minXCenter = imageProperties.MinXCenter;
            int minYCenter = imageProperties.MinYCenter;
            int maxXCenter = imageProperties.MaxXCenter;
            int maxYCenter = imageProperties.MaxYCenter;

            // The threshold comes from a histogram of the image, not of pSelectedPixels, so it can
            // be computed before any selection.
            double threshold = ComputeGrayscaleThrehold();

            #region Dark pixel selection on the central surface

            for (int i = minXCenter; i < maxXCenter; i++)
            {
                for (int j = minYCenter; j < maxYCenter; j++)
                {
                    // Keeps a strict margin of 5 pixels inside the connector circle. Example: a
                    // radius of 100 admits squared distances below 95*95 = 9025.
                    if ((i - centerConnX) * (i - centerConnX) + (j - centerConnY) * (j - centerConnY) < (connRadius - 5) * (connRadius - 5))
                    {

                        // Pixels above the threshold are selected with 200, which clears the
                        // labeller's 120 cutoff. Pixels inside the circle at or below it get 0,
                        // and pixels outside the circle are never written.
                        if (pGrayscale[i + j * width] > threshold)
                        {
                            pSelectedPixels[i + j * width] = 200;
                        }
                        else
                        {
                            pSelectedPixels[i + j * width] = 0;
                        }
                    }
                }
            }
            #endregion

            #region Connected component labeling
            // Reads pSelectedPixels and fills pLabels, labelsCharacteristics and nextLabel, which
            // the searches below rely on.
            FastConnectedComponentLabeling();
            #endregion Connected component labeling

            int indexFirstBiggest = 0, sizeFirstBiggest = 0, indexSecondBiggest = 0, sizeSecondBiggest = 0;

            // Strict > keeps the lowest label on ties. If no component has pixels,
            // indexFirstBiggest stays 0, and the gather loop below then matches pixels whose label
            // is 0.
            for (int k = FIRST_LABEL; k < nextLabel; k++)
            {
                labelinfo label1 = labelsCharacteristics[k];
                if (label1.pixelcount > sizeFirstBiggest)
                {
                    sizeFirstBiggest = label1.pixelcount;
                    indexFirstBiggest = k;
                }
            }

            // Second pass for the runner-up, skipping the winner's label; it also starts at 0
            // pixels and label 0.
            for (int k = FIRST_LABEL; k < nextLabel; k++)
            {
                labelinfo label2 = labelsCharacteristics[k];
                if (label2.pixelcount > sizeSecondBiggest && k != indexFirstBiggest)
                {
                    sizeSecondBiggest = label2.pixelcount;
                    indexSecondBiggest = k;
                }
            }

            List<Point> contiguousZonePts = new List<Point>();

            // Gathers every pixel of the largest component inside the center box as input to the
            // convex hull.
            for (int i = minXCenter; i < maxXCenter; i++)
            {
                for (int j = minYCenter; j < maxYCenter; j++)
                {
                    int l = pLabels[i + j * width];

                    if (l == indexFirstBiggest)
                    {
                        contiguousZonePts.Add(new Point(i, j));
                    }
                }
            }

            // The second component joins the hull only when it has more than 700 pixels, so small
            // specks do not stretch the region.
            if (sizeSecondBiggest > 700)
                for (int i = minXCenter; i < maxXCenter; i++)
                {

                    for (int j = minYCenter; j < maxYCenter; j++)
                    {
                        int l = pLabels[i + j * width];
                        if (l == indexSecondBiggest)
                        {
                            contiguousZonePts.Add(new Point(i, j));
                        }
                    }
                }

            #region Quickhull
            // Returns a closed polygon: hull points sorted by angle, with the first point repeated
            // at the end.
            List<Point> orderedQuickHull = GetOrderedQuickHull(contiguousZonePts);
            #endregion

            #region Large straight defect detection
            // With two or more sharp corners, the hull is replaced by a closed square of side
            // 2*RadiusConn centered on the connector.
            if (DetectLargeStraightDefect(orderedQuickHull))
            {
                orderedQuickHull.Clear();
                orderedQuickHull.Add(new Point(centerConnX - connRadius, centerConnY - connRadius));
                orderedQuickHull.Add(new Point(centerConnX - connRadius, centerConnY + connRadius));
                orderedQuickHull.Add(new Point(centerConnX + connRadius, centerConnY + connRadius));
                orderedQuickHull.Add(new Point(centerConnX + connRadius, centerConnY - connRadius));
                orderedQuickHull.Add(new Point(centerConnX - connRadius, centerConnY - connRadius));
            }
            #endregion

            // Draws the polygon outline, fills it, and writes 200 or 0 into the mask across the
            // center box.
            DrawAndFillConvexHull(orderedQuickHull, ref pUsableRegionMask);
        }

        /// <summary>
        /// Otsu's method on the first length bins. It returns the midpoint between the first and
        /// last grey levels at which the largest between-class value was reached, so the result can
        /// end in .5.
        /// </summary>
        private double otsu(int[] histogram, int length)
        {
            /* Start by finding the probability of any random pixel being in a certain class */
            int i;
            int sum = 0;


            // sum is the total pixel count, used to get the foreground weight at each split.
            for (i = 0; i < length; i++)
            {
                sum += histogram[i];
            }

            /* Now, the weighted sum of all the pixels in background and object */
            int sumB = 0, wB = 0, wF = 0; int sumF;

            // Despite its name, sumB is the weighted sum of all levels; bin 0 adds nothing, so
            // starting at 1 changes nothing.
            for (i = 1; i < length; i++)
            {
                sumB += i * histogram[i];
            }

            /* Initialize our constants here */
            int background = 0;
            /* We need to store the between class budget for every iteration */
            double betweenClassBudget = 0;
            double maximumBetweenClassBudget = 0;
            double threshold1 = 0, threshold2 = 0;
            int cal_mean_background, cal_mean_foreground;

            // Tries each level i as the last background level. An empty histogram never passes the
            // wB check, so the method returns 0.
            for (i = 0; i < length; i++)
            {
                /* Get us our background weight is an estimate of the pixels that belong to
                 * the background, it includes all the noise */
                wB += histogram[i];

                /* If we have no background yet, skip this level */
                if (wB == 0)
                {
                    continue;
                }

                /* Calculate the foreground weight, which we're estimating to be all pixels
                 * that are not 0 */
                wF = sum - wB;

                /* We can't have a fully backgrounded image! */
                if (wF == 0)
                {
                    break;
                }
                // background is the running weighted sum of levels 0..i, and the foreground sum is
                // what remains of the total.
                background += i * histogram[i];
                sumF = sumB - background;

                /* Calculate our background and foreground means for this histogram */
                cal_mean_background = background / wB;
                // Both means use integer division, so they are truncated. Example: a sum of 1050
                // over 100 pixels gives a mean of 10.
                cal_mean_foreground = sumF / wF;
                // Equals wB*wF*(meanB-meanF)^2; Otsu's best split maximises this value.
                betweenClassBudget = (double) wB * (double) wF * Math.Pow(cal_mean_background - cal_mean_foreground, 2);
                // threshold1 follows every level that ties or beats the best so far, while
                // threshold2 moves only on a strict improvement. They end as the first and last
                // levels of the final maximum. Example: a peak reached at 90 and matched at 92
                // returns 91.
                if (betweenClassBudget >= maximumBetweenClassBudget)
                {
                    threshold1 = i;
                    if (betweenClassBudget > maximumBetweenClassBudget)
                    {
                        threshold2 = i;
                    }
                    maximumBetweenClassBudget = betweenClassBudget;
                }
            }

            return (threshold1 + threshold2) / 2.0;
        }

        /// <summary>
        /// Builds a histogram of pixels around the connector, ignoring the bottom 96 rows, then
        /// clips off the darkest and brightest tenth. It returns the smallest of the Otsu level,
        /// the highest remaining level minus 42, and 225.
        /// </summary>
        private double ComputeGrayscaleThrehold()
        {
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            int connRadius = claddingProperties.RadiusConn;
            byte[] pGrayscale = imageProperties.pGrayscaleMatrix;
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            int[] grayHistogram = new int[256];
            for (int k = 0; k < 256; k++)
                grayHistogram[k] = 0;

            // Example with a radius of 100: the annulus keeps squared distances between 35*35 =
            // 1225 and 80*80 = 6400 (exclusive); the other branch keeps everything below 6400.
            if (newMTPTip)
            {
                // j runs over columns and i over rows, so the pixel index is j + i*width.
                for (int j = 0; j < width; j++)
                    for (int i = 0; i < height - 96; i++)
                    {
                        int roundness = (j - centerConnX) * (j - centerConnX) + (i - centerConnY) * (i - centerConnY);
                        if (roundness < 0.8 * connRadius * (0.8 * connRadius)
                            && roundness > 0.35 * connRadius * (0.35 * connRadius))
                        {
                            grayHistogram[pGrayscale[j + i * width]] += 1;
                        }
                    }
            }
            else
                for (int j = 0; j < width; j++)
                    for (int i = 0; i < height - 96; i++)
                    {
                        int roundness = (j - centerConnX) * (j - centerConnX) + (i - centerConnY) * (i - centerConnY);
                        if (roundness < 0.8 * connRadius * (0.8 * connRadius))
                        {
                            grayHistogram[pGrayscale[j + i * width]] += 1;
                        }
                    }

            int totalPixels = 0;

            for (int i = 0; i < 256; i++)
            {
                totalPixels += grayHistogram[i];
            }

            int sumDark = 0, sumWhite = 0;

            // Clears bins from 0 upward until the running count passes 10% of the total. The bin
            // that crosses the limit is kept, so about the darkest tenth is dropped.
            for (int i = 0; i < 256; i++)
            {
                sumDark += grayHistogram[i];
                if (sumDark > 0.1 * totalPixels)
                {
                    break;
                }
                grayHistogram[i] = 0;
            }

            // Does the same from 255 downward for the brightest tenth; it counts the already
            // clipped histogram, which only matters if the two clipped ranges would overlap.
            for (int i = 255; i >= 0; i--)
            {
                sumWhite += grayHistogram[i];
                if (sumWhite > 0.1 * totalPixels)
                {
                    break;
                }
                grayHistogram[i] = 0;
            }

            // whiteLimit becomes the highest non-empty bin after clipping, which is the bin where
            // the bright tenth was crossed. It is 0 if every bin is empty.
            int whiteLimit = 0;
            for (int i = 255; i >= 0; i--)
            {
                if (grayHistogram[i] > 0)
                {
                    whiteLimit = i;
                    break;
                }
                else
                    continue;
            }

            // Example: Otsu 150 and whiteLimit 180 give min(150, 138, 225) = 138.
            return Math.Min(Math.Min(otsu(grayHistogram, 256), whiteLimit - 42), 225);
        }

        /// <summary>
        /// Rasterises each segment of the closed polygon into pNewLabels as label 1, fills label 1,
        /// and copies the result into the mask across the center box.
        /// </summary>
        private void DrawAndFillConvexHull(List<Point> orderedQuickHull, ref byte[] pUsableRegionMask)
        {
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;
            byte[] pGrayscale = imageProperties.pGrayscaleMatrix;
            int minXCenter = imageProperties.MinXCenter;
            int minYCenter = imageProperties.MinYCenter;
            int maxXCenter = imageProperties.MaxXCenter;
            int maxYCenter = imageProperties.MaxYCenter;

            // A private label image, so pLabels from the component step is left untouched.
            int[] pNewLabels = new int[width * height];
            List<labelinfo> labels = new List<labelinfo>();

            // Index 1 holds the outline's bounding box, which FillSpecificLabel receives together
            // with the label value 1.
            labels.Add(new labelinfo());
            labels.Add(new labelinfo());

            // Each segment runs from point i-1 to point i; its end point is drawn as the start of
            // the next segment, and the repeated first point closes the outline.
            for (int i = 1; i < orderedQuickHull.Count; i++)
            {
                // A segment with dx of 0 goes to the vertical branch; a repeated point (dx and dy
                // both 0) draws nothing there.
                if (orderedQuickHull[i].X - orderedQuickHull[i - 1].X != 0)
                {
                    // Shallow segments (|dy| <= |dx|) step one pixel in x and steep ones step one
                    // pixel in y, so the outline has no gaps. The steep branch has dy non-zero, so
                    // its division is safe.
                    if (Math.Abs(orderedQuickHull[i].Y - orderedQuickHull[i - 1].Y) <= Math.Abs(orderedQuickHull[i].X - 1.0 * orderedQuickHull[i - 1].X))
                    {
                        // Example: from (10,20) to (20,25) the slope is 0.5, and j = 13 gives y =
                        // 21.5, truncated to 21.
                        double slope = (orderedQuickHull[i].Y - orderedQuickHull[i - 1].Y) / (1.0 * orderedQuickHull[i].X - 1.0 * orderedQuickHull[i - 1].X);

                        if (orderedQuickHull[i].X > orderedQuickHull[i - 1].X)
                        {
                            // The end x is exclusive; the next segment draws that point.
                            for (int j = orderedQuickHull[i - 1].X; j < orderedQuickHull[i].X; j++)
                            {
                                int yFinal = (int)(orderedQuickHull[i - 1].Y + slope * (j - orderedQuickHull[i - 1].X));
                                pNewLabels[j + yFinal * width] = 1;

                                if (j < labels[1].minX)
                                {
                                    labels[1].minX = j;
                                }
                                if (yFinal < labels[1].minY)
                                {
                                    labels[1].minY = yFinal;
                                }
                                if (j > labels[1].maxX)
                                {
                                    labels[1].maxX = j;
                                }
                                if (yFinal > labels[1].maxY)
                                {
                                    labels[1].maxY = yFinal;
                                }

                            }
                        }

                        else
                        {
                            // Same stepping for segments that run right to left; the slope formula
                            // is the same, so y is still interpolated from the start point.
                            for (int j = orderedQuickHull[i - 1].X; j > orderedQuickHull[i].X; j--)
                            {
                                int yFinal = (int)(orderedQuickHull[i - 1].Y + slope * (j - orderedQuickHull[i - 1].X));
                                pNewLabels[j + yFinal * width] = 1;

                                if (j < labels[1].minX)
                                {
                                    labels[1].minX = j;
                                }
                                if (yFinal < labels[1].minY)
                                {
                                    labels[1].minY = yFinal;
                                }
                                if (j > labels[1].maxX)
                                {
                                    labels[1].maxX = j;
                                }
                                if (yFinal > labels[1].maxY)
                                {
                                    labels[1].maxY = yFinal;
                                }
                            }
                        }
                    }

                    else
                    {
                        // For steep segments the slope is dx/dy, and x is interpolated from the
                        // start point with truncation toward zero.
                        double slope = (orderedQuickHull[i].X - orderedQuickHull[i - 1].X) / (1.0 * orderedQuickHull[i].Y - 1.0 * orderedQuickHull[i - 1].Y);

                        if (orderedQuickHull[i].Y > orderedQuickHull[i - 1].Y)
                        {
                            for (int j = orderedQuickHull[i - 1].Y; j < orderedQuickHull[i].Y; j++)
                            {
                                int xFinal = (int)(orderedQuickHull[i - 1].X + slope * (j - orderedQuickHull[i - 1].Y));
                                pNewLabels[xFinal + j * width] = 1;

                                if (xFinal < labels[1].minX)
                                {
                                    labels[1].minX = xFinal;
                                }
                                if (j < labels[1].minY)
                                {
                                    labels[1].minY = j;
                                }
                                if (xFinal > labels[1].maxX)
                                {
                                    labels[1].maxX = xFinal;
                                }
                                if (j > labels[1].maxY)
                                {
                                    labels[1].maxY = j;
                                }
                            }
                        }

                        else
                        {
                            for (int j = orderedQuickHull[i - 1].Y; j > orderedQuickHull[i].Y; j--)
                            {
                                int xFinal = (int)(orderedQuickHull[i - 1].X + slope * (j - orderedQuickHull[i - 1].Y));
                                pNewLabels[xFinal + j * width] = 1;

                                if (xFinal < labels[1].minX)
                                {
                                    labels[1].minX = xFinal;
                                }
                                if (j < labels[1].minY)
                                {
                                    labels[1].minY = j;
                                }
                                if (xFinal > labels[1].maxX)
                                {
                                    labels[1].maxX = xFinal;
                                }
                                if (j > labels[1].maxY)
                                {
                                    labels[1].maxY = j;
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Vertical segment: x stays fixed and y steps toward the end point, end
                    // excluded.
                    if (orderedQuickHull[i].Y > orderedQuickHull[i - 1].Y)
                    {
                        for (int j = orderedQuickHull[i - 1].Y; j < orderedQuickHull[i].Y; j++)
                        {
                            int xFinal = orderedQuickHull[i].X;
                            pNewLabels[xFinal + j * width] = 1;

                            if (xFinal < labels[1].minX)
                            {
                                labels[1].minX = xFinal;
                            }
                            if (j < labels[1].minY)
                            {
                                labels[1].minY = j;
                            }
                            if (xFinal > labels[1].maxX)
                            {
                                labels[1].maxX = xFinal;
                            }
                            if (j > labels[1].maxY)
                            {
                                labels[1].maxY = j;
                            }
                        }
                    }

                    else
                    {
                        for (int j = orderedQuickHull[i - 1].Y; j > orderedQuickHull[i].Y; j--)
                        {
                            int xFinal = orderedQuickHull[i].X;
                            pNewLabels[xFinal + j * width] = 1;

                            if (xFinal < labels[1].minX)
                            {
                                labels[1].minX = xFinal;
                            }
                            if (j < labels[1].minY)
                            {
                                labels[1].minY = j;
                            }
                            if (xFinal > labels[1].maxX)
                            {
                                labels[1].maxX = xFinal;
                            }
                            if (j > labels[1].maxY)
                            {
                                labels[1].maxY = j;
                            }
                        }
                    }

                }
            }

            // Fills label 1 in pNewLabels using the outline drawn above and its bounds in
            // labels[1].
            MTPFill mtpFill = new MTPFill(imageProperties, Diagonals.Without);
            mtpFill.FillSpecificLabel(pNewLabels, labels, 1);

            // Every mask pixel in the center box is overwritten, so an earlier mask does not carry
            // over inside the box.
            for (int i = minXCenter; i < maxXCenter; i++)
            {
                for (int j = minYCenter; j < maxYCenter; j++)
                {
                    if (pNewLabels[i + j * width] == 1)
                        pUsableRegionMask[i + j * width] = 200;
                    else
                        pUsableRegionMask[i + j * width] = 0;
                }
            }
        }

        /// <summary>
        /// Simplifies the closed hull to at most 20 points, then counts interior vertices where the
        /// path turns sharply. It returns true when there are at least two.
        /// </summary>
        private bool DetectLargeStraightDefect(List<Point> orderedQuickHull)
        {
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            int connRadius = claddingProperties.RadiusConn;
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            // Works on a copy, so the caller's polygon keeps all its points.
            List<Point> finalQuickHull = new List<Point>();

            for (int i = 0; i < orderedQuickHull.Count; i++)
            {
                finalQuickHull.Add(orderedQuickHull[i]);
            }
            // The do-while removes at least one point even when the hull already has 20 or fewer.
            do
            {
                List<int> finalQuickHullDistance = new List<int>();

                for (int i = 1; i < finalQuickHull.Count; i++)
                {
                    // Squared length of the segment from point i-1 to point i, stored at index i-1
                    // and truncated to int.
                    finalQuickHullDistance.Add((int)(Math.Pow(finalQuickHull[i].X - finalQuickHull[i - 1].X, 2) + Math.Pow(finalQuickHull[i].Y - finalQuickHull[i - 1].Y, 2)));
                }
                // Only lengths below 32767 can be picked. If none is, index 0 is removed.
                int testSmallest = 32767, testIndex = 0;

                for (int i = 0; i < finalQuickHullDistance.Count; i++)
                {
                    if (finalQuickHullDistance[i] < testSmallest)
                    {
                        testSmallest = finalQuickHullDistance[i];
                        testIndex = i;
                    }
                }
                // Removes the first point of the shortest segment, so clusters of close hull
                // points collapse first.
                finalQuickHull.RemoveAt(testIndex);
            } while (finalQuickHull.Count > 20);
            // The first and last points of the simplified list are never tested as corners.
            List<int> sharpPoints = new List<int>();
            for (int i = 1; i < finalQuickHull.Count - 1; i++)
            {

                int Ax = finalQuickHull[i].X - finalQuickHull[i - 1].X;
                int Ay = finalQuickHull[i].Y - finalQuickHull[i - 1].Y;

                int Bx = finalQuickHull[i + 1].X - finalQuickHull[i].X;
                int By = finalQuickHull[i + 1].Y - finalQuickHull[i].Y;
                // A zero-length neighbour segment makes the ratio below NaN, and a NaN never
                // passes the > test.
                double AbsA = Math.Sqrt(Ax * Ax + Ay * Ay);
                double AbsB = Math.Sqrt(Bx * Bx + By * By);

                // The ratio is the sine of the turn between the two segments. Since Asin folds
                // angles, turns of t and 180°-t score the same, and a vertex counts when the
                // result exceeds 0.94245 rad, about 54°.
                if (Math.Abs(Math.Asin(((Ax * By) - (Bx * Ay)) / (AbsA * AbsB))) > 0.94245)
                {
                    sharpPoints.Add(i);
                }
            }

            if (sharpPoints.Count >= 2)
                return true;

            return false;
        }

        /// <summary>
        /// Gets the convex hull of the points and orders it by angle around the midpoint between
        /// the leftmost and rightmost hull points. It repeats the first point at the end to close
        /// the polygon.
        /// </summary>
        private List<Point> GetOrderedQuickHull(List<Point> contiguousZonePts)
        {
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;
            int minXCenter = imageProperties.MinXCenter;
            int minYCenter = imageProperties.MinYCenter;
            int maxXCenter = imageProperties.MaxXCenter;
            int maxYCenter = imageProperties.MaxYCenter;

            QuickHull quickHull = new QuickHull();
            List<Point> finalQuickHull = quickHull.GetQuickHull(contiguousZonePts);
            // With no points or only one, the hull falls back to a closed rectangle around the
            // center box.
            if (finalQuickHull.Count <= 1)
            {
                finalQuickHull.Clear();
                finalQuickHull.Add(new Point(minXCenter, minYCenter));
                finalQuickHull.Add(new Point(minXCenter, maxYCenter));
                finalQuickHull.Add(new Point(maxXCenter, maxYCenter));
                finalQuickHull.Add(new Point(maxXCenter, minYCenter));
                finalQuickHull.Add(new Point(minXCenter, minYCenter));
            }

            List<Point> orderedQuickHull = new List<Point>();

            // Strict comparisons keep the first hull point found for the smallest and the largest
            // x. maxm starting at 0 and minimum at 99999 assume x lies in that range.
            int indexRight = 0, indexLeft = 0;
            int minimum = 99999;
            int maxm = 0;

            for (int j = 0; j < finalQuickHull.Count; j++)
            {
                Point pt = finalQuickHull[j];
                if (pt.X > maxm)
                {
                    maxm = pt.X;
                    indexRight = j;
                }
                if (pt.X < minimum)
                {
                    minimum = pt.X;
                    indexLeft = j;
                }
            }

            // The pivot is the midpoint of the left and right extremes, using integer division.
            // Example: (10,50) and (90,60) give (50,55).
            int centerOfMassX = (finalQuickHull[indexLeft].X + finalQuickHull[indexRight].X) / 2;
            int centerOfMassY = (finalQuickHull[indexLeft].Y + finalQuickHull[indexRight].Y) / 2;

            List<AnglePair> angleList = new List<AnglePair>();

            for (int i = 0; i < finalQuickHull.Count; i++)
            {
                Point p = finalQuickHull[i];
                double x2 = p.X - centerOfMassX;
                double rad = Math.Sqrt(Math.Pow(p.X - centerOfMassX, 2) + Math.Pow(p.Y - centerOfMassY, 2));
                // Acos gives 0..180 degrees from the x offset over the distance; a point exactly
                // on the pivot gives 0/0, which is NaN.
                double angle = Math.Acos(x2 / rad) * 180 / 3.14159265359;
                // Points with y below the pivot are mirrored to 360 minus the angle, so the angles
                // cover the full 0..360 range.
                if ((p.Y - centerOfMassY) < 0)
                {
                    angle = 360 - angle;
                }
                angleList.Add(new AnglePair(angle, i));
            }
            // List.Sort uses AnglePair.CompareTo, so points come out in ascending angle order.
            angleList.Sort();

            for (int i = 0; i < finalQuickHull.Count; i++)
            {
                orderedQuickHull.Add(finalQuickHull[angleList[i].index]);
            }

            // Repeating the first point closes the polygon for the segment walks in
            // DetectLargeStraightDefect and DrawAndFillConvexHull.
            orderedQuickHull.Add(orderedQuickHull[0]);
            return orderedQuickHull;
        }

        /// <summary>
        /// Pairs a hull point's angle in degrees with its index in the hull list, so the indices
        /// can be sorted by angle.
        /// </summary>
        private class AnglePair : IEquatable<AnglePair>, IComparable<AnglePair>
        {
            public double angle;
            public int index;

            public AnglePair(double angle, int index)
            {
                this.angle = angle;
                this.index = index;
            }

            /// <summary>
            /// Equality looks only at the index, not at the angle.
            /// </summary>
            public bool Equals(AnglePair other)
            {
                if (other.index == index)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// The difference in angle times 1000 is truncated to int, so angles less than 0.001
            /// degrees apart compare as equal. Example: 10.0005 against 10.0 gives 0.
            /// </summary>
            public int CompareTo(AnglePair other)
            {
                if (index == other.index)
                    return 0;
                else
                    return (int)((angle - other.angle) * 1000);
            }

            /// <summary>
            /// Unlike CompareTo, the operators compare the raw angles and ignore the index.
            /// </summary>
            public static bool operator <(AnglePair first, AnglePair other)
            {
                if (first.angle < other.angle)
                    return true;
                else
                    return false;
            }

            public static bool operator >(AnglePair first, AnglePair other)
            {
                if (first.angle > other.angle)
                    return true;
                else
                    return false;
            }
        }

    }
}
