using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Collection of trace files that can be cloned and serialized as a graph, with its items
    /// stored as one array under the key "items".
    /// </summary>
    [CLSCompliant(false)]
    public class TracesFileCollection : Collection<TracesFile>, ICloneable, IDeserializationCallback, ISerializableInfo
    {
        TracesFile[] loadedItems;

        public TracesFileCollection() : base() { ; }
        public TracesFileCollection(IList<TracesFile> list) : base(list) { ; }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">The object holding data.</param>
        /// <param name="context">Streaming context.</param>
        [CLSCompliant(false)]
        protected TracesFileCollection(ISerializationInfo info, StreamingContext context)
        {
            // This is the graph deserialization constructor

            if (info == null)
                throw new ArgumentNullException("info");

            // Get the items
            this.loadedItems = (TracesFile[])info.GetValue("items", typeof(TracesFile[]));
        }

        /// <summary>
        /// Manages the deserialization process when it is complete.
        /// </summary>
        /// <param name="sender">The sender.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Check to see if there is work to do.
            if (this.loadedItems == null)
                return;

            // Items are added only once deserialization completes, because the loaded elements may
            // not be fully built inside the constructor.
            for (int i = 0; i < this.loadedItems.Length; ++i)
                this.Add(this.loadedItems[i]);

            // Clearing the array makes a repeated callback do nothing.
            this.loadedItems = null;
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Serialize the items
            TracesFile[] itemsToSave = new TracesFile[this.Count];
            this.CopyTo(itemsToSave, 0);

            info.AddValue("items", itemsToSave);
        }

        /// <summary>
        /// Each item is cloned through ICloneable. TracesFile items always pass this check, so the
        /// else branch only sees null items, which are copied as they are.
        /// </summary>
        public virtual object Clone()
        {
            TracesFileCollection newCollection = new TracesFileCollection();

            foreach (TracesFile item in this.Items)
            {
                ICloneable clonableItem = item;
                if (clonableItem != null)
                {
                    newCollection.Add((TracesFile)clonableItem.Clone());
                }
                else
                {
                    newCollection.Add(item);
                }
            }

            return newCollection;
        }
    }
}
