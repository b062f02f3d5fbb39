/*
 * Serializable list of per-wavelength power thresholds that clones itself item by item and can
 * find or add the entry for a given Wavelength. CreateWavelength parses each stored wavelength
 * text with the caller's format provider, compares it with the requested value, and appends a new
 * entry only when none matches.
 */
using Ralsanex.Otdr.Value;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [CollectionDataContract(Name = "CidmOtdrOpmThresholdsPerWavelengthCollection")]
    [Serializable]
    public class OpmThresholdsPerWavelengthCollection : System.Collections.ObjectModel.Collection<OpmThresholdsPerWavelength>, ICloneable
    {
        #region constructors

        public OpmThresholdsPerWavelengthCollection()
            :
            base()
        {
            // no additional implementation
        }

        public OpmThresholdsPerWavelengthCollection(IList<OpmThresholdsPerWavelength> list)
            :
            base(list)
        {
            // no additional implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = new OpmThresholdsPerWavelengthCollection();
            foreach (var item in Items)
            {
                if (item != null)
                {
                    result.Add((OpmThresholdsPerWavelength)item.Clone());
                }
                else
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first existing entry whose parsed wavelength equals the argument, so any
        /// later duplicates are never returned. Otherwise it adds a new entry with the wavelength
        /// written in the "N" format, using the same provider, and returns that entry.
        /// </summary>
        public OpmThresholdsPerWavelength CreateWavelength(Wavelength wavelength, IFormatProvider formatProvider)
        {
            foreach (var threshold in Items)
            {
                // Null entries and entries with no wavelength text cannot match, so they are
                // skipped rather than parsed.
                if (threshold == null || threshold.Wavelength == null)
                {
                    continue;
                }
                if (wavelength == Wavelength.Parse(threshold.Wavelength, formatProvider))
                {
                    return threshold;
                }
            }
            var result = new OpmThresholdsPerWavelength();
            result.Wavelength = wavelength.ToString("N", formatProvider);
            Add(result);
            return result;
        }

        #endregion
    }
}
