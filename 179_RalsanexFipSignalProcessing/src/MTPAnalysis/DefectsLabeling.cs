using System.Collections.Generic;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Class of MTP analysis to label defects
    /// </summary>
    class DefectsLabeling
    {
        private ImageProperties imageProperties;

        /// <summary>
        /// parents and ranks are indexed by label. Labels start at 11, and the arrays grow when a
        /// pass creates more provisional labels than they hold.
        /// </summary>
        const int MAX_LABEL = 10000;
        int[] parents;
        int[] ranks;

        // First label found is 11, so we increment this value by default
        int NextLabel = 11;

        public DefectsLabeling(ImageProperties imageProperties)
        {
            this.imageProperties = imageProperties;
            parents = new int[MAX_LABEL];
            ranks = new int[MAX_LABEL];
        }

        #region Defects analysis
        /// <summary>
        /// Function replacing the LabelObjects function
        /// </summary>
        public void FastConnectedComponentLabeling(int[] pSelectedPixels, out int[] pLabels, out List<labelinfo> finalLabelsCharacteristics)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            pLabels = new int[imageProperties.TotalPixels];

            // Create the Label structure to it's max
            labelinfo[] outputs = new labelinfo[MAX_LABEL];

            NextLabel = 11;

            for (int i = 0; i < MAX_LABEL; i++)
            {
                outputs[i] = new labelinfo();
                parents[i] = i;
                ranks[i] = 0;
                // The minimum starts high and the maximum at 0 so the first pixel sets both. A
                // label with no pixels keeps minX greater than maxX.
                outputs[i].minX = 552;
                outputs[i].maxX = 0;
                outputs[i].minY = 552;
                outputs[i].maxY = 0;
                outputs[i].pixelcount = 0;
                outputs[i].pixelcountExcludedZone = 0;
                outputs[i].centroidX = 0;
                outputs[i].centroidY = 0;
                outputs[i].darkestPixel = 255;
                outputs[i].darkestAbsolutePixel = 255;
                outputs[i].whitestPixel = 0;
                outputs[i].averageDarkAbsolutePixel = 0;
                outputs[i].weight = 0;
                outputs[i].lowestLoG = 0;
                outputs[i].highestLoG = 0;
                outputs[i].minimumDistancesquaredFromCenter = 99999999;
                outputs[i].maximumDistancesquaredFromCenter = 0;
                outputs[i].isDefect = false;
                outputs[i].isScratch = false;
                outputs[i].zoneAdded = -1;
                outputs[i].criterionAdded = -1;
            }

            int iImage;
            int jImage;
            int minWindowX = imageProperties.MinXCenter;
            int maxWindowX = imageProperties.MaxXCenter;
            int minWindowY = imageProperties.MinYCenter;
            int maxWindowY = imageProperties.MaxYCenter;

            // Initialise the frame where no defects are counted
            for (iImage = minWindowX - 1; iImage < maxWindowX + 1; iImage++)
            {
                for (jImage = minWindowY - 1; jImage < maxWindowY + 1; jImage++)
                {
                    pLabels[iImage + jImage * imageWidth] = 0;
                }
            }

            // Fill the line before and after the cladding window with labeled defects
            for (iImage = minWindowX; iImage < maxWindowX; iImage++)
            {
                pLabels[iImage + (minWindowY - 2) * imageWidth] = 1;
                pLabels[iImage + (maxWindowY + 1) * imageWidth] = 1;
            }

            // Fill the column before and after the cladding window with labeled defects
            for (jImage = minWindowY; jImage < maxWindowY; jImage++)
            {
                pLabels[minWindowX - 2 + jImage * imageWidth] = 1;
                pLabels[maxWindowX + 1 + jImage * imageWidth] = 1;
            }


            // Apply FastConnectedComponent labeling
            // left to right, top to bottom
            parents[1] = 1;
            ranks[1] = 10000000;

            for (jImage = minWindowY - 2; jImage < maxWindowY + 2; jImage++)
            {
                for (iImage = minWindowX - 2; iImage < maxWindowX + 2; iImage++)
                {
                    //If value of the matrix is below 120,
                    //no matter what the bitone matrix says

                    if (pSelectedPixels[iImage + jImage * imageWidth] < 120)
                    {
                        pLabels[iImage + jImage * imageWidth] = 1;
                    }
                    else if (pLabels[iImage + jImage * imageWidth] != 1)
                    {
                        int minval = int.MaxValue;

                        // Only two pixel deep neighbourhood was used originally
                        // after alteration max local distance set to 2 pixels
                        int left = pLabels[iImage - 1 + jImage * imageWidth];
                        if (left > 1 && left < minval)
                            minval = left;

                        int topleft = pLabels[iImage - 1 + (jImage - 1) * imageWidth];
                        if (topleft > 1 && topleft < minval)
                            minval = topleft;

                        int above = pLabels[iImage + (jImage - 1) * imageWidth];

                        if (above > 1 && above < minval)
                            minval = above;

                        int topright = pLabels[iImage + 1 + (jImage - 1) * imageWidth];

                        if (topright > 1 && topright < minval)
                            minval = topright;

                        // With no labelled neighbour among left, top-left, above and top-right, a
                        // new label is started from 11.
                        if (minval == int.MaxValue)
                        {
                            if (NextLabel >= parents.Length)
                            {
                                System.Array.Resize(ref parents, parents.Length * 2);
                                System.Array.Resize(ref ranks, ranks.Length * 2);
                            }
                            parents[NextLabel] = NextLabel;
                            ranks[NextLabel] = 0;
                            pLabels[iImage + jImage * imageWidth] = NextLabel;
                            NextLabel++;
                        }
                        else
                        {
                            pLabels[iImage + jImage * imageWidth] = minval;
                            // Every labelled neighbour is merged with minval, so labels that meet
                            // later in the scan are joined.
                            if (left > 1)
                                Union_label(minval, left);
                            if (topleft > 1)
                                Union_label(minval, topleft);
                            if (above > 1)
                                Union_label(minval, above);
                            if (topright > 1)
                                Union_label(minval, topright);
                        }
                    }
                }
            }

            if (outputs.Length < NextLabel)
            {
                int oldLength = outputs.Length;
                System.Array.Resize(ref outputs, parents.Length);
                for (int i = oldLength; i < outputs.Length; i++)
                {
                    outputs[i] = new labelinfo();
                    outputs[i].minX = 552;
                    outputs[i].maxX = 0;
                    outputs[i].minY = 552;
                    outputs[i].maxY = 0;
                    outputs[i].pixelcount = 0;
                    outputs[i].pixelcountExcludedZone = 0;
                    outputs[i].centroidX = 0;
                    outputs[i].centroidY = 0;
                    outputs[i].darkestPixel = 255;
                    outputs[i].darkestAbsolutePixel = 255;
                    outputs[i].whitestPixel = 0;
                    outputs[i].averageDarkAbsolutePixel = 0;
                    outputs[i].weight = 0;
                    outputs[i].lowestLoG = 0;
                    outputs[i].highestLoG = 0;
                    outputs[i].minimumDistancesquaredFromCenter = 99999999;
                    outputs[i].maximumDistancesquaredFromCenter = 0;
                    outputs[i].isDefect = false;
                    outputs[i].isScratch = false;
                    outputs[i].zoneAdded = -1;
                    outputs[i].criterionAdded = -1;
                }
            }

            // Scan for all pixels and relabel with its parent
            for (jImage = minWindowY; jImage < maxWindowY; jImage++)
            {
                for (iImage = minWindowX; iImage < maxWindowX; iImage++)
                {
                    pLabels[iImage + jImage * imageWidth] = find_parent_label(pLabels[iImage + jImage * imageWidth]);
                    int temp = pLabels[iImage + jImage * imageWidth];

                    // Pixels resolved to 1 are counted under outputs[1]. They are never copied
                    // into the final list, which starts at 11.
                    outputs[temp].pixelcount++;

                    if (iImage < outputs[temp].minX)
                        outputs[temp].minX = iImage;
                    if (iImage > outputs[temp].maxX)
                        outputs[temp].maxX = iImage;
                    if (jImage < outputs[temp].minY)
                        outputs[temp].minY = jImage;
                    if (jImage > outputs[temp].maxY)
                        outputs[temp].maxY = jImage;
                }
            }


            // Added to handle large defects containing holes, the
            // fastconnectedcomponentlabeling method has been replaced in such a way
            // that defects containing holes are identified without scanning every
            // pixels in each blob 
            //
            // Fastconnectedcompinentlabeling mode version 1: borders on
            // Bug: sometimes find large blobs that don't exist. Why?
            MTPFill oFastLabelObjects = new MTPFill(this.imageProperties, Diagonals.Without);
            // NextLabel is passed as the exclusive upper bound. The boxes computed above tell the
            // fill which region to use for each root label.
            oFastLabelObjects.FillAllLabels(pLabels, outputs, NextLabel);

            // Reinitialisation before use in next fn
            for (int i = 0; i < outputs.Length; i++)
            {
                // The pixel counts are cleared after the fill and are not recomputed in this
                // method.
                outputs[i].pixelcount = 0;
            }

            // Final list containing all labelled defects
            finalLabelsCharacteristics = new List<labelinfo>();

            // List index i - 11 holds label i; for example, label 14 ends up at index 3.
            for (int i = 11; i < NextLabel; ++i)
            {
                finalLabelsCharacteristics.Add(outputs[i]);
            }

            // End of the newly added heuristics
            for (jImage = minWindowY; jImage < maxWindowY; jImage++)
            {
                for (iImage = minWindowX; iImage < maxWindowX; iImage++)
                {
                    // The shift matches the list indices. Pixels that were 1 become -10 and
                    // unlabelled ones become -11. Labels that were merged away still occupy list
                    // entries.
                    pLabels[iImage + jImage * imageWidth] -= 11;
                }
            }
        }

        /// <summary>
        /// Finds the parent of a label
        /// </summary>
        int find_parent_label(int label)
        {
            // Recursive find with path compression, applied to the shared parents array.
            if (parents[label] == label)
                return label;
            else
            {
                parents[label] = find_parent_label(parents[label]);
                return parents[label];
            }
        }

        /// <summary>
        /// Unions two labels of a picture
        /// </summary>
        void Union_label(int label1, int label2)
        {
            int parent1 = find_parent_label(label1);
            int parent2 = find_parent_label(label2);

            if (parent1 == parent2)
                        return;

            if (ranks[parent1] < ranks[parent2])
            {
                parents[parent1] = parent2;
                return;
            }
            if (ranks[parent1] > ranks[parent2])
            {
                parents[parent2] = parent1;
                return;
            }

            // Equal ranks
            parents[parent2] = parent1;
            ranks[parent1]++;
        }
        #endregion
    }
}
