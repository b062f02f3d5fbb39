using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Collection class to store <see cref="LinkReport"/> derived elements <see cref="LinkOTDRResult"/> or <see cref="HRDMismatch"/>.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.CollectionDataContract(Name = "OlmLinkReportCollection")]
    public class LinkReportCollection : Collection<LinkReport>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// Staging array read by the serialization constructor and moved into the collection by
        /// OnDeserialized, then cleared.
        /// </summary>
        [NonSerialized]
        LinkReport[] loadedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkReportCollection"/> class.
        /// </summary>
        public LinkReportCollection()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkReportCollection"/> class.
        /// </summary>
        /// <param name="list">The list.</param>
        public LinkReportCollection(IList<LinkReport> list)
            : base(list)
        { }

        /// <summary>
        /// Initializes a new instance holding the items of the list: a copy of it when copy is true (so that changes
        /// to one do not reach the other), else the list itself.
        /// </summary>
        public LinkReportCollection(IList<LinkReport> list, bool copy)
            : base(copy ? new List<LinkReport>(list) : list)
        { }

        /// <summary>
        /// The list seen as an untyped list (IList) as well as a typed one.
        /// </summary>
        internal static UntypedLinkReportCollection CreateUntypedCollection(IList<LinkReport> list)
        {
            return new UntypedLinkReportCollection(list);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="LinkReportCollection"/> class.
        /// </summary>
        /// <param name="info">The object to populate with data.</param>
        /// <param name="context">
        /// 	The destination (see <see cref="StreamingContext" />) for this serialization.
        /// </param>
        [System.CLSCompliant(false)]
        protected LinkReportCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            // Items are only staged; they are added once deserialization completes, since the
            // reports may not be fully built yet.
            this.loadedItems = (LinkReport[])info.GetValue("items", typeof(LinkReport[]));
        }

        /// <summary>
        ///     Implements the <b>BinaryFormatter</b>.
        /// </summary>
        /// <param name="sender">
        ///     The object that initiated the callback. The
        ///     functionality for this parameter is not currently
        ///     implemented.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            OnDeserialized(new System.Runtime.Serialization.StreamingContext());
        }

        /// <summary>
        /// Implements the <b>DataContractSerializer</b> serialization.
        /// </summary>
        /// <param name="context">
        ///     The destination (see <see cref="StreamingContext"/>) for this
        ///     serialization.
        /// </param>
        [System.Runtime.Serialization.OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Clearing the staging array afterwards makes repeated callbacks harmless.
            if (this.loadedItems != null)
            {
                foreach (var i in this.loadedItems)
                {
                    Add(i);
                }
                this.loadedItems = null;
            }
        }

        /// <summary>
        ///     Populates a <see cref="SerializationInfo" /> with the data needed to serialize
        ///     the target object.
        /// </summary>
        /// <param name="info">The object to populate with data.</param>
        /// <param name="context">
        /// 	The destination (see <see cref="StreamingContext" />) for this serialization.
        /// </param>
        [System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            var linkReports = new LinkReport[this.Count];
            this.CopyTo(linkReports, 0);
            info.AddValue("items", linkReports);

        }

        /// <summary>Clones this Instance.</summary>
        /// <returns>A copy of this Instance.</returns>
        public virtual object Clone()
        {
            LinkReportCollection collection = new LinkReportCollection();
            foreach (LinkReport item in this.Items)
            {
                if (item != null)
                    collection.Add((LinkReport)item.Clone());
                else
                    collection.Add(item);
            }
            return collection;
        }

        /// <summary>
        /// This will check to see if the linkreport has already been added to the collection, if it
        /// has not then it will add it.  Since even LinkOTDRresults might be of differing types,
        /// only adds it if the types match.
        /// </summary>
        /// <param name="linkReport">Link Report to add to <see cref="LinkReportCollection"/></param>
        public void AddUnique(LinkReport linkReport)
        {
            // Uniqueness is by exact runtime type, not equality: a second report of a type already
            // present is dropped silently, even with different data.
            Type type = linkReport.GetType();
            foreach (LinkReport existant in this)
            {
                if (existant.GetType() == type)
                {
                    return;
                }
            }
            base.Add(linkReport);
        }


        /// <summary>
        /// Removes all objects that are of type reportType from the reports collection.
        /// </summary>
        /// <param name="reportType">Type to remove.</param>
        public void RemoveLinkReport(Type reportType)
        {
            if(reportType==null)
                throw new ArgumentNullException("reportType");

            // The index advances only when nothing was removed, since RemoveAt shifts the next
            // item down into the same slot.
            for (var index = 0; index < this.Count; )
            {
                // IsInstanceOfType also removes subclasses of reportType, not just exact matches.
                if (reportType.IsInstanceOfType(this[index]))
                {
                    this.RemoveAt(index);
                    continue;
                }
                index++;
            }
        }

        /// <summary>
        /// Creates a strongly-typed, deep copy of an enumerable <see cref="LinkReport"/>.
        /// </summary>
        /// <param name="coll">enumerable instance to convert.</param>
        /// <returns>A strongly-typed deep copy of an enumerable of <see cref="LinkReport" /> derived objects.</returns>
        public static LinkReportCollection CreateTypedCollection(IEnumerable<LinkReport> coll)
        {
            LinkReportCollection retval = new LinkReportCollection();
            foreach (var entry in coll)
            {
                // Each entry goes through LinkReport.GetTyped rather than being added as it
                // stands.
                retval.Add(LinkReport.GetTyped(entry));
            }
            return retval;
        }
    }
}
