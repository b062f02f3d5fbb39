using System.Collections.Generic;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Class of MTP analysis to fill holes.
    /// </summary>
    class MTPFill
    {
        // Definitions
        private ImageProperties imageProperties;
        /// <summary>
        /// Only the background flood uses this setting; the region pixels themselves are taken as
        /// given.
        /// </summary>
        private Diagonals diagonals;     // With = diagonal pixel contiguity allowed, Without = diagonal pixel contiguity not allowed

        public MTPFill(ImageProperties imageProperties)
        {
            this.imageProperties = imageProperties;
            diagonals = Diagonals.With;
        }

        public MTPFill(ImageProperties imageProperties, Diagonals diagonals)
        {
            this.imageProperties = imageProperties;
            this.diagonals = diagonals;
        }

        /// <summary>
        /// For each label from 11 up to maxLabel - 1, the background pixels enclosed by that label
        /// are given the label in pLabels. labelsProperties must be indexed by label value and must
        /// hold that label's bounding box.
        /// </summary>
        public void FillAllLabels(int[] pLabels, labelinfo[] labelsProperties, int maxLabel)
        {
            // This function takes an image containing LABELS
            // (that is, pixels that are > 0, each having a unique integer to denote which
            // label set that are part of).  Note: The actual integers themselves don't matter,
            // equals is all that matters).  Then this function fills in the holes so
            // that there are no regions labelled "1" that are fully surrounded by
            // regions labelled "2".  This function will not work on images that
            // contain just one level of GRAYSCALE, or on regions that are only
            // partially bounded.  3-pixel wide channels get filled in as well, despite
            // the 8 pixel neighborhood size being used - I almost consider this a bug,
            // but it's nice so I've kept it.
            // This program should work, although it is much slower than the component
            // connected algorithm for all but large images.

            // What it really does is:
            //
            //            000000                    000000
            //            020020                    000000
            //   becomes  002200  (combined with) 000000
            //            020020                    002200
            //            000000                    020020
            //            000000                    000000
            //
            //   (provided that the original label region is top and left)

            int imageWidth = imageProperties.ImageWidth;
            // Temporary tables used : minimum 2D array containing labels + borders
            int[] parents = new int[10000];
            int[] ranks = new int[10000];

            // first label found is 11 so we increment by default
            int j = 0;
            // Labels below 11 are reserved values and are never filled.
            j = 11;
            while (j < maxLabel)
            {
                // The box is widened by 2 before and 3 after, so that a background ring surrounds
                // the region and the border ring can be written without overwriting region pixels.
                int x1 = labelsProperties[j].minX - 2;
                int x2 = labelsProperties[j].maxX + 3;
                int y1 = labelsProperties[j].minY - 2;
                int y2 = labelsProperties[j].maxY + 3;
                int newWidth = x2 - x1;
                int newHeight = y2 - y1;

                int x = 0;
                int y = 0;
                // Custom label counter
                int nextLabel = 11;

                // No need to process small labels that have no chance to have holes
                if ((x2 - x1 >= 3) && (y2 - y1 >= 3))
                {
                    // Large blobs containing few pixels are not processed
                    if ((x2 - x1 <= 200) || (y2 - y1 <= 200) || !(labelsProperties[j].pixelcount < 6283.000000000001))
                    {
                        // Allocation of the local image data
                        int[] pTempData = new int[newWidth * newHeight];

                        // Initialisation
                        for (int i = 0; i < 10000; i++)
                        {
                            parents[i] = i;
                        }
                        parents[5] = 5;
                        // The huge rank keeps 5 as the root of every set it joins, so any
                        // background touching the border resolves to 5.
                        ranks[5] = 10000000;
                        parents[2] = 2;
                        ranks[2] = 5000000;

                        // Copy of the image data
                        for (x = x1; x < x2; x++)
                        {
                            for (y = y1; y < y2; y++)
                            {
                                // This reads pLabels from x1 to x2 - 1, which is minX - 2 to maxX
                                // + 2. The region must sit at least 2 pixels from the image's left
                                // and top edges and 3 from its right and bottom edges.
                                pTempData[x - x1 + (y - y1) * newWidth] = pLabels[x + y * imageWidth];
                            }
                        }

                        // Selection of the relevant label, shift assignment value of selected pixels to 2
                        for (x = 0; x < newWidth; x++)
                        {
                            for (y = 0; y < newHeight; y++)
                            {
                                if (pTempData[x + y * newWidth] != j)
                                {
                                    pTempData[x + y * newWidth] = 0;
                                }
                                else
                                {
                                    pTempData[x + y * newWidth] = 2;
                                }
                            }
                        }

                        // Routines test performed on image containing only one label, and only this label

                        // Fill first & last rows and columns with value 5
                        // A fake border with a new identifier
                        for (x = 0; x < newWidth; x++)
                        {
                            pTempData[x] = 5;
                            pTempData[x + (newHeight - 1) * newWidth] = 5;
                        }
                        for (y = 0; y < newHeight; y++)
                        {
                            pTempData[y * newWidth] = 5;
                            pTempData[newWidth - 1 + y * newWidth] = 5;
                        }

                        // Apply FastConnectedComponent labeling
                        // left to right, top to bottom

                        // For this region, do the label merging algorithm
                        for (y = 1; y < newHeight - 1; y++)
                        {
                            for (x = 1; x < newWidth - 1; x++)
                            {
                                // Only background pixels are labelled. A neighbour joins only when
                                // its value is above 2, so the region (2) acts as a wall, while
                                // the border (5) and the components (11 and up) can merge.
                                if (pTempData[x + y * newWidth] == 0)
                                {
                                    {
                                        // The sentinel is larger than any label this method can
                                        // produce.
                                        int minval = 999999999;

                                        // Only neighbours already visited in raster order are
                                        // read: left, above, and, with diagonals, top-left and
                                        // top-right.
                                        int left = pTempData[x - 1 + y * newWidth];
                                        if (left > 2 && left < minval)
                                            minval = left;
                                        int topleft = pTempData[x - 1 + (y - 1) * newWidth];
                                        if (this.diagonals == Diagonals.With && topleft > 2 && topleft < minval)
                                            minval = topleft;
                                        int above = pTempData[x + (y - 1) * newWidth];
                                        if (above > 2 && above < minval)
                                            minval = above;
                                        int topright = pTempData[x + 1 + (y - 1) * newWidth];
                                        if (this.diagonals == Diagonals.With && topright > 2 && topright < minval)
                                            minval = topright;

                                        // With no labelled neighbour, a new component is started.
                                        if (minval == 999999999)
                                        {
                                            parents[nextLabel] = nextLabel;
                                            pTempData[x + y * newWidth] = nextLabel;
                                            nextLabel++;
                                        }
                                        else
                                        {
                                            pTempData[x + y * newWidth] = minval;
                                            // Every labelled neighbour is merged, so components
                                            // that meet later in the scan end up sharing a root.
                                            if (left > 2)
                                                Sub_union_label(minval, left, parents, ranks);
                                            if (this.diagonals == Diagonals.With && topleft > 2)
                                                Sub_union_label(minval, topleft, parents, ranks);
                                            if (above > 2)
                                                Sub_union_label(minval, above, parents, ranks);
                                            if (this.diagonals == Diagonals.With && topright > 2)
                                                Sub_union_label(minval, topright, parents, ranks);
                                        }
                                    }
                                }
                            }
                        }


                        // For all pixels in the image, relabel them with their the parent
                        for (y = 1; y < newHeight - 2; y++)
                        {
                            for (x = 1; x < newWidth - 2; x++)
                            {
                                if (pTempData[x + y * newWidth] != 2 && pTempData[x + y * newWidth] != 5)
                                {
                                    pTempData[x + y * newWidth] = Sub_find_parent_label(pTempData[x + y * newWidth], parents);
                                }
                            }
                        }

                        // Check the exterior of the region for label changes
                        // Test of pLabels to know which one are labelled as potentials outsiders,
                        // to prevent growing of already created labels (present surrounding with
                        // the same value, because of earlier loop create non reported connections)
                        for (x = 0; x < newWidth; x++)
                        {
                            for (y = 0; y < newHeight; y++)
                            {
                                // A pixel is written back as j when it is region (2) or an
                                // enclosed component (above 5). Background that resolved to 5 and
                                // untouched pixels are left alone.
                                if (pTempData[x + y * newWidth] == 2 || pTempData[x + y * newWidth] > 5)
                                {
                                    pLabels[x + x1 + (y + y1) * imageWidth] = j;
                                }
                            }
                        }
                    }
                }
                j++;
            }

        }

        /// <summary>
        /// Find label parent on a range.
        /// </summary>
        static int Sub_find_parent_label(int label, int[] parents)
        {
            // Recursive find with path compression: each node on the path is pointed straight at
            // the root. A long chain can recurse deeply before it is first compressed.
            if (parents[label] == label)
                return label;
            else
            {
                parents[label] = Sub_find_parent_label(parents[label], parents);
                return parents[label];
            }
        }

        /// <summary>
        /// Union between each label.
        /// </summary>
        static void Sub_union_label(int label1, int label2, int[] parents, int[] ranks)
        {
            int parent1 = Sub_find_parent_label(label1, parents);
            int parent2 = Sub_find_parent_label(label2, parents);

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
        /// <summary>
        /// Fills the holes of a single label in the same way FillAllLabels does, but it has no size
        /// limit for large, sparse regions.
        /// </summary>
        public void FillSpecificLabel(int[] pLabels, labelinfo[] labelsProperties, int label)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            // Temporary tables used : minimum 2D array containing labels + borders
            int[] parents = new int[10000];
            int[] ranks = new int[10000];

            int x1 = labelsProperties[label].minX - 2;
            int x2 = labelsProperties[label].maxX + 3;
            int y1 = labelsProperties[label].minY - 2;
            int y2 = labelsProperties[label].maxY + 3;
            int newWidth = x2 - x1;
            int newHeight = y2 - y1;

            int x = 0;
            int y = 0;

            // Custom label counter
            int nextLabel = 11;

            // We do not process blobs that have no chance to have any holes
            if (x2 - x1 < 3)
            {
                return;
            }

            if (y2 - y1 < 3)
            {
                return;
            }

            if (newWidth * newHeight + 11 > parents.Length)
            {
                parents = new int[newWidth * newHeight + 11];
                ranks = new int[newWidth * newHeight + 11];
            }

            // CARE : Solves a critical program bug appearing when processing
            // the last MTP file, that was still large enough to have some holes in it
            if (x1 < 0)
            {
                x1 = 0;
            }
            if (y1 < 0)
            {
                y1 = 0;
            }
            if (x2 > imageWidth)
            {
                x2 = imageWidth;
            }
            if (y2 > imageHeight)
            {

                y2 = imageHeight;
            }

            // Allocation of the local image data
            int[] pTempData = new int[newWidth * newHeight];

            // Initialisation
            for (int i = 0; i < 10000; i++)
            {
                parents[i] = i;
            }
            parents[5] = 5;
            ranks[5] = 10000000;
            parents[2] = 2;
            ranks[2] = 5000000;

            // Copy of the image data
            for (x = x1; x < x2; x++)
            {
                for (y = y1; y < y2; y++)
                {
                    pTempData[x - x1 + (y - y1) * newWidth] = pLabels[x + y * imageWidth];
                }
            }

            // Selection of the relevant label, shift assignment value of selected pixels to 2
            for (x = 0; x < newWidth; x++)
            {
                for (y = 0; y < newHeight; y++)
                {
                    if (pTempData[x + y * newWidth] != label)
                    {
                        pTempData[x + y * newWidth] = 0;
                    }
                    else
                    {
                        pTempData[x + y * newWidth] = 2;
                    }
                }
            }

            // Routines test performed on image containing only one label, and only this label

            // Fill first & last rows and columns with value 5
            // A fake border with a new identifier
            for (x = 0; x < newWidth; x++)
            {
                pTempData[x] = 5;
                pTempData[x + (newHeight - 1) * newWidth] = 5;
            }
            for (y = 0; y < newHeight; y++)
            {
                pTempData[y * newWidth] = 5;
                pTempData[newWidth - 1 + y * newWidth] = 5;
            }

            // Apply FastConnectedComponent labeling
            // left to right, top to bottom

            // For this region, do the label merging algorithm
            for (y = 1; y < newHeight - 1; y++)
            {
                for (x = 1; x < newWidth - 1; x++)
                {
                    if (pTempData[x + y * newWidth] == 0)
                    {
                        {
                            int minval = 999999999;

                            int left = pTempData[x - 1 + y * newWidth];
                            if (left > 2 && left < minval)
                                minval = left;
                            int topleft = pTempData[x - 1 + (y - 1) * newWidth];
                            if (this.diagonals == Diagonals.With && topleft > 2 && topleft < minval)
                                minval = topleft;
                            int above = pTempData[x + (y - 1) * newWidth];
                            if (above > 2 && above < minval)
                                minval = above;
                            int topright = pTempData[x + 1 + (y - 1) * newWidth];
                            if (this.diagonals == Diagonals.With && topright > 2 && topright < minval)
                                minval = topright;

                            if (minval == 999999999)
                            {
                                parents[nextLabel] = nextLabel;
                                pTempData[x + y * newWidth] = nextLabel;
                                nextLabel++;
                            }
                            else
                            {
                                pTempData[x + y * newWidth] = minval;
                                if (left > 2)
                                    Sub_union_label(minval, left, parents, ranks);
                                if (this.diagonals == Diagonals.With && topleft > 2)
                                    Sub_union_label(minval, topleft, parents, ranks);
                                if (above > 2)
                                    Sub_union_label(minval, above, parents, ranks);
                                if (this.diagonals == Diagonals.With && topright > 2)
                                    Sub_union_label(minval, topright, parents, ranks);
                            }
                        }
                    }
                }
            }

            // For all pixels in the image, relabel them with their the parent
            for (y = 1; y < newHeight - 2; y++)
            {
                for (x = 1; x < newWidth - 2; x++)
                {
                    if (pTempData[x + y * newWidth] != 2 && pTempData[x + y * newWidth] != 5)
                    {
                        pTempData[x + y * newWidth] = Sub_find_parent_label(pTempData[x + y * newWidth], parents);
                    }
                }
            }

            // Check the exterior of the region for label changes
            // Test of pLabels to know which one are labelled as potentials outsiders,
            // to prevent growing of already created labels (present surrounding with
            // the same value, because of earlier loop create non reported connections)
            for (x = 0; x < newWidth; x++)
            {
                for (y = 0; y < newHeight; y++)
                {
                    // A pixel is written back when it is region or an enclosed component; these
                    // become part of label.
                    if (pTempData[x + y * newWidth] == 2 || pTempData[x + y * newWidth] > 5)
                    {
                        pLabels[x + x1 + (y + y1) * imageWidth] = label;
                    }
                }
            }
        }


        /// <summary>
        /// Fills the holes of a specific label, with the label properties given as a list
        /// </summary>
        public void FillSpecificLabel(int[] pLabels, List<labelinfo> labelsProperties, int label)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            // Temporary tables used : minimum 2D array containing labels + borders
            int[] parents = new int[10000];
            int[] ranks = new int[10000];

            int x1 = labelsProperties[label].minX - 2;
            int x2 = labelsProperties[label].maxX + 3;
            int y1 = labelsProperties[label].minY - 2;
            int y2 = labelsProperties[label].maxY + 3;
            int newWidth = x2 - x1;
            int newHeight = y2 - y1;

            int x = 0;
            int y = 0;

            // Custom label counter
            int nextLabel = 11;

            // We do not process blobs that have no chance to have any holes
            if (x2 - x1 < 3)
            {
                return;
            }

            if (y2 - y1 < 3)
            {
                return;
            }

            // CARE : Solves a critical program bug appearing when processing
            // the last MTP file, that was still large enough to have some holes in it
            if (x1 < 0)
            {
                x1 = 0;
            }
            if (y1 < 0)
            {
                y1 = 0;
            }
            if (x2 > imageWidth)
            {
                x2 = imageWidth;
            }
            if (y2 > imageHeight)
            {

                y2 = imageHeight;
            }

            // Allocation of the local image data
            int[] pTempData = new int[newWidth * newHeight];

            // Initialisation
            for (int i = 0; i < 10000; i++)
            {
                parents[i] = i;
            }
            parents[5] = 5;
            ranks[5] = 10000000;
            parents[2] = 2;
            ranks[2] = 5000000;

            // Copy of the image data
            for (x = x1; x < x2; x++)
            {
                for (y = y1; y < y2; y++)
                {
                    pTempData[x - x1 + (y - y1) * newWidth] = pLabels[x + y * imageWidth];
                }
            }

            // Selection of the relevant label, shift assignment value of selected pixels to 2
            for (x = 0; x < newWidth; x++)
            {
                for (y = 0; y < newHeight; y++)
                {
                    if (pTempData[x + y * newWidth] != label)
                    {
                        pTempData[x + y * newWidth] = 0;
                    }
                    else
                    {
                        pTempData[x + y * newWidth] = 2;
                    }
                }
            }

            // Routines test performed on image containing only one label, and only this label

            // Fill first & last rows and columns with value 5
            // A fake border with a new identifier
            for (x = 0; x < newWidth; x++)
            {
                pTempData[x] = 5;
                pTempData[x + (newHeight - 1) * newWidth] = 5;
            }
            for (y = 0; y < newHeight; y++)
            {
                pTempData[y * newWidth] = 5;
                pTempData[newWidth - 1 + y * newWidth] = 5;
            }

            // Apply FastConnectedComponent labeling
            // left to right, top to bottom

            // For this region, do the label merging algorithm
            for (y = 1; y < newHeight - 1; y++)
            {
                for (x = 1; x < newWidth - 1; x++)
                {
                    if (pTempData[x + y * newWidth] == 0)
                    {
                        {
                            int minval = 999999999;

                            int left = pTempData[x - 1 + y * newWidth];
                            if (left > 2 && left < minval)
                                minval = left;
                            int topleft = pTempData[x - 1 + (y - 1) * newWidth];
                            if (this.diagonals == Diagonals.With && topleft > 2 && topleft < minval)
                                minval = topleft;
                            int above = pTempData[x + (y - 1) * newWidth];
                            if (above > 2 && above < minval)
                                minval = above;
                            int topright = pTempData[x + 1 + (y - 1) * newWidth];
                            if (this.diagonals == Diagonals.With && topright > 2 && topright < minval)
                                minval = topright;

                            if (minval == 999999999)
                            {
                                parents[nextLabel] = nextLabel;
                                pTempData[x + y * newWidth] = nextLabel;
                                nextLabel++;
                            }
                            else
                            {
                                pTempData[x + y * newWidth] = minval;
                                if (left > 2)
                                    Sub_union_label(minval, left, parents, ranks);
                                if (this.diagonals == Diagonals.With && topleft > 2)
                                    Sub_union_label(minval, topleft, parents, ranks);
                                if (above > 2)
                                    Sub_union_label(minval, above, parents, ranks);
                                if (this.diagonals == Diagonals.With && topright > 2)
                                    Sub_union_label(minval, topright, parents, ranks);
                            }
                        }
                    }
                }
            }

            // For all pixels in the image, relabel them with their the parent
            for (y = 1; y < newHeight - 2; y++)
            {
                for (x = 1; x < newWidth - 2; x++)
                {
                    if (pTempData[x + y * newWidth] != 2 && pTempData[x + y * newWidth] != 5)
                    {
                        pTempData[x + y * newWidth] = Sub_find_parent_label(pTempData[x + y * newWidth], parents);
                    }
                }
            }

            // Check the exterior of the region for label changes
            // Test of pLabels to know which one are labelled as potentials outsiders,
            // to prevent growing of already created labels (present surrounding with
            // the same value, because of earlier loop create non reported connections)
            for (x = 0; x < newWidth; x++)
            {
                for (y = 0; y < newHeight; y++)
                {
                    if (pTempData[x + y * newWidth] == 2 || pTempData[x + y * newWidth] > 5)
                    {
                        pLabels[x + x1 + (y + y1) * imageWidth] = label;
                    }
                }
            }
        }
        
    }
}
