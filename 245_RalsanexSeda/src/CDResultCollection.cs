/*
 * A list of per-wavelength results, with lookups for the results at two fixed wavelengths and a
 * Clone that copies each result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDResultCollection : Collection<CDResult>, ICloneable
    {
        public CDResultCollection()
        {
        }

        public CDResultCollection(IList<CDResult> list) : base(list)
        {
        }

        public CDResult CDResult1550
        {
            get
            {
                foreach (var result in Items)
                {
                    if (result != null)
                    {
                        // Rounding to 11 decimal places lets a near value match exactly:
                        // 1.5500000000001e-06 rounds to 1.55e-06 and is returned. Null entries are
                        // skipped, and the first match wins.
                        var roundedWavelength = Math.Round((double)result.Wavelength, 11);
                        if (roundedWavelength == 1.55e-06)
                            return result;
                    }
                }

                return null;
            }
        }

        public CDResult CDResult1625
        {
            get
            {
                foreach (var result in Items)
                {
                    if (result != null)
                    {
                        // Same lookup as CDResult1550, matched against 1.625e-06; both return null
                        // when no entry matches, including for an empty collection.
                        var roundedWavelength = Math.Round((double)result.Wavelength, 11);
                        if (roundedWavelength == 1.625e-06)
                            return result;
                    }
                }

                return null;
            }
        }

        public virtual object Clone()
        {
            var clone = new CDResultCollection();
            foreach (var item in Items)
            {
                // Null items fall to the else branch and are kept as null in the copy.
                var cloneable = item as ICloneable;
                if (cloneable != null)
                    clone.Add((CDResult)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }
    }
}
