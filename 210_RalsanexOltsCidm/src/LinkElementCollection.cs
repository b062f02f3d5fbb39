/*
 * Holds LinkElement entries and produces an independent copy on Clone. Each element is copied with
 * its own Clone, which copies the object member by member. The copy therefore has separate
 * LinkElement objects whose Type can be reassigned without changing the elements in this
 * collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides a collection of Link Elements.
    /// </summary>
    [Description("Provides a collection of Link Elements.")]
    [Serializable]
    [CollectionDataContract(Name = "LinkElementCollection")]
    public class LinkElementCollection : Collection<LinkElement>, ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            LinkElementCollection linkElementCollection = new LinkElementCollection();
            // Entries are visited in order, so the copy keeps the source ordering.
            foreach (LinkElement linkElemnt in Items)
            {
                if (linkElemnt != null)
                {
                    linkElementCollection.Add((LinkElement)linkElemnt.Clone());
                }
                else
                {
                    // A null entry is added as null rather than skipped, so the count and the
                    // position of each element match the source.
                    linkElementCollection.Add(linkElemnt);
                }
            }
            return linkElementCollection;
        }
        #endregion
    }
}
