/*
 * Ordered list of RgdData points that exposes four of their fields as parallel double arrays,
 * index i holding item i's value. Each getter allocates and fills a new array on every call, so
 * callers may modify the result, but reading one inside a loop repeats the full pass. Clone starts
 * from an empty collection and adds a clone of each item, rather than wrapping the original list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    public class RgdDataCollection : Collection<RgdData>, System.ICloneable
    {
        public double[] RelativeGroupDelay
        {
            get
            {
                // An empty collection gives a zero-length array; a null item throws
                // NullReferenceException when its field is read.
                double[] values = new double[Count];
                for (int i = 0; i < Count; i++)
                {
                    values[i] = this[i].RelativeGroupDelay.Value;
                }

                return values;
            }
        }

        public double[] FittedRelativeGroupDelay
        {
            get
            {
                double[] values = new double[Count];
                for (int i = 0; i < Count; i++)
                {
                    values[i] = this[i].FittedRelativeGroupDelay.Value;
                }

                return values;
            }
        }

        /// <summary>
        /// Wavelengths and Snr read plain doubles, so unlike the two delay arrays they don't go
        /// through a MeasureValue.
        /// </summary>
        public double[] Wavelengths
        {
            get
            {
                double[] values = new double[Count];
                for (int i = 0; i < Count; i++)
                {
                    values[i] = this[i].Wavelength;
                }

                return values;
            }
        }

        public double[] Snr
        {
            get
            {
                double[] values = new double[Count];
                for (int i = 0; i < Count; i++)
                {
                    values[i] = this[i].Snr;
                }

                return values;
            }
        }

        //-----------------------------------------------------------------------
        #region Construction and finalization

        /// <summary>
        /// Initializes a new instance of the <see cref="RgdDataCollection"/> class.
        /// </summary>
        public RgdDataCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RgdDataCollection"/> class.
        /// </summary>
        public RgdDataCollection(IList<RgdData> list)
            : base(list)
        {
        }

        #endregion
        //-----------------------------------------------------------------------

        #region ICloneable Members

        public virtual object Clone()
        {
            RgdDataCollection clone = new RgdDataCollection();
            foreach (RgdData item in Items)
            {
                // The ICloneable view is only for the null test: null items are added as null,
                // others as their own clones, so edits to the copy's points leave the original's
                // alone.
                System.ICloneable clonable = item;
                if (clonable != null)
                {
                    clone.Add((RgdData)clonable.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }

            return clone;
        }

        #endregion
    }
}
