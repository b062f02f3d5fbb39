/*
 * Keeps two kinds of state for labelling pixels of a grayscale image: a list of per-zone
 * statistics that AddPointToZone fills one pixel at a time, and a disjoint-set forest over integer
 * labels held in parents and ranks. find_parent_label resolves a label to its root and shortens
 * the path as it goes, and Union_label merges two labels' trees by rank. Both arrays have the
 * fixed size MAX_LABEL, so every label must lie in 0..299999. A label needs parents[label] ==
 * label before it is used, because a freshly allocated array maps every label to root 0.
 */
using System.Collections.Generic;
 namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    class ConnectedComponentSF
    {
        private ImageProperties imageProperties;
        private CladdingProperties claddingProperties;

        /// <summary>
        /// Indexed by zone number; AddPointToZone appends empty zones until the requested index
        /// exists.
        /// </summary>
        private List<SegmentationZone> segmentationZones;

        /// <summary>
        /// Length of parents and ranks, so it is the exclusive upper bound on any label.
        /// </summary>
        private const int MAX_LABEL = 300000;

        /// <summary>
        /// Starts at 11 in the main constructor.
        /// </summary>
        int NextLabel;
        /// <summary>
        /// parents[x] is the parent of label x in the forest; x is a root when parents[x] == x.
        /// </summary>
        int[] parents;
        /// <summary>
        /// Rank of each root, which is an upper bound on its tree height; only Union_label raises
        /// it, and only when two roots of equal rank merge.
        /// </summary>
        int[] ranks;



        public ConnectedComponentSF(ImageProperties imageProperties, CladdingProperties claddingProperties)
        {
            this.NextLabel = 11;
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;

            segmentationZones = new List<SegmentationZone>();

            parents = new int[MAX_LABEL];
            ranks = new int[MAX_LABEL];
        }

        /// <summary>
        /// Gives the copy its own parents and ranks arrays, so unions on the copy leave the
        /// source's forest unchanged; imageProperties and claddingProperties remain shared
        /// references.
        /// </summary>
        public ConnectedComponentSF(ConnectedComponentSF source)
        {
            this.imageProperties = source.imageProperties;
            this.claddingProperties = source.claddingProperties;

            this.parents = new int[MAX_LABEL];
            System.Array.Copy(source.parents, this.parents, MAX_LABEL);

            this.ranks = new int[MAX_LABEL];
            System.Array.Copy(source.ranks, this.ranks, MAX_LABEL);
        }

        private void AddPointToZone(int I, int J, int zone)
        {
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int pImageWidth = imageProperties.ImageWidth;

            // Example: with 2 zones stored and zone 5 requested, four empty zones are appended so
            // that indexes 0..5 exist.
            while (zone >= segmentationZones.Count)
                segmentationZones.Add(new SegmentationZone());

            // The first pixel seeds every extreme, so later comparisons always have a real value
            // to beat.
            if (segmentationZones[zone].populationInZone == 0)
            {
                segmentationZones[zone].populationInZone++;
                segmentationZones[zone].whitestInZone = pGrayscaleMatrix[I + J * pImageWidth];
                segmentationZones[zone].whitestInZoneI = I;
                segmentationZones[zone].whitestInZoneJ = J;
                segmentationZones[zone].blackestInZone = pGrayscaleMatrix[I + J * pImageWidth];
                segmentationZones[zone].blackestInZoneI = I;
                segmentationZones[zone].blackestInZoneJ = J;
                segmentationZones[zone].maxIInZone = I;
                segmentationZones[zone].maxIJInZone = J;
                segmentationZones[zone].minIInZone = I;
                segmentationZones[zone].minIJInZone = J;
                segmentationZones[zone].maxJInZone = J;
                segmentationZones[zone].maxJIInZone = I;
                segmentationZones[zone].minJInZone = J;
                segmentationZones[zone].minJIInZone = I;
                segmentationZones[zone].sumOfGrayInZone = pGrayscaleMatrix[I + J * pImageWidth];
            }
            else
            {
                segmentationZones[zone].populationInZone++;
                // Strict comparisons keep the earliest pixel on ties, both here and for the I/J
                // extremes below.
                if (segmentationZones[zone].whitestInZone < pGrayscaleMatrix[I + J * pImageWidth])
                {
                    segmentationZones[zone].whitestInZone = pGrayscaleMatrix[I + J * pImageWidth];
                    segmentationZones[zone].whitestInZoneI = I;
                    segmentationZones[zone].whitestInZoneJ = J;
                }
                if (segmentationZones[zone].blackestInZone > pGrayscaleMatrix[I + J * pImageWidth])
                {
                    segmentationZones[zone].blackestInZone = pGrayscaleMatrix[I + J * pImageWidth];
                    segmentationZones[zone].blackestInZoneI = I;
                    segmentationZones[zone].blackestInZoneJ = J;
                }
                segmentationZones[zone].sumOfGrayInZone += pGrayscaleMatrix[I + J * pImageWidth];

                if (I > segmentationZones[zone].maxIInZone)
                {
                    segmentationZones[zone].maxIInZone = I;
                    segmentationZones[zone].maxIJInZone = J;
                }
                if (I < segmentationZones[zone].minIInZone)
                {
                    segmentationZones[zone].minIInZone = I;
                    segmentationZones[zone].minIJInZone = J;
                }
                if (J > segmentationZones[zone].maxJInZone)
                {
                    segmentationZones[zone].maxJInZone = J;
                    segmentationZones[zone].maxJIInZone = I;
                }
                if (J < segmentationZones[zone].minJInZone)
                {
                    segmentationZones[zone].minJInZone = J;
                    segmentationZones[zone].minJIInZone = I;
                }
            }
        }

        /// <summary>
        /// Returns the root of the label's tree; the recursion points every label on the path
        /// straight at the root. A chain 5→3→1, where 1 is its own parent, becomes 5→1 and 3→1
        /// after one call.
        /// </summary>
        private int find_parent_label(int label)
        {
             // if x is the parent of itself, then x is the parent
              if (parents[label] == label)
                return label;
              // otherwise, recursively find the parent of x's parent,
              // then make x point directly to that result
              parents[label] = find_parent_label(parents[label]);
              return parents[label];
        }

        /// <summary>
        /// Merges the trees that hold label1 and label2 by hanging the root of lower rank under the
        /// other, so tree height grows only when the ranks are equal.
        /// </summary>
        void Union_label(int label1, int label2)
        {
            int label1Parent = find_parent_label(label1);
            int label2Parent = find_parent_label(label2);
            if (label1Parent == label2Parent)
                return;
            
            if (ranks[label1Parent] < ranks[label2Parent])
            {
                parents[label1Parent] = label2Parent;
                return;
            }

            if (ranks[label1Parent] > ranks[label2Parent])
            {
                parents[label2Parent] = label1Parent;
                return; 
            }

            // Equal ranks: label1's root becomes the parent and its rank rises by one, so two
            // rank-0 roots give a rank-1 root.
            parents[label2Parent] = label1Parent;
            ranks[label1Parent]++;
            return;
        }
    }
}
