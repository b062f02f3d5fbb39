/*
 * Wraps a string-keyed dictionary of loss and reflectance entries. The parameterless form starts
 * with an empty dictionary, so callers can add to GroupData without a null check.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class GroupElementData
    {
        public GroupElementData() : this(new Dictionary<string, ElementLossReflectance>()) { }
        public GroupElementData(Dictionary<string, ElementLossReflectance> data)
        {
            this.GroupData = data;
        }

        public Dictionary<string, ElementLossReflectance> GroupData { get; set; }
    }
}
