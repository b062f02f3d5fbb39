using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Trace infos with wavelength lookup and in-place sorting.
    /// </summary>
    public class TraceInfoCollection : Collection<TraceInfo>
    {
        #region Constructeurs et destructeur

        /// <summary> Instantiates an instance of the public class TraceInfoCollection </summary>
        public TraceInfoCollection()
        {
        }
        /// <summary> Instantiates an instance of the public class TraceInfoCollection </summary>
        /// <param name="list">
        /// A <see cref="System.Collections.Generic.IList{T}"/> of the 
        /// new collection.
        /// </param>
        public TraceInfoCollection(IList<TraceInfo> list) : base(list)
        {
        }
        #endregion Constructeurs et destructeur

        #region Méthodes publiques
        /// <summary>
        /// Matches within 1e-12 of the given value and returns the first match, or null.
        /// </summary>
        public TraceInfo FindByWavelength(double wavelength)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Math.Abs(Items[i].Wavelength - wavelength) < 1e-12)
                {
                    return Items[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Sorts the collection by wavelength.
        /// </summary>
        public void Sort()
        {
            // Sorts a copy and then refills Items, because Collection has no Sort of its own.
            // Items.Clear and Items.Add bypass the Collection overrides, so subclasses are not
            // notified.
            List<TraceInfo> wavelengths = new List<TraceInfo>(Items);
            wavelengths.Sort();
            Items.Clear();
            foreach (TraceInfo wavelength in wavelengths)
            {
                Items.Add(wavelength);
            }
        }
        #endregion Méthodes publiques
    }
}
