/*
 * Holds one label's union-find link and rank together with the region statistics that
 * ConnectedComponent fills in.
 */
namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    class labelstruct
    {
        public int parent;

        public int rank;

        public int xmin;

        public int xmax;

        public int ymin;

        public int ymax;

        public int peakMatrix;

        public int peakMatrixX;
        
        public int peakMatrixY;

        public int totalpixels;

        /// <summary>
        /// A new label is its own root with rank 1. Bounds start at the opposite extremes and the
        /// peak at int.MinValue, so the first pixel counted replaces all of them.
        /// </summary>
        public labelstruct(int n)
        {
            parent = n;
            rank = 1;

            xmin = int.MaxValue;
            xmax = int.MinValue;
            ymin = int.MaxValue;
            ymax = int.MinValue;

            peakMatrix = int.MinValue;
            peakMatrixX = 0;
            peakMatrixY = 0;
            totalpixels = 0;
        }
    }
}
