/*
 * Groups foreground pixels of a centre box into connected regions with two-pass union-find
 * labelling. The first pass scans rows and gives pixels below 120 background label 1. Every other
 * pixel gets the smallest region label (11 and up) among its four already-visited neighbours, and
 * those labels are joined through Union_label. The second pass resolves labels to roots with
 * find_parent_label and gathers bounding boxes. It then hands everything to MTPFill and returns
 * one labelinfo per opened label, with box labels shifted down by 11.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using Ralsanex.Fip.SignalProcessing.MTPAnalysis;

namespace Ralsanex.Fip.SignalProcessing.SFPAnalysis
{
    unsafe internal class DefectsLabeling
    {
        private ImageProperties imageProperties;

        //Labelling connected components
        private int[] parents;
        /// <summary>
        /// parents and ranks form the union-find forest and persist across calls. The first
        /// MAX_LABEL entries are reset at each call, and both arrays double together when labels
        /// run out.
        /// </summary>
        private int[] ranks;
        /// <summary>
        /// Labels from 11 up are regions; the arrays start with MAX_LABEL entries and grow when
        /// more regions are opened.
        /// </summary>
        private const int MAX_LABEL = 10000;

        private int NextLabel = 11;

        public DefectsLabeling(ImageProperties imageProperties)
        {
            this.imageProperties = imageProperties;

            parents = new int[MAX_LABEL];
            ranks = new int[MAX_LABEL];
        }

        /// <summary>
        /// The centre box must sit at least two pixels inside the image, because the frame is
        /// written at min - 2 and max + 2.
        /// </summary>
        public void FastConnectedComponentLabeling(int[] pSelectedPixels, out int[] pLabels, out List<labelinfo> finalLabelsCharacteristics)
        {
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            pLabels = new int[width * height];

            labelinfo[] ListslabelinfoTmp = new labelinfo[MAX_LABEL];

            NextLabel = 11;

            for (int i = 0; i < MAX_LABEL; i++)
            {
                ListslabelinfoTmp[i] = new labelinfo();

                parents[i] = i;
                ranks[i] = 0;
                // Minimum bounds start at 552 and maximum bounds at 0, so the first pixel counted
                // for a label sets all four.
                ListslabelinfoTmp[i].minX = 552;
                ListslabelinfoTmp[i].maxX = 0;
                ListslabelinfoTmp[i].minY = 552;
                ListslabelinfoTmp[i].maxY = 0;
                ListslabelinfoTmp[i].pixelcount = 0;
                ListslabelinfoTmp[i].pixelcountExcludedZone = 0;
                ListslabelinfoTmp[i].centroidX = 0;
                ListslabelinfoTmp[i].centroidY = 0;
                ListslabelinfoTmp[i].darkestPixel = 255;
                ListslabelinfoTmp[i].darkestAbsolutePixel = 255;
                ListslabelinfoTmp[i].whitestPixel = 0;
                ListslabelinfoTmp[i].averageDarkAbsolutePixel = 0;
                ListslabelinfoTmp[i].weight = 0;
                ListslabelinfoTmp[i].lowestLoG = 0;
                ListslabelinfoTmp[i].highestLoG = 0;
                ListslabelinfoTmp[i].minimumDistancesquaredFromCenter = 99999999;
                ListslabelinfoTmp[i].maximumDistancesquaredFromCenter = 0;
                ListslabelinfoTmp[i].isDefect = false;
                ListslabelinfoTmp[i].isScratch = false;
                ListslabelinfoTmp[i].zoneAdded = -1;
                ListslabelinfoTmp[i].criterionAdded = -1;

            }
            int x, y;

            int min_x_center = imageProperties.MinXCenter;
            int max_x_center = imageProperties.MaxXCenter;
            int min_y_center = imageProperties.MinYCenter;
            int max_y_center = imageProperties.MaxYCenter;
           
            // Only labels above 1 count as neighbours, so these zeros and the label-1 frame drawn
            // next never join a region.
            for (x = (min_x_center - 1); x < max_x_center + 1; x++)
                for (y = (min_y_center - 1); y < max_y_center + 1; y++)
                    pLabels[x + y * width] = 0;

            for (x = min_x_center; x < max_x_center; x++)
            {
                pLabels[x + (min_y_center - 2) * width] = 1;
                pLabels[x + (max_y_center + 2) * width] = 1;
            }
            for (y = min_y_center; y < max_y_center; y++)
            {
                pLabels[(min_x_center - 2) + y * width] = 1;
                pLabels[(max_x_center + 2) + y * width] = 1;
            }

            // Label 1 is its own root, with a rank no region reaches, so background pixels resolve
            // to 1 in the second pass.
            parents[1] = 1;
            ranks[1] = 10000000;

            for (y = (min_y_center - 1); y < (max_y_center + 1); y++)
                for (x = (min_x_center - 1); x < (max_x_center + 1); x++)
                {
                    if (pSelectedPixels[x + y * width] < 120)
                    {
                        pLabels[x + y * width] = 1;
                        continue;
                    }
                    if (pLabels[x + y * width] == 1)
                        continue;

                    // The left, up-left, up and up-right cells are the part of the 8-connected
                    // neighbourhood already visited in this row-major scan. Example: left
                    // neighbour 12 and up-right 15 give the pixel label 12, and Union_label(12,
                    // 15) joins the two.
                    int min_label = 999999999;

                    int neigh1, neigh2, neigh3, neigh0;
                    neigh0 = pLabels[(x - 1) + y * width];
                    neigh1 = pLabels[(x - 1) + (y - 1) * width];
                    neigh2 = pLabels[x + (y - 1) * width];
                    neigh3 = pLabels[(x + 1) + (y - 1) * width];
                    
                    if (neigh0 > 1 && neigh0 < min_label) min_label = neigh0;
                    if (neigh1 > 1 && neigh1 < min_label) min_label = neigh1;
                    if (neigh2 > 1 && neigh2 < min_label) min_label = neigh2;
                    if (neigh3 > 1 && neigh3 < min_label) min_label = neigh3;
                    
                    if (min_label == 999999999)
                    {
                        // Doubling both arrays together (for example, 10000 to 20000) keeps them
                        // indexed alike.
                        if (NextLabel >= parents.Length)
                        {
                            System.Array.Resize(ref parents, parents.Length * 2);
                            System.Array.Resize(ref ranks, ranks.Length * 2);
                        }
                        parents[NextLabel] = NextLabel;
                        ranks[NextLabel] = 0;
                        pLabels[x + y * width] = NextLabel;
                        NextLabel++;
                    }
                    else
                    {
                        pLabels[x + y * width] = min_label;

                        if (neigh0 > 1)
                            Union_label(min_label, neigh0);
                        if (neigh1 > 1)
                            Union_label(min_label, neigh1);
                        if (neigh2 > 1)
                            Union_label(min_label, neigh2);
                        if (neigh3 > 1)
                            Union_label(min_label, neigh3);
                    }
                }

            // The info array grows to parents.Length, which already exceeds NextLabel, and new
            // entries get the same starting values.
            if (ListslabelinfoTmp.Length < NextLabel)
            {
                int oldLength = ListslabelinfoTmp.Length;
                System.Array.Resize(ref ListslabelinfoTmp, parents.Length);
                for (int k = oldLength; k < ListslabelinfoTmp.Length; k++)
                {
                    ListslabelinfoTmp[k] = new labelinfo();
                    ListslabelinfoTmp[k].minX = 552;
                    ListslabelinfoTmp[k].maxX = 0;
                    ListslabelinfoTmp[k].minY = 552;
                    ListslabelinfoTmp[k].maxY = 0;
                    ListslabelinfoTmp[k].pixelcount = 0;
                    ListslabelinfoTmp[k].pixelcountExcludedZone = 0;
                    ListslabelinfoTmp[k].centroidX = 0;
                    ListslabelinfoTmp[k].centroidY = 0;
                    ListslabelinfoTmp[k].darkestPixel = 255;
                    ListslabelinfoTmp[k].darkestAbsolutePixel = 255;
                    ListslabelinfoTmp[k].whitestPixel = 0;
                    ListslabelinfoTmp[k].averageDarkAbsolutePixel = 0;
                    ListslabelinfoTmp[k].weight = 0;
                    ListslabelinfoTmp[k].lowestLoG = 0;
                    ListslabelinfoTmp[k].highestLoG = 0;
                    ListslabelinfoTmp[k].minimumDistancesquaredFromCenter = 99999999;
                    ListslabelinfoTmp[k].maximumDistancesquaredFromCenter = 0;
                    ListslabelinfoTmp[k].isDefect = false;
                    ListslabelinfoTmp[k].isScratch = false;
                    ListslabelinfoTmp[k].zoneAdded = -1;
                    ListslabelinfoTmp[k].criterionAdded = -1;
                }
            }

            // Each box pixel is replaced by its root, so only root entries gain counts and bounds;
            // background pixels count towards entry 1.
            for (x = min_x_center; x < max_x_center; x++)
                for (y = min_y_center; y < max_y_center; y++)
                {
                    pLabels[x + y * width] = find_parent_label(pLabels[x + y * width]);
                    int l = pLabels[x + y * width];
                    ListslabelinfoTmp[l].pixelcount++;

                    if (x < ListslabelinfoTmp[l].minX)
                        ListslabelinfoTmp[l].minX = x;
                    if (x > ListslabelinfoTmp[l].maxX)
                        ListslabelinfoTmp[l].maxX = x;
                    if (y < ListslabelinfoTmp[l].minY)
                        ListslabelinfoTmp[l].minY = y;
                    if (y > ListslabelinfoTmp[l].maxY)
                        ListslabelinfoTmp[l].maxY = y;
                }

            MTPFill S1 = new MTPFill(imageProperties, Diagonals.Without);
            S1.FillAllLabels(pLabels, ListslabelinfoTmp, NextLabel);

            // Every returned entry therefore leaves with pixelcount 0.
            for (int i = 0; i < ListslabelinfoTmp.Length; i++)
            {
                ListslabelinfoTmp[i].pixelcount = 0;
            }

            // The list holds an entry for every label opened, including labels merged into another
            // root. List index k describes label k + 11.
            finalLabelsCharacteristics = new List<labelinfo>();
            for (int i = 11; i < NextLabel; i++)
            {
                finalLabelsCharacteristics.Add(ListslabelinfoTmp[i]);
            }

            // Root 11 becomes 0 and background 1 becomes -10. Cells outside the box, including the
            // ring scanned in the first pass, keep unshifted values.
            for (x = min_x_center; x < max_x_center; x++)
                for (y = min_y_center; y < max_y_center; y++)
                    pLabels[x + y * width] = pLabels[x + y * width] - 11;
        }

        /// <summary>
        /// Recursive lookup with path compression: afterwards every label on the path points
        /// straight at its root.
        /// </summary>
        private int find_parent_label(int label)
        {
            if (parents[label] != label)
                parents[label] = find_parent_label(parents[label]);
            else
                return label;

            return parents[label];
        }

        /// <summary>
        /// Union by rank: on equal ranks label2's root joins label1's, which gains a rank. For
        /// example, fresh labels 12 and 15 leave 15 under 12, with rank 1.
        /// </summary>
        private void Union_label(int label1, int label2)
        {
            int x_root = find_parent_label(label1);
            int y_root = find_parent_label(label2);

            if (x_root == y_root)
                return;

            //merge trees
            if (ranks[x_root] < ranks[y_root])
                parents[x_root] = y_root;
            else if (ranks[x_root] > ranks[y_root])
                parents[y_root] = x_root;
            else
            {
                parents[y_root] = x_root;
                ranks[x_root] = ranks[x_root] + 1;
            }
        }

    }
}
