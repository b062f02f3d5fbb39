/*
 * Keeps per-wavelength iOlm thresholds in order, clones them entry by entry, and finds or adds the
 * entry for a given wavelength.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using Ralsanex.Otdr.Value;

    [Serializable]
    [CollectionDataContract(Name = "CidmiOlmThresholdsPerWavelengthCollection")]
    public class iOlmThresholdsPerWavelengthCollection : System.Collections.ObjectModel.Collection<iOlmThresholdsPerWavelength>, ICloneable {
        public iOlmThresholdsPerWavelengthCollection() {
        }
        /// <summary>
        /// The base constructor wraps the given list rather than copying it.
        /// </summary>
        public iOlmThresholdsPerWavelengthCollection(IList<iOlmThresholdsPerWavelength> list) : base(list) { }

        public virtual object Clone() {
            iOlmThresholdsPerWavelengthCollection collection = new iOlmThresholdsPerWavelengthCollection();
            foreach (iOlmThresholdsPerWavelength item in this.Items) {
                if (item != null)
                    collection.Add((iOlmThresholdsPerWavelength)item.Clone());
                else
                    collection.Add(item);
            }
            return collection;
        }

        /// <summary>
        /// Returns the first match, so if two entries hold the same wavelength the later one is
        /// never returned. With no match, it appends a new entry holding the wavelength formatted
        /// as N and returns it, so the count grows by one.
        /// </summary>
        public iOlmThresholdsPerWavelength CreateWavelength(Wavelength wavelength, IFormatProvider formatProvider) {
            foreach (iOlmThresholdsPerWavelength item in this.Items) {
                // Null entries are skipped; every other entry is parsed with formatProvider, so
                // stored text must be readable with that same provider.
                if (item != null && wavelength == Wavelength.Parse(item.Wavelength, formatProvider))
                    return item;
            }
            // The new entry starts with its three collections empty and all of its Threshold
            // values null.
            iOlmThresholdsPerWavelength result = new iOlmThresholdsPerWavelength();
            result.Wavelength = wavelength.ToString("N", formatProvider);
            this.Add(result);

            return result;
        }

    }
}
