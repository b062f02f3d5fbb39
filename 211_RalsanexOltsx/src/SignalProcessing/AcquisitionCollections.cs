/*
 * Holds the per-wavelength results of an acquisition and a collection of them that can be cloned,
 * searched by wavelength and merged into a wavelength array. Each AcquisitionResults owns a
 * detector-pair results collection and a Source. Cloning copies the value fields, then swaps those
 * two references for their own clones. The collection's Clone repeats this item by item, and its
 * lookup methods compare wavelengths within a tolerance or through an IsPresent check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx.SignalProcessing
{
    // class to hold the results from a single wavelength
    // measurement.
    public class AcquisitionResults
    {
        private double wavelength;
        private DetectorPairResultsCollection detectorPairResultsCollection;
        private Source source;

        /// <summary>
        /// Both reference members start non-null, so they are null later only if a setter assigns
        /// null.
        /// </summary>
        public AcquisitionResults()
        {
            this.detectorPairResultsCollection = new DetectorPairResultsCollection();
            this.source = new Source();
        }

        [UnitAttribute(Unit.nm)]
        public double Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        public DetectorPairResultsCollection DetectorPairResultsCollection
        {
            get { return detectorPairResultsCollection; }
            set { detectorPairResultsCollection = value; }
        }

        public Source Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// MemberwiseClone copies the wavelength and both references, and CloneReferenceMembers is
        /// then called on the copy, never on this instance.
        /// </summary>
        public virtual object Clone()
        {
            AcquisitionResults ret = (AcquisitionResults)this.MemberwiseClone();
            ret.CloneReferenceMembers();
            return ret;
        }

        /// <summary>
        /// Runs on the freshly made copy, so assigning the fields here leaves the original's
        /// members untouched. Null members stay null on the copy.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (detectorPairResultsCollection != null)
            {
                detectorPairResultsCollection = (DetectorPairResultsCollection)detectorPairResultsCollection.Clone();
            }

            if (source != null)
            {
                source = (Source)source.Clone();
            }
        }
    }

    public class AcquisitionResultsCollection :
        Collection<AcquisitionResults>, ICloneable
    {
        public AcquisitionResultsCollection()
        {
        }

        public AcquisitionResultsCollection(IList<AcquisitionResults> list)
            : base(list)
        {
        }

        /// <summary>
        /// Items are cloned in order into a new collection. Null entries are added again as null,
        /// so the clone has the same count and positions as the source.
        /// </summary>
        public virtual object Clone()
        {
            AcquisitionResultsCollection ret = new AcquisitionResultsCollection();
            foreach (AcquisitionResults res in this.Items)
            {
                if (res != null)
                {
                    ret.Add((AcquisitionResults)res.Clone());
                }
                else
                {
                    ret.Add(res);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first item whose wavelength differs from the argument by less than 1e-11, or
        /// null if none matches. For example, 1310 matches an entry stored as 1310.000000000001.
        /// </summary>
        public AcquisitionResults FindByWavelength(double wavelength)
        {
            foreach (AcquisitionResults res in this)
            {
                if (Math.Abs(res.Wavelength - wavelength) < 1e-11)
                {
                    return res;
                }
            }

            return null;
        }

        /// <summary>
        /// The array must be non-null, because its Length is read before each append. Every
        /// wavelength that fails the IsPresent check is appended by growing the array by one, so
        /// each append reallocates it. Values already in the array are kept in their positions.
        /// </summary>
        public void FillArrayWithWavelengths(ref double[] wavelengths)
        {
            foreach (AcquisitionResults res in this)
            {
                if (!((Wavelength)res.Wavelength).IsPresent(wavelengths))
                {
                    Array.Resize<double>(ref wavelengths, wavelengths.Length + 1);
                    wavelengths[wavelengths.Length - 1] = res.Wavelength;
                }
            }
        }
    }
}
