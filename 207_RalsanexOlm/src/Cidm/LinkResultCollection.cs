/*
 * Holds LinkResult entries in order under the contract name CidmLinkResultCollection. Clone copies
 * it entry by entry, so the copy shares no LinkResult object with the original.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;


    [Serializable]
    [CollectionDataContract(Name = "CidmLinkResultCollection")]
    public class LinkResultCollection : System.Collections.ObjectModel.Collection<LinkResult>, ICloneable {
        public LinkResultCollection() {
        }
        public LinkResultCollection(IList<LinkResult> list) : base(list) { }

        /// <summary>
        /// Null entries are carried over as null at the same index, so the copy keeps the
        /// original's count and order.
        /// </summary>
        public virtual object Clone() {
            LinkResultCollection collection = new LinkResultCollection();
            foreach (LinkResult item in this.Items) {
                if (item != null)
                    collection.Add((LinkResult)item.Clone());
                else
                    collection.Add(item);
            }
            return collection;
        }

    }
}
