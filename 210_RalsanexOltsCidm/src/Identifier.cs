/*
 * Defines a leveled name/value identifier and a collection of them, both cloneable. The
 * collection's Clone builds a new list and clones each item in order, so the copy shares no
 * Identifier instances with the source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmIdentifier")]
    public class Identifier : ICloneable
    {
        public Identifier()
        {
        }

        public virtual object Clone()
        {
            Identifier cloned = (Identifier)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        [DataMember(IsRequired = false)]
        public int Level { get; set; }
        [DataMember(IsRequired = false)]
        public string Name { get; set; }
        [DataMember(IsRequired = false)]
        public string Value { get; set; }
    }

    [Serializable, CollectionDataContract(Name = "CidmIdentifierCollection")]
    public class IdentifierCollection : Collection<Identifier>, ICloneable
    {
        public IdentifierCollection()
            : base()
        {
        }

        /// <summary>
        /// Wraps the given list rather than copying it, so later changes made through either one
        /// are visible in both.
        /// </summary>
        public IdentifierCollection(IList<Identifier> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            IdentifierCollection clone = new IdentifierCollection();

            // Null entries are kept as null so the clone has the same count and positions, e.g.
            // [a, null, b] becomes [a', null, b'].
            foreach (Identifier child in this.Items)
            {
                if (child != null)
                {
                    clone.Add((Identifier)child.Clone());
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
