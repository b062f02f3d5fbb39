/*
 * A serializable list of OpticalCharacteristics whose Clone copies each element, so the new
 * collection shares no items with the source.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.ObjectModel;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [CollectionDataContract(Name = "OpticalCharacteristicsCollection")]
    public class OpticalCharacteristicsCollection : Collection<OpticalCharacteristics>, ICloneable
    {
        public virtual object Clone()
        {
            OpticalCharacteristicsCollection oltsOptChars = new OpticalCharacteristicsCollection();
            foreach (OpticalCharacteristics optChar in Items)
            {
                // Null entries are added as null rather than skipped, so the copy keeps the same
                // count and positions: [a, null, b] becomes [a', null, b'].
                if (optChar != null)
                {
                    oltsOptChars.Add((OpticalCharacteristics)optChar.Clone());
                }
                else
                {
                    oltsOptChars.Add(optChar);
                }
            }

            return oltsOptChars;
        }
    }

}
