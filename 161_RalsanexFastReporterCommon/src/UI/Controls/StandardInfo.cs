/*
 * Holds one standard's group, committee and standard names and keys plus two flags, and implements
 * ICloneable so the List Clone extension can copy a list of these item by item.
 */
using System;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class StandardInfo : ICloneable
    {
        public string GroupName { get; set; }
        public string CommitteeName { get; set; }
        public string CommitteeKey { get; set; }
        public bool Applied { get; set; }
        public string StandardKey { get; set; }
        public string StandardName { get; set; }
        public bool BelongsToOtherCategory { get; set; }
        /// <summary>
        /// Copies all seven properties by assignment; they are strings and bools, so setting a
        /// property on the copy leaves the source unchanged.
        /// </summary>
        public object Clone()
        {
            StandardInfo standardInfo = new StandardInfo()
            {
                Applied = this.Applied,
                BelongsToOtherCategory = this.BelongsToOtherCategory,
                CommitteeKey = this.CommitteeKey,
                CommitteeName = this.CommitteeName,
                GroupName = this.GroupName,
                StandardKey = this.StandardKey,
                StandardName = this.StandardName,
            };
            return standardInfo;
        }
    }
}
