using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.F200.UI {

    /// <summary>
    /// Defines a collection of TraceFile objects
    /// </summary>
    [CLSCompliant(false)]
    public class TraceFileCollection : Collection<TraceFile>, ICloneable, ISerializableInfo, IDeserializationCallback {

        #region Fields

        /// <summary>
        /// Holds deserialized items until OnDeserialization adds them; null at all other times.
        /// </summary>
        private TraceFile[] loadedItems;


        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new TraceFileCollection instance
        /// </summary>
        public TraceFileCollection() {
        }

        /// <summary>
        /// Initializes a new TraceFileCollection instance with an existing list
        /// </summary>
        /// <param name="list">A list to wrap</param>
        public TraceFileCollection(IList<TraceFile> list)
            : base(list) {
        }

        /// <summary>
        /// Initializes a new TraceFileCollection instance using info from a stream
        /// </summary>
        /// <param name="info">The information</param>
        /// <param name="context">The streaming context</param>
        [CLSCompliant(false)]
        protected TraceFileCollection(ISerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }
            //deserialize items in a temporary list.
            //adding items in OnDeserialization method happens after TraceFileCollection deserialization
            //(event if TraceFileCollection has to be deserialized/serialized before) and it permits to 
            //serialize/deserialize TraceFile without bothering with graphical stuffs (FastLine, ...).
            this.loadedItems = (TraceFile[])info.GetValue("items", typeof(TraceFile[]));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Restores the serialized collection items on deserialization.
        /// </summary>
        /// <param name="sender">The serializer</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender) {
            // Items are added only once; clearing the buffer makes a second call do nothing.
            if (this.loadedItems != null) {
                foreach (TraceFile item in this.loadedItems) {
                    Add(item);
                }
                this.loadedItems = null;
            }
        }

        /// <summary>
        /// Populates a serialization information object with information about this collection
        /// </summary>
        /// <param name="info">The passed-in serialization information</param>
        /// <param name="context">The passed-in streaming context</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }
            // Items are written as an array, the form the deserializing constructor reads back
            // under the same key.
            TraceFile[] items = new TraceFile[Count];
            CopyTo(items, 0);
            info.AddValue("items", items);
        }

        #region ICloneable Member

        public virtual object Clone() {
            TraceFileCollection collection = new TraceFileCollection();
            foreach (TraceFile item in Items) {
                // Cloneable items are deep-copied; any other item is shared between the two
                // collections.
                if (item is ICloneable) {
                    collection.Add((TraceFile)((ICloneable)item).Clone());
                }
                else {
                    collection.Add(item);
                }
            }
            return collection;
        }
        #endregion

        #endregion
    }
}
