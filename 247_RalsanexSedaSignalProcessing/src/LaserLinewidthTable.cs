/*
 * Returns a linewidth for a frequency span as the median of the Y values whose X lies inside the
 * span, accepting the two frequencies in either order.
 */
using System;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    class LaserLinewidthTable : DataTable
    {
        public LaserLinewidthTable()
        {
            X = new double[] { 1.85e14, 1.90e14, 1.95e14, 1.97e14, 2.00e14} ;
            Y = new double[] { 2.5e9, 2.5e9, 2.5e9, 2.5e9 , 2.5e9};
        }

        public double GetLinewidth(double startFrequency, double endFrequency)
        {
            double start = Math.Min(startFrequency, endFrequency);
            double stop = Math.Max(startFrequency, endFrequency);

            // Stays 0 if no X reaches start, so a span above the whole grid covers the full table.
            int lowerIndex = 0;
            for (int i = 0; i < X.Length; i++)
            {
                if (X[i] >= start)
                {
                    lowerIndex = i;
                    break;
                }
            }

            int upperIndex = X.Length - 1;
            for (int i = X.Length - 1; i >= 0; i--)
            {
                if ( X[i] <= stop)
                {
                    upperIndex = i;
                    break;
                }
            }
            // No grid point falls inside the span, so the range widens by one index each way to
            // take the neighbours: for 1.91e14 to 1.93e14, indices 2 and 1 become 1 and 2.
            if ( upperIndex < lowerIndex)
            {
                lowerIndex = Math.Max(0, lowerIndex - 1);
                upperIndex = Math.Min(X.Length, upperIndex + 1);
            }

            return DspTools.Median(Y, lowerIndex, upperIndex + 1);
        }
    }
}
