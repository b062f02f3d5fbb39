/*
 * Maps string keys to loss/reflectance pairs; the parameterless form starts empty, and the other
 * keeps the given dictionary by reference rather than copying it.
 */
using System.Collections.Generic;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class GroupElementData
    {
        public Dictionary<string, ElementLossReflectance> GroupData { get; set; }

        public GroupElementData() : this(new Dictionary<string, ElementLossReflectance>()) 
        { 
        }

        public GroupElementData(Dictionary<string, ElementLossReflectance> data)
        {
            GroupData = data;
        }
    }
}
