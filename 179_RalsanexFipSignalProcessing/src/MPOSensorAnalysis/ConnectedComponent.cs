/*
 * Labels connected foreground regions of a thresholded image in one raster scan with a union-find
 * table, then reports a bounding box, peak value and pixel count for each region. FindLabels gives
 * each foreground pixel the smallest label among its four already-scanned neighbors, or a fresh
 * label if none is set, and records every neighbor pair through UnionLabel. A second scan replaces
 * each label with its root from FindParentLabel, and a third scan adds statistics to the root's
 * labelstruct. Labels below 11 are reserved, so the list index of an entry always equals its
 * label.
 */
using System.Collections.Generic;
using Ralsanex.Fip.Images;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    class ConnectedComponent
    {
        /// <summary>
        /// Only pixels at least 3 cells from every border are scanned. The neighbors read lie in
        /// the previous row or the previous column, so pLabelsMatrix must hold zero wherever no
        /// label has been written yet, because any positive value there is taken as an existing
        /// label. labelinfo is replaced, not appended to.
        /// </summary>
        public static void FindLabels(int []pThresholdMatrix, int []pValueMatrix, int []pLabelsMatrix, int xsize, int ysize, ref List<labelstruct> labelinfo)
        {
            int i, j, ccounter = 10, index;
            int direita, diagonal_direita, acima;
            int infimo;


            labelinfo = new List<labelstruct>();
            // Entries 0 to 10 are placeholders, so labelinfo[label] lines up with label numbers
            // starting at 11.
            for (i = 0; i < 10 + 1; i++)
                labelinfo.Add(new labelstruct(i));

            /* First Pass: Try to find a label for all pixels */
            for (i = 3; i < ysize - 3; i++)
                for (j = 3; j < xsize - 3; j++)
                {
                    index = j + i * xsize;
                    if (pThresholdMatrix[index] > 0)
                    {
                        infimo = int.MaxValue;
                        direita = pLabelsMatrix[j - 1 + i * xsize];
                        diagonal_direita = pLabelsMatrix[j - 1 + (i - 1) * xsize];
                        acima = pLabelsMatrix[j + (i - 1) * xsize];

                        if (((j + 1 + (i - 1) * xsize) < (xsize * ysize)) && (j + 1 + (i - 1) * xsize) >= 0)
                        {
                            int diagonal_esquerda = pLabelsMatrix[j + 1 + (i - 1) * xsize];

                            if (direita > 0 && direita < infimo)
                                infimo = direita;
                            if (diagonal_direita > 0 && diagonal_direita < infimo)
                                infimo = diagonal_direita;
                            if (acima > 0 && acima < infimo)
                                infimo = acima;
                            if (diagonal_esquerda > 0 && diagonal_esquerda < infimo)
                                infimo = diagonal_esquerda;
                        }

                        // When no neighbor has a positive label, ccounter goes from 10 to 11 for
                        // the first new region, and the new entry is appended at index 11, keeping
                        // index and label equal.
                        if (infimo == int.MaxValue)
                        {
                            ccounter++;
                            labelinfo.Add(new labelstruct(ccounter));
                            pLabelsMatrix[index] = ccounter;
                        }
                        else
                        {
                            pLabelsMatrix[index] = infimo;

                            // Every labeled neighbor is merged with the chosen label, so runs that
                            // meet later are joined. For a pixel whose neighbors at (j-1,i) and
                            // (j,i-1) hold 12 and 15, the pixel takes 12, and 12 and 15 end up in
                            // one set.
                            if (direita > 0)
                                UnionLabel(infimo, direita, labelinfo);

                            if (diagonal_direita > 0)
                                UnionLabel(infimo, diagonal_direita, labelinfo);

                            if (acima > 0)
                                UnionLabel(infimo, acima, labelinfo);

                            if (((j + 1 + (i - 1) * xsize) < (xsize * ysize)) && (j + 1 + (i - 1) * xsize) >= 0)
                            {
                                int diagonal_esquerda = pLabelsMatrix[j + 1 + (i - 1) * xsize];

                                if (diagonal_esquerda > 0)
                                    UnionLabel(infimo, diagonal_esquerda, labelinfo);
                            }
                        }
                    }
                }

            /* Second Pass: Get the union labels */
            for (i = 3; i < ysize - 3; i++)
                for (j = 3; j < xsize - 3; j++)
                {
                    index = j + i * xsize;
                    // Each label is resolved to its set root. If 14 points to 12 and 12 points to
                    // 11, the pixel becomes 11, and 14 now points straight at 11.
                    if (pLabelsMatrix[index] >= 11)
                    {
                        pLabelsMatrix[index] = FindParentLabel(pLabelsMatrix[index], labelinfo);
                    }
                }

            /* Third Pass: Complete the labels info */
            for (i = 3; i < ysize - 3; i++)
                for (j = 3; j < xsize - 3; j++)
                {
                    int l = pLabelsMatrix[j + i * xsize];

                    // After the second scan only root labels remain in the matrix, so statistics
                    // land on root entries. Entries of merged-away labels keep their initial
                    // extremes and a zero pixel count.
                    if (l >= 11)
                    {
                        if (j < labelinfo[l].xmin)
                            labelinfo[l].xmin = j;
                        if (j > labelinfo[l].xmax)
                            labelinfo[l].xmax = j;
                        if (i < labelinfo[l].ymin)
                            labelinfo[l].ymin = i;
                        if (i > labelinfo[l].ymax)
                            labelinfo[l].ymax = i;

                        if (pValueMatrix[j + i * xsize] > labelinfo[l].peakMatrix)
                        {
                            labelinfo[l].peakMatrix = pValueMatrix[j + i * xsize];
                            labelinfo[l].peakMatrixX = j;
                            labelinfo[l].peakMatrixY = i;
                        }

                        labelinfo[l].totalpixels++;
                    }
                }
        }

        private static int FindParentLabel(int label, List<labelstruct> labelinfo)
        {
            // A label that is its own parent is a root. Otherwise the recursion finds the root and
            // rewrites each visited parent to point at it directly, which shortens later lookups.
            if (labelinfo[label].parent == label)
                return label;
            labelinfo[label].parent = FindParentLabel(labelinfo[label].parent, labelinfo);
            return labelinfo[label].parent;
        }

        private static void UnionLabel(int label1, int label2, List<labelstruct> labelinfo)
        {
            int root1, root2;

            root1 = FindParentLabel(label1, labelinfo);
            root2 = FindParentLabel(label2, labelinfo);

            if (root1 == root2)
                return;
            // This is union by rank: the lower-ranked tree goes under the other one. On a tie,
            // root2 is attached under root1 and root1's rank grows, which keeps trees shallow and
            // the recursion in FindParentLabel short.
            if (labelinfo[root1].rank < labelinfo[root2].rank)
                labelinfo[root1].parent = root2;
            else if (labelinfo[root1].rank > labelinfo[root2].rank)
                labelinfo[root2].parent = root1;
            else
            {
                labelinfo[root2].parent = root1;
                labelinfo[root1].rank++;
            }
        }
    }
}
