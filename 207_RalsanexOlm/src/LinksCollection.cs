namespace Ralsanex.Olm
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Basic;

    using Optical;

    /// <summary>
    /// Represents a <see cref="LinkElementCollection"/> collection. Essentially a collection
    /// of collections. Used to collect link element details at various ports of a multi link.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "OlmLinksCollection")]
    public class LinksCollection : Collection<LinkElementCollection>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Represents the recently loaded data.
        /// </summary>
        [NonSerialized]
        private LinkElementCollection[] loadedItems;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LinksCollection"/> class.
        /// </summary>
        public LinksCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinksCollection"/> class with the specified elements.
        /// </summary>
        /// <param name="list">The list of elements to include.</param>
        public LinksCollection(IList<LinkElementCollection> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinksCollection"/> class from serialization data.
        /// </summary>
        /// <param name="info">A <see cref="ISerializationInfo"/> instance that contains the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected LinksCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // The element collections are buffered until the whole graph is complete; the
            // callbacks append them.
            this.loadedItems = (LinkElementCollection[])info.GetValue("items", typeof(LinkElementCollection[]));
        }

        #endregion Constructors

        #region IDeserializationCallback

        /// <summary>
        /// Runs when the entire object graph has been deserialized.
        /// </summary>
        /// <param name="sender">The object that initiated the callback. The functionality for this parameter is not currently implemented.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Same flush as the [OnDeserialized] hook. The buffer is cleared, so running both adds
            // nothing twice.
            this.OnDeserialized(default(StreamingContext));
        }

        /// <summary>
        /// Occurs after the item is deserialized.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (this.loadedItems != null)
            {
                foreach (LinkElementCollection item in this.loadedItems)
                {
                    this.Add(item);
                }

                // Clearing the buffer keeps a second callback from duplicating the port
                // collections.
                this.loadedItems = null;
            }
        }

        #endregion IDeserializationCallback

        #region ISerializableInfo members

        /// <summary>
        /// Gets serialization data for the item.
        /// </summary>
        /// <param name="info">A <see cref="ISerializationInfo"/> instance to which to add the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // Stored as an array under "items", matching the key the deserialization constructor
            // reads.
            LinkElementCollection[] items = new LinkElementCollection[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        #endregion ISerializableInfo members

        /// <summary>
        /// Creates a deep copy of the <see cref="LinksCollection"/>.
        /// </summary>
        /// <returns>A deep copy of the <see cref="LinksCollection"/>.</returns>
        public virtual object Clone()
        {
            LinksCollection newLinksCollection = new LinksCollection();
            foreach (LinkElementCollection linkElements in this.Items)
            {
                if (linkElements != null)
                {
                    // Each port's element collection is cloned, and null ports stay null so port
                    // positions are preserved.
                    newLinksCollection.Add((LinkElementCollection)linkElements.Clone());
                }
                else
                {
                    newLinksCollection.Add(linkElements);
                }
            }

            return newLinksCollection;
        }
    }
}
