using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// <para>This type has the same name as in the CIDM Schema to benefit from an auto-generated serializer. It is the result
    /// of a deserialization of the  results element of an OLTS element.</para>
    /// <para>This type is not intended to be used by other libraries as it maps the XML structure 1:1.</para>
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "CidmOltsResultCollection")]
    public class OltsResultBriefCollection : Collection<OltsResultBrief>, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OltsResultBriefCollection"/> class.
        /// </summary>
        public OltsResultBriefCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsResultBriefCollection"/> class.
        /// </summary>
        /// <param name="list">The wrapped list.</param>
        public OltsResultBriefCollection(IList<OltsResultBrief> list) : base(list) { }

        #region ICloneable Members

        /// <summary>
        /// Creates a new <see cref="OltsResultBriefCollection"/> that is a copy of 
        /// the current instance.
        /// </summary>
        /// <returns>
        /// A new <see cref="OltsResultBriefCollection"/>
        /// that is a copy of the current instance.
        /// </returns>
        public virtual object Clone()
        {
            // The copy is built item by item rather than through the list constructor, because
            // that constructor would wrap the same list and not copy it.
            OltsResultBriefCollection cp = new OltsResultBriefCollection();
            foreach (OltsResultBrief p in this.Items)
            {
                // Null entries are kept in place, so the copy has the same count and order as the
                // source.
                if (p != null)
                {
                    cp.Add((OltsResultBrief)p.Clone());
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
