namespace Ralsanex.Olm
{
   using System;
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.ComponentModel;
   using System.Runtime.Serialization;
   using Ralsanex.Kernos;
   using Ralsanex.Kernos.Basic;
   using Ralsanex.Kernos.Optical;

   /// <summary>
   /// Represents an <see cref="OlmBidirectionalMeasurement"/> collection.
   /// </summary>
   [Serializable]
   [CollectionDataContract(Name = "OlmBidirectionalMeasurementCollection")]
   public class OlmBidirectionalMeasurementCollection : Collection<OlmBidirectionalMeasurement>, ICloneable, ISerializableInfo, IDeserializationCallback
   {
       /// <summary>
       /// Represents the recently loaded data.
       /// </summary>
       [NonSerialized]
       private OlmBidirectionalMeasurement[] loadedItems;

       #region Constructors

       /// <summary>
       /// Initializes a new instance of the <see cref="OlmBidirectionalMeasurementCollection"/> class.
       /// </summary>
       public OlmBidirectionalMeasurementCollection()
       {
       }

       /// <summary>
       /// Initializes a new instance of the <see cref="OlmBidirectionalMeasurementCollection"/> class with the specified elements.
       /// </summary>
       /// <param name="list">The list of elements to include.</param>
       public OlmBidirectionalMeasurementCollection(IList<OlmBidirectionalMeasurement> list)
           : base(list)
       {
       }

       /// <summary>
       /// Initializes a new instance of the <see cref="OlmBidirectionalMeasurementCollection"/> class from serialization data.
       /// </summary>
       /// <param name="info">A <see cref="ISerializationInfo"/> instance that contains the serialization data.</param>
       /// <param name="context">The streaming context.</param>
       [CLSCompliant(false)]
       protected OlmBidirectionalMeasurementCollection(ISerializationInfo info, StreamingContext context)
       {
           if (info == null)
           {
               throw new ArgumentNullException(nameof(info));
           }

           // Items are parked in a buffer rather than added here, because the stored elements may
           // not be fully deserialized yet; they are appended once the whole graph is complete.
           this.loadedItems = (OlmBidirectionalMeasurement[])info.GetValue("items", typeof(OlmBidirectionalMeasurement[]));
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
           // Runs the same buffer flush as the [OnDeserialized] hook. The flush clears the buffer,
           // so whichever path runs second adds nothing and no duplicates result.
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
           // Null when the collection was built normally, or when the buffer has already been
           // flushed.
           if (this.loadedItems != null)
           {
               foreach (OlmBidirectionalMeasurement item in this.loadedItems)
               {
                   this.Add(item);
               }

               // The buffer is released so a second callback cannot append the same items again.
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

           // The items are written as a plain array under the key "items", which the
           // deserialization constructor reads back.
           OlmBidirectionalMeasurement[] items = new OlmBidirectionalMeasurement[this.Count];
           this.CopyTo(items, 0);
           info.AddValue("items", items);
       }

       #endregion ISerializableInfo members

       /// <summary>
       /// Creates a deep copy of the <see cref="OlmBidirectionalMeasurementCollection"/>.
       /// </summary>
       /// <returns>A deep copy of the <see cref="OlmBidirectionalMeasurementCollection"/>.</returns>
       public virtual object Clone()
       {
           OlmBidirectionalMeasurementCollection newBidirectionalMeasurementCollection = new OlmBidirectionalMeasurementCollection();
           foreach (OlmBidirectionalMeasurement linkElements in this.Items)
           {
               if (linkElements != null)
               {
                   // Null entries are kept as null, so the clone keeps the same count and the same
                   // index positions as the source.
                   newBidirectionalMeasurementCollection.Add((OlmBidirectionalMeasurement)linkElements.Clone());
               }
               else
               {
                   newBidirectionalMeasurementCollection.Add(linkElements);
               }
           }

           return newBidirectionalMeasurementCollection;
       }
   }
}
