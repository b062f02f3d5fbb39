using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    public class GainProfileCollection : Collection<GainProfile>
    {
        #region Constructor

        public GainProfileCollection()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// An in-place ascending sort by |TotalGain|. It recomputes the gains, so the cached
        /// TotalGain of each item is updated.
        /// </summary>
        public void Sort()
        {
            for (var step = 0; step < Count - 1; step++)
            {
                if (Math.Abs(this[step].ComputeTotalGain()) >
                    Math.Abs(this[step + 1].ComputeTotalGain()))
                {
                    // The original object is what gets stored at step+1, so references held by
                    // callers stay attached to the collection.
                    var element = this[step];
                    this[step] = this[step + 1];
                    this[step + 1] = element;
                    // Steps back one position after a swap (with the loop increment) so that the
                    // moved item bubbles further. The -1 floor restarts the loop at index 0.
                    step = Math.Max(-1, step - 2);
                    continue;
                }
            }
        }

        #endregion
    }
}
