/*
 * Models one per-wavelength link result, whose measurements and verdicts are all kept as strings,
 * plus a collection of them. Single results clone by MemberwiseClone alone; the collection's Clone
 * creates a new list and clones each non-null entry in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmLinkResult")]
    public class LinkResult : ICloneable
    {
        public LinkResult()
        {
        }

        public virtual object Clone()
        {
            LinkResult cloned = (LinkResult)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Stored as text, not numbers, so no parsing or unit handling happens here; each of these
        /// five strings is null unless set.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }
        [DataMember(IsRequired = false)]
        public string Loss { get; set; }
        [DataMember(IsRequired = false)]
        public string LossVerdict { get; set; }
        [DataMember(IsRequired = false)]
        public string Orl { get; set; }
        [DataMember(IsRequired = false)]
        public string OrlVerdict { get; set; }
    }

    [Serializable, CollectionDataContract(Name = "CidmLinkResultCollection")]
    public class LinkResultCollection : Collection<LinkResult>, ICloneable
    {
        public LinkResultCollection()
            : base()
        {
        }

        /// <summary>
        /// Wraps the supplied list without copying it, so the new collection and the list share
        /// storage.
        /// </summary>
        public LinkResultCollection(IList<LinkResult> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            LinkResultCollection clone = new LinkResultCollection();

            // Null entries are added back as null, keeping the clone's count and order equal to
            // the source's.
            foreach (LinkResult child in this.Items)
            {
                if (child != null)
                {
                    clone.Add((LinkResult)child.Clone());
                }
                else
                {
                    clone.Add(child);
                }
            }

            return clone;
        }
    }
}
