/*
 * Keeps per-wavelength link thresholds in order, clones them entry by entry, and offers a
 * find-or-add lookup by wavelength.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using Ralsanex.Otdr.Value;

    [Serializable]
    [CollectionDataContract(Name = "CidmLinkThresholdsPerWavelengthCollection")]
    public class LinkThresholdsPerWavelengthCollection : System.Collections.ObjectModel.Collection<LinkThresholdsPerWavelength>, ICloneable {
        public LinkThresholdsPerWavelengthCollection() {

        }
        /// <summary>
        /// The base constructor wraps the given list instead of copying it, so changes made through
        /// either one are seen by both.
        /// </summary>
        public LinkThresholdsPerWavelengthCollection(IList<LinkThresholdsPerWavelength> list) : base(list) { }

        public virtual object Clone() {
            LinkThresholdsPerWavelengthCollection collection = new LinkThresholdsPerWavelengthCollection();
            foreach (LinkThresholdsPerWavelength item in this.Items) {
                if (item != null) {
                    collection.Add((LinkThresholdsPerWavelength)item.Clone());
                }
                else {
                    collection.Add(item);
                }
            }
            return collection;
        }

        /// <summary>
        /// Returns the first entry whose Wavelength text, parsed with formatProvider, equals
        /// wavelength. If no entry matches, it appends a new entry holding the wavelength formatted
        /// as N and returns that entry. Two calls with the same value on an empty collection add
        /// one entry, provided Parse reads back what ToString wrote.
        /// </summary>
        public LinkThresholdsPerWavelength CreateWavelength(Wavelength wavelength, IFormatProvider formatProvider) {
            foreach (LinkThresholdsPerWavelength item in this.Items) {
                if (item != null && wavelength == Wavelength.Parse(item.Wavelength, formatProvider))
                    return item;
            }
            LinkThresholdsPerWavelength result = new LinkThresholdsPerWavelength();
            result.Wavelength = wavelength.ToString("N", formatProvider);
            this.Add(result);

            return result;
        }
    }
}
