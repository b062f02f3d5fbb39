/*
 * Holds the following nodes of a PhysicalEventNode, adding a deep clone and a bulk add.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr
{
    [Serializable]
    [CollectionDataContract(Name = "OtdrPhysicalEventNodeCollection")]
    public class PhysicalEventNodeCollection : Collection<PhysicalEventNode>, ICloneable
    {
        public PhysicalEventNodeCollection()
            : base()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list rather than copying it, so changes show through
        /// both.
        /// </summary>
        public PhysicalEventNodeCollection(IList<PhysicalEventNode> list)
            : base(list)
        {
        }

        #region ICloneable Members

        /// <summary>
        /// Each non-null node is cloned together with its whole subtree; null entries are kept in
        /// their positions.
        /// </summary>
        public virtual object Clone()
        {
            PhysicalEventNodeCollection result = new PhysicalEventNodeCollection();
            foreach (PhysicalEventNode curEventNode in Items)
            {
                if (curEventNode != null)
                    result.Add((PhysicalEventNode)curEventNode.Clone());
                else
                    result.Add(curEventNode);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Items go through Add one at a time, in the order the sequence yields them.
        /// </summary>
        public void AddRange(IEnumerable<PhysicalEventNode> collection)
        {
            foreach (PhysicalEventNode curItem in collection)
                Add(curItem);
        }
    }
}
