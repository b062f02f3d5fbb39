using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Represents a strongly typed collection of <see cref="MacrobendDetectionThreshold"/> objects.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "OtdrMacrobendDetectionThresholdCollection")]
    public class MacrobendDetectionThresholdCollection : Collection<MacrobendDetectionThreshold>, ICloneable, ISerializableInfo,
        IDeserializationCallback
    {
        /// <summary>
        /// Items are parked here during deserialization and only added once the whole graph exists.
        /// </summary>
        [NonSerialized]
        private MacrobendDetectionThreshold[] loadedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="MacrobendDetectionThresholdCollection"/> class.
        /// </summary>
        public MacrobendDetectionThresholdCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MacrobendDetectionThresholdCollection"/> class.
        /// </summary>
        /// <param name="list">The list whose elements are wrapped by the new collection.</param>
        public MacrobendDetectionThresholdCollection(IList<MacrobendDetectionThreshold> list) : base(list) { }

        /// <summary>
        /// Initializes an instance of the <see cref="MacrobendDetectionThresholdCollection"/> class from serialized data.
        /// </summary>
        /// <param name="info">The information about the current exception.</param>
        /// <param name="context">The contextual information about the source for destination.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info"/> is null.</exception>
        [CLSCompliant(false)]
        protected MacrobendDetectionThresholdCollection(ISerializationInfo info, StreamingContext context) : base()
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The array is kept rather than added now, because its elements may not be fully
            // deserialized yet.
            this.loadedItems = (MacrobendDetectionThreshold[])info.GetValue("items", typeof(MacrobendDetectionThreshold[]));
        }

        #region IDeserializationCallback Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender")]
        /// <summary>
        /// Runs when the entire object graph has been deserialized.
        /// </summary>
        /// <param name="sender">The object that initiated the callback. The functionality for this parameter is not currently implemented.</param>
        public virtual void OnDeserialization(object sender)
        {
            // This entry point serves formatters that use IDeserializationCallback. It shares its
            // logic with the OnDeserialized attribute path.
            this.OnDeserialized(new StreamingContext());
        }
        #endregion


        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // The array is cleared after use, so a second callback adds nothing. This keeps items
            // from being duplicated when both deserialization paths run.
            if (this.loadedItems != null)
            {
                foreach (MacrobendDetectionThreshold threshold in this.loadedItems)
                {
                    // This calls base.Add directly, bypassing any Add override, while restoring
                    // stored items.
                    base.Add(threshold);
                }

                this.loadedItems = null;
            }
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> with information required to serialize this instance.
        /// </summary>
        /// <param name="info">The information about the current exception.</param>
        /// <param name="context">The contextual information about the source for destination.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info"/> is null.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Items are stored as a plain array snapshot under the "items" key that the
            // constructor reads.
            MacrobendDetectionThreshold[] currentItems = new MacrobendDetectionThreshold[this.Count];
            CopyTo(currentItems, 0);

            info.AddValue("items", currentItems);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // This makes a deep copy. Each threshold is cloned, and null entries are kept in place
            // so that positions are preserved.
            MacrobendDetectionThresholdCollection collection = new MacrobendDetectionThresholdCollection();
            foreach (MacrobendDetectionThreshold thresh in this.Items)
            {
                if (thresh != null)
                    collection.Add((MacrobendDetectionThreshold)thresh.Clone());
                else
                    collection.Add(thresh);
            }
            return collection;
        }
    }
}
