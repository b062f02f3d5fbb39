using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// <para>This type has the same name as in the CIDM Schema to benefit from an auto-generated serializer. It is the result
    /// of a deserialization of the reference element of an OltsBrief element.</para>
    /// <para>This type is not intended to be used by other libraries as it maps the XML structure 1:1.</para>
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "ReferenceBriefCollection")]
    public class ReferenceBriefCollection : Collection<ReferenceBrief>, ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Creates a new <see cref="ReferenceBriefCollection" /> that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new <see cref="ReferenceBriefCollection" />
        /// that is a copy of the current instance.
        /// </returns>
        public virtual object Clone()
        {
            // Entries are cloned one by one so that the copy and the source share no
            // ReferenceBrief objects.
            ReferenceBriefCollection cp = new ReferenceBriefCollection();
            foreach (ReferenceBrief p in this.Items)
            {
                // Null entries are copied as null, which keeps the count and the positions of the
                // items unchanged.
                if (p != null)
                {
                    cp.Add((ReferenceBrief)p.Clone());
                }
                else
                {
                    cp.Add(p);
                }
            }
            return cp;
        }
        #endregion
    }
}
