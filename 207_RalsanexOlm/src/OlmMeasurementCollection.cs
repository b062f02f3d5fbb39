/*
 * Stores an ordered list of OlmMeasurement items and persists it as a single array under the key
 * "items". The deserialization constructor only keeps that array in the non-serialized loadedItems
 * field, and OnDeserialized adds the items to the collection afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
    [Serializable]
    [CollectionDataContract(Name = "OlmMeasurementCollection")]
    public class OlmMeasurementCollection : Collection<OlmMeasurement>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        [NonSerialized]
        private OlmMeasurement[] loadedItems;

        public OlmMeasurementCollection()
            : base()
        { }

        public OlmMeasurementCollection(IList<OlmMeasurement> list)
            : base(list)
        { }

        [CLSCompliant(false)]
        protected OlmMeasurementCollection(ISerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // if quite by coincidence the length 0 items' array will be
            // stored as null
            loadedItems = (OlmMeasurement[])info.GetValue("items",
                typeof(OlmMeasurement[]));

            // adding the items is done within OnDeserialized due to
            // sequence problems with inherited collections
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender)
        {
            OnDeserialized(new StreamingContext()); // initial values before the first deserialization callback
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // With a null array nothing is added; setting loadedItems to null afterwards keeps a
            // second callback, through the attribute or through IDeserializationCallback, from
            // adding the same items again.
            if (loadedItems != null)
            {
                foreach (OlmMeasurement item in loadedItems)
                {
                    Add(item);
                }
                loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // copy item-array to distinct variable to avoid serializing
            // synchronization overhead
            OlmMeasurement[] items = new OlmMeasurement[Count];
            // CopyTo fills the array in list order, so OnDeserialized adds the items back in the
            // same order.
            CopyTo(items, 0);
            info.AddValue("items", items);
        }

        public virtual Object Clone()
        {
            OlmMeasurementCollection clone = new OlmMeasurementCollection();
            // Non-null items are cloned one by one and null entries stay null, so the copy has the
            // same count and order as the source.
            foreach (OlmMeasurement item in Items)
            {
                if (item != null)
                {
                    clone.Add((OlmMeasurement)item.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }
    }
    
}
