/*
 * Serializable list of MacrobendThreshold items that clones itself item by item into a new list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [CollectionDataContract(Name = "CidmOtdrMacrobendThresholdCollection")]
    [Serializable]
    public class MacrobendThresholdCollection : System.Collections.ObjectModel.Collection<MacrobendThreshold>, ICloneable
    {
        public MacrobendThresholdCollection()
            :
            base()
        {
            // no additional implementation
        }

        public MacrobendThresholdCollection(IList<MacrobendThreshold> list)
            :
            base(list)
        {
            // no additional implementation
        }

        public virtual object Clone()
        {
            // Each item goes through its own Clone, and a null slot stays null, so positions and
            // Count match the source. For example, three entries with the second null give a copy
            // of three entries with the second null.
            var result = new MacrobendThresholdCollection();
            foreach (var item in Items)
            {
                if (item != null)
                {
                    result.Add((MacrobendThreshold)item.Clone());
                }
                else
                {
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
