/*
 * Labels 8-connected regions of positive cells in a row-major width-by-height grid. It works in
 * two passes over a rectangular area and tracks which labels are equivalent in a union-find
 * forest. The first pass gives each positive cell the smallest label among its already-visited
 * neighbours, or a fresh label, and merges those labels. The second pass resolves every label to
 * its root, collects a bounding box and cell count per root, and writes the labels out shifted by
 * 11. SetLabelingArea changes the area used by later calls.
 */
using System.Collections.Generic;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    class ScratchLabeling
    {
        /// <summary>
        /// Array size; provisional labels start at 11, which leaves room for 9989 new labels per
        /// call.
        /// </summary>
        const int MAX_LABEL = 10000;

        /// <summary>
        /// Values below 11 are reserved: 0 marks an unlabelled cell and 1 is the root that 0
        /// resolves to.
        /// </summary>
        int nextLabel;

        /// <summary>
        /// Union-find parent for each label; a label is a root when it is its own parent.
        /// </summary>
        int[] parents;

        int[] ranks;

        int width;
        int height;

        /// <summary>
        /// Half-open scan area: x runs from minXCenter to maxXCenter - 1, and y likewise.
        /// </summary>
        int minXCenter;
        int maxXCenter;
        int minYCenter;
        int maxYCenter;

        /// <summary>
        /// The default area leaves a 10-cell margin on each side; for width 100, x runs from 10 to
        /// 89.
        /// </summary>
        public ScratchLabeling(int width, int height)
        {
            this.width = width;
            this.height = height;
            this.nextLabel = 11;
            this.minXCenter = 10;
            this.maxXCenter = width - 10;
            this.minYCenter = 10;
            this.maxYCenter = height - 10;

            this.parents = new int[MAX_LABEL];
            this.ranks = new int[MAX_LABEL];
        }

        public void SetLabelingArea(int minXCenter, int maxXCenter, int minYCenter, int maxYCenter)
        {
            this.minXCenter = minXCenter;
            this.maxXCenter = maxXCenter;
            this.minYCenter = minYCenter;
            this.maxYCenter = maxYCenter;
        }

        /// <summary>
        /// Output label k matches list entry k, because both are offset by 11; only entries for
        /// root labels carry counts and bounding boxes.
        /// </summary>
        public void ApplyConnectedComponentLabeling(int[] pReferenceMatrix, int[] pLabels, ref List<HoughScratchLabel> finalLabelsCharacteristics)
        {


            HoughScratchLabel[] labelsCharacteristics = new HoughScratchLabel[MAX_LABEL];
            // A one-cell border of zeros keeps the neighbour reads at i - 1 and j - 1 in range;
            // cell (i, j) is stored at (i + 1) + (j + 1) * (width + 2).
            int[] labelMatrix = new int[(width + 2) * (height + 2)];

            nextLabel = 11;

            for (int ii = 0; ii < MAX_LABEL; ii++)
            {
                labelsCharacteristics[ii] = new HoughScratchLabel();
                parents[ii] = ii;
                ranks[ii] = 0;
                labelsCharacteristics[ii].minX = width;
                labelsCharacteristics[ii].maxX = 0;
                labelsCharacteristics[ii].minY = height;
                labelsCharacteristics[ii].maxY = 0;
            }

            int hBegin = minXCenter;
            int hEnd = maxXCenter;
            int vBegin = minYCenter;
            int vEnd = maxYCenter;

            
            // Only the area is cleared; pLabels outside it keeps what the caller passed in.
            for (int ii = hBegin; ii < hEnd; ii++)
            {
                for (int jj = vBegin; jj < vEnd; jj++)
                {
                    pLabels[ii + jj * width] = 0;
                }
            }


            // Label 0 points to root 1, so the second pass resolves unlabelled cells in the area
            // to 1.
            parents[0] = 1;
            ranks[0] = 10000000;

            for (int j = vBegin; j < vEnd; j++)
            {
                for (int i = hBegin; i < hEnd; i++)
                {
                    if (pReferenceMatrix[i + j * width] > 0)
                    {
                        int labelMinimumVal = 999999999;

                        // Only the four neighbours already visited in row-major order are read.
                        int leftLabelOffset = ((i - 1) + 1) + ((j + 0) + 1) * (width + 2);
                        int leftLabel = labelMatrix[leftLabelOffset];

                        int topLeftLabelOffset = ((i - 1) + 1) + ((j - 1) + 1) * (width + 2);
                        int topLeftLabel = labelMatrix[topLeftLabelOffset];

                        int topCenterLabelOffset = ((i + 0) + 1) + ((j - 1) + 1) * (width + 2);
                        int topCenterLabel = labelMatrix[topCenterLabelOffset];

                        int topRightLabelOffset = ((i + 1) + 1) + ((j - 1) + 1) * (width + 2);
                        int topRightLabel = labelMatrix[topRightLabelOffset];

                        // Labels 0 and 1 count as unlabelled; the sentinel value survives only
                        // when all four neighbours are unlabelled.
                        if (leftLabel > 1)
                        {
                            if (leftLabel < labelMinimumVal)
                            {
                                labelMinimumVal = leftLabel;
                            }
                        }

                        if (topLeftLabel > 1)
                        {
                            if (topLeftLabel < labelMinimumVal)
                            {
                                labelMinimumVal = topLeftLabel;
                            }
                        }

                        if (topCenterLabel > 1)
                        {
                            if (topCenterLabel < labelMinimumVal)
                            {
                                labelMinimumVal = topCenterLabel;
                            }
                        }

                        if (topRightLabel > 1)
                        {
                            if (topRightLabel < labelMinimumVal)
                            {
                                labelMinimumVal = topRightLabel;
                            }
                        }

                        // No neighbour has a label, so a fresh label is created as its own root.
                        if (labelMinimumVal == 999999999)
                        {
                            parents[nextLabel] = nextLabel;
                            labelMatrix[(i + 1) + (j + 1) * (width + 2)] = nextLabel;

                            nextLabel++;

                        }
                        else
                        {
                            // Merging every labelled neighbour joins regions that meet at this
                            // cell; for example, the arms of a U labelled 11 and 12 are joined on
                            // its bottom row.
                            labelMatrix[(i + 1) + (j + 1) * (width + 2)] = labelMinimumVal;

                            if (leftLabel > 1)
                            {
                                Union_label(labelMinimumVal, leftLabel);
                            }

                            if (topLeftLabel > 1)
                            {
                                Union_label(labelMinimumVal, topLeftLabel);
                            }

                            if (topCenterLabel > 1)
                            {
                                Union_label(labelMinimumVal, topCenterLabel);
                            }

                            if (topRightLabel > 1)
                            {
                                Union_label(labelMinimumVal, topRightLabel);
                            }
                        }
                    }
                }
            }

            // In this pass j is x and i is y, the reverse of the first pass.
            for (int j = hBegin; j < hEnd; j++)
            {
                for (int i = vBegin; i < vEnd; i++)
                {
                    labelMatrix[(j + 1) + (i + 1) * (width + 2)] = find_parent_label(labelMatrix[(j + 1) + (i + 1) * (width + 2)]);
                    int ii = labelMatrix[(j + 1) + (i + 1) * (width + 2)];

                    // Only root labels collect statistics; merged labels keep their empty initial
                    // values.
                    labelsCharacteristics[ii].totalDThetaCouples++;
                    if (j < labelsCharacteristics[ii].minX)                            
                        labelsCharacteristics[ii].minX = j;
                    if (j > labelsCharacteristics[ii].maxX)
                        labelsCharacteristics[ii].maxX = j;
                    if (i < labelsCharacteristics[ii].minY)
                        labelsCharacteristics[ii].minY = i;
                    if (i > labelsCharacteristics[ii].maxY)
                        labelsCharacteristics[ii].maxY = i;
                }
            }


            for (int ii = 0; ii < MAX_LABEL; ii++)
            {
                labelsCharacteristics[ii].totalVoters = 0;
            }

            finalLabelsCharacteristics = new List<HoughScratchLabel>();

            // Non-root labels are included too, so the list can hold more entries than there are
            // regions.
            for (int ii = 11; ii < nextLabel; ii++)
            {

                finalLabelsCharacteristics.Add(labelsCharacteristics[ii]);

            }

            for (int j = hBegin; j < hEnd; j++)
            {
                for (int i = vBegin; i < vEnd; i++)
                {
                    // Root label r becomes r - 11; unlabelled cells, which resolved to 1, become
                    // -10.
                    labelMatrix[(j + 1) + (i + 1) * (width + 2)] = labelMatrix[(j + 1) + (i + 1) * (width + 2)] - 11;
                    pLabels[j + i * width] = labelMatrix[(j + 1) + (i + 1) * (width + 2)];
                    
                }
            }
        }




        /// <summary>
        /// Finds the root recursively and points each visited label straight at it.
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
        /// The root with the lower rank goes under the other; on a tie, label1's root becomes the
        /// parent and its rank increases by one.
        /// </summary>
        private void Union_label(int label1, int label2)
        {
            int a = find_parent_label(label1);
            int b = find_parent_label(label2);

            if (a == b)
            {
                return;
            }

            if (ranks[a] < ranks[b])
            {
                parents[a] = b;
            }
            else if (ranks[a] > ranks[b])
            {
                parents[b] = a;
            }
            else
            {
                parents[b] = a;
                ranks[a]++;
            }
        }
    }
}
