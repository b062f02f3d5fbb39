/*
 * Labels 8-connected groups of selected pixels inside the analysis window of an ImageProperties
 * and returns one labelinfo per label it opened. FastConnectedComponentLabeling scans rows top to
 * bottom and left to right. Each selected pixel takes the smallest label among its left,
 * upper-left, upper and upper-right neighbours, or a fresh label from 11 upward, and Union_label
 * records which labels touch. A second pass replaces every label by its root through
 * find_parent_label and gathers counts and bounding boxes. The parents and ranks tables live on
 * the instance across calls, and a final shift by 11 makes each pixel value the index of its list
 * entry.
 */
using System.Collections.Generic;
using Ralsanex.Fip.SignalProcessing.MTPAnalysis;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Connected-component labelling over the analysis window, using union-find with path
    /// compression and union by rank over tables of at least MAX_LABEL entries.
    /// </summary>
    class DefectsLabeling
    {
        #region attributes

        ImageProperties imageProperties;

        /// <summary>
        /// Initial size of the tables; they grow when a call opens more provisional labels.
        /// </summary>
        const int MAX_LABEL = 50000;
        /// <summary>
        /// parents[k] is the union-find parent of label k, and a label is a root when it is its own
        /// parent; the table doubles inside the labelling call when needed and never shrinks.
        /// </summary>
        int[] parents;
        /// <summary>
        /// Used by Union_label to hang the lower-ranked tree under the higher-ranked one; only the
        /// values held at roots matter.
        /// </summary>
        int[] ranks;

        /// <summary>
        /// Component labels start here, so values below 11 are never issued: 0 is the cleared value
        /// and 1 marks unselected pixels.
        /// </summary>
        int NextLabel = 11;
        #endregion
        
        #region constructor

        public DefectsLabeling(ImageProperties imageProperties)
        {
            this.imageProperties = imageProperties;
            parents = new int[MAX_LABEL];
            ranks = new int[MAX_LABEL];
        }

        #endregion

        #region methods

        public void FastConnectedComponentLabeling(int[] pSelectedPixels, out int[] pLabels, out List<labelinfo> finalLabelsCharacteristics)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;
            // Only the window and a few pixels around it are written; the rest of the array keeps
            // its default 0.
            pLabels = new int[imageWidth * imageHeight];

            labelinfo[] labelsCharacteristics = new labelinfo[MAX_LABEL];

            // Restarting at 11 reuses labels from an earlier call, which is why parents and ranks
            // are re-seeded whenever a label is issued.
            NextLabel = 11;

            int i;
            // Bounds start inverted (min 552, max 0) so the first pixel of a label sets both, and
            // the distance minimum starts at 99999999 for the same reason.
            for (i = 0; i < MAX_LABEL; i++)
            {
                labelsCharacteristics[i] = new labelinfo();
                parents[i] = i;
                ranks[i] = 0;

                labelsCharacteristics[i].minX = 552;
                labelsCharacteristics[i].maxX = 0;
                labelsCharacteristics[i].minY = 552;
                labelsCharacteristics[i].maxY = 0;

                labelsCharacteristics[i].pixelcount = 0;
                labelsCharacteristics[i].pixelcountExcludedZone = 0;

                labelsCharacteristics[i].centroidX = 0;
                labelsCharacteristics[i].centroidY = 0;

                labelsCharacteristics[i].darkestPixel = 255;
                labelsCharacteristics[i].darkestAbsolutePixel = 255;
                labelsCharacteristics[i].whitestPixel = 0;
                labelsCharacteristics[i].averageDarkAbsolutePixel = 0;
                labelsCharacteristics[i].weight = 0;

                labelsCharacteristics[i].lowestLoG = 0;
                labelsCharacteristics[i].highestLoG = 0;

                labelsCharacteristics[i].minimumDistancesquaredFromCenter = 99999999;
                labelsCharacteristics[i].maximumDistancesquaredFromCenter = 0;
                labelsCharacteristics[i].isDefect = false;
                labelsCharacteristics[i].isScratch = false;
                labelsCharacteristics[i].zoneAdded = -1;
                labelsCharacteristics[i].criterionAdded = -1;
            }

            int x, y;
            int minX = imageProperties.MinXCenter;
            int maxX = imageProperties.MaxXCenter;
            int minY = imageProperties.MinYCenter;
            int maxY = imageProperties.MaxYCenter;

            // Zeroes the window plus one pixel on each side before the frame and the scan write
            // into it.
            for (x = minX - 1; x < maxX + 1; x++)
            {
                for (y = minY - 1; y < maxY + 1; y++)
                {
                    pLabels[x + y * imageWidth] = 0;
                }
            }
            // Writes label 1 on a frame two pixels outside the window (rows minY-2 and maxY+1,
            // columns minX-2 and maxX+1); the scan skips pixels already at 1, so a selected pixel
            // on this frame stays background and no component grows across it.
            for (x = minX; x < maxX; x++)
            {
                pLabels[x + (minY - 2) * imageWidth] = 1;
                pLabels[x + (maxY + 1) * imageWidth] = 1;
            }
            for (y = minY; y < maxY; y++)
            {
                pLabels[minX - 2 + y * imageWidth] = 1;
                pLabels[maxX + 1 + y * imageWidth] = 1;
            }

            // Label 1 is its own root, so find_parent_label leaves background pixels at 1.
            parents[1] = 1;
            ranks[1] = 10000000;

            // Neighbour reads reach columns minX-3 to maxX+2 and rows minY-3 to maxY+1, so the
            // window must lie at least three pixels inside the image.
            for (y = minY - 2; y < maxY + 2; y++)
            {
                for (x = minX - 2; x < maxX + 2; x++)
                {
                    if (pSelectedPixels[x + y * imageWidth] < 120)
                    {
                        pLabels[x + y * imageWidth] = 1;    // Non select: label = 1
                    }
                    else if (pLabels[x + y * imageWidth] != 1)  // Pixels already labelled are skipped
                    {
                        // Takes the minimum over the four neighbours already visited in raster
                        // order, ignoring 0 and 1; for example L=14, U=12, UL=1 gives 12.
                        int min = 999999999;
                        int labelL = pLabels[x - 1 + y * imageWidth];
                        int labelUL = pLabels[x - 1 + (y - 1) * imageWidth];
                        int labelU = pLabels[x + (y - 1) * imageWidth];
                        int labelUR = pLabels[x + 1 + (y - 1) * imageWidth];

                        if (labelL > 1 && labelL < min)
                            min = labelL;
                        if (labelUL > 1 && labelUL < min)
                            min = labelUL;
                        if (labelU > 1 && labelU < min)
                            min = labelU;
                        if (labelUR > 1 && labelUR < min)
                            min = labelUR;

                        // No labelled neighbour opens a new label, and both tables double first
                        // when NextLabel reaches their length, for example from 50000 to 100000
                        // entries.
                        if (min == 999999999)
                        {
                            if (NextLabel >= parents.Length)
                            {
                                System.Array.Resize(ref parents, parents.Length * 2);
                                System.Array.Resize(ref ranks, ranks.Length * 2);
                            }
                            parents[NextLabel] = NextLabel;
                            ranks[NextLabel] = 0;

                            pLabels[x + y * imageWidth] = NextLabel;
                            NextLabel++;
                        }
                        else
                        {
                            // Every labelled neighbour is merged with the chosen label, so the
                            // pixel with L=14 and U=12 takes 12 and records 12 and 14 as one
                            // component.
                            pLabels[x + y * imageWidth] = min;

                            if (labelL > 1)
                            {
                                Union_label(min, labelL);
                            }

                            if (labelUL > 1)
                            {
                                Union_label(min, labelUL);
                            }

                            if (labelU > 1)
                            {
                                Union_label(min, labelU);
                            }

                            if (labelUR > 1)
                            {
                                Union_label(min, labelUR);
                            }
                        }
                    }
                }
            }

            // Grows the table to the length of parents only when more than MAX_LABEL labels were
            // opened, giving new entries the same starting values as the first loop.
            if (labelsCharacteristics.Length < NextLabel)
            {
                int oldLength = labelsCharacteristics.Length;
                System.Array.Resize(ref labelsCharacteristics, parents.Length);
                for (int k = oldLength; k < labelsCharacteristics.Length; k++)
                {
                    labelsCharacteristics[k] = new labelinfo();
                    labelsCharacteristics[k].minX = 552;
                    labelsCharacteristics[k].maxX = 0;
                    labelsCharacteristics[k].minY = 552;
                    labelsCharacteristics[k].maxY = 0;
                    labelsCharacteristics[k].pixelcount = 0;
                    labelsCharacteristics[k].pixelcountExcludedZone = 0;
                    labelsCharacteristics[k].centroidX = 0;
                    labelsCharacteristics[k].centroidY = 0;
                    labelsCharacteristics[k].darkestPixel = 255;
                    labelsCharacteristics[k].darkestAbsolutePixel = 255;
                    labelsCharacteristics[k].whitestPixel = 0;
                    labelsCharacteristics[k].averageDarkAbsolutePixel = 0;
                    labelsCharacteristics[k].weight = 0;
                    labelsCharacteristics[k].lowestLoG = 0;
                    labelsCharacteristics[k].highestLoG = 0;
                    labelsCharacteristics[k].minimumDistancesquaredFromCenter = 99999999;
                    labelsCharacteristics[k].maximumDistancesquaredFromCenter = 0;
                    labelsCharacteristics[k].isDefect = false;
                    labelsCharacteristics[k].isScratch = false;
                    labelsCharacteristics[k].zoneAdded = -1;
                    labelsCharacteristics[k].criterionAdded = -1;
                }
            }

            // Replaces each window pixel by its root and counts pixels and bounds per root,
            // scanning column by column; non-root labels keep zero counts and unselected pixels
            // are counted in entry 1.
            for (x = minX; x < maxX; x++)
            {
                for (y = minY; y < maxY; y++)
                {
                    pLabels[x + y * imageWidth] = find_parent_label(pLabels[x + y * imageWidth]);
                    int currentLabel = pLabels[x + y * imageWidth];
                    labelsCharacteristics[currentLabel].pixelcount++;

                    if (x < labelsCharacteristics[currentLabel].minX)
                    {
                        labelsCharacteristics[currentLabel].minX = x;
                    }
                    if (x > labelsCharacteristics[currentLabel].maxX)
                    {
                        labelsCharacteristics[currentLabel].maxX = x;
                    }
                    if (y < labelsCharacteristics[currentLabel].minY)
                    {
                        labelsCharacteristics[currentLabel].minY = y;
                    }
                    if (y > labelsCharacteristics[currentLabel].maxY)
                    {
                        labelsCharacteristics[currentLabel].maxY = y;
                    }
                }
            }

            // Receives root labels only, since the pass above replaced each pixel's label by its
            // root.
            MTPFill fill = new MTPFill(imageProperties, Diagonals.Without);

            fill.FillAllLabels(pLabels, labelsCharacteristics, NextLabel);

            // Reset numbering to zero
            for (int j = 0; j < labelsCharacteristics.Length; j++)
            {
                // Counts start again at zero for every entry, while bounds and the other fields
                // keep their values.
                labelsCharacteristics[j].pixelcount = 0;
            }

            finalLabelsCharacteristics = new List<labelinfo>();
            // The list holds labels 11 to NextLabel-1 in order, so label L sits at index L-11, and
            // non-root labels appear as entries with no pixels.
            for (int j = 11; j < NextLabel; j++)
            {
                finalLabelsCharacteristics.Add(labelsCharacteristics[j]);
            }

            // After the shift each component pixel equals its list index; background 1 becomes -10
            // and a cleared 0 becomes -11, so both are negative.
            for (x = minX; x < maxX; x++)
            {
                for (y = minY; y < maxY; y++)
                {
                    pLabels[x + y * imageWidth] -= 11;
                }
            }
        }

        /// <summary>
        /// Returns the root of label and points every label on the way straight at it, so a
        /// repeated lookup of the same chain takes one step; the recursion is as deep as the chain.
        /// </summary>
        private int find_parent_label(int label)
        {
            if (parents[label] == label)
            {
                return label;
            }

            parents[label] = find_parent_label(parents[label]);
            return parents[label];
        }

        /// <summary>
        /// Merges the trees of two labels by attaching the lower-ranked root under the
        /// higher-ranked one; on equal ranks root1 wins and its rank rises by one, so two fresh
        /// labels 12 and 14 of rank 0 become root 12 with rank 1.
        /// </summary>
        private void Union_label(int label1, int label2)
        {
            int root1 = find_parent_label(label1);
            int root2 = find_parent_label(label2);

            if (root1 == root2)
            {
                return;
            }

            if (ranks[root1] < ranks[root2])
            {
                parents[root1] = root2;
                return;
            }
            if (ranks[root1] > ranks[root2])
            {
                parents[root2] = root1;
                return;
            }

            parents[root2] = root1;
            ranks[root1]++;
        }

        #endregion
    }
}
