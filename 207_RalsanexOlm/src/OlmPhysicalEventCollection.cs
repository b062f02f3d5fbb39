using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm
{
   /// <summary>A collection of <see cref="OlmPhysicalEvent" /> objects.</summary>
   [Serializable]
   [CollectionDataContract(Name = "OlmPhysicalEventCollection")]
   public class OlmPhysicalEventCollection : Collection<OlmPhysicalEvent>, ICloneable, ISerializableInfo, IDeserializationCallback
   {
      /// <summary>
      /// Holds the deserialized array until the whole object graph is complete, so the items are
      /// added only once the element objects are fully built.
      /// </summary>
      [NonSerialized]
      private OlmPhysicalEvent[] loadedItems;

      /// <summary>Initializes a new instance of the <see cref="OlmPhysicalEventCollection" /> class.</summary>
      public OlmPhysicalEventCollection()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="OlmPhysicalEventCollection" /> class
      /// as a wrapper of the specified <see cref="IList{T}" />.
      /// </summary>
      /// <param name="list">The list to wrap.</param>
      /// <exception cref="ArgumentNullException"><paramref name="list" /> is <c>null</c>.</exception>
      public OlmPhysicalEventCollection(IList<OlmPhysicalEvent> list)
         : base(list)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="OlmPhysicalEventCollection" /> class
      /// with serialized data.
      /// </summary>
      /// <param name="info">An object that contains the serialized object data.</param>
      /// <param name="context">The source and destination of the serialized stream.</param>
      /// <exception cref="ArgumentNullException"><paramref name="info" /> is <c>null</c>.</exception>
      [CLSCompliant(false)]
      protected OlmPhysicalEventCollection(
         ISerializationInfo info,
         StreamingContext context)
      {
         if (info == null)
            throw new ArgumentNullException("info");

         // The items are read into a buffer rather than added here, because during deserialization
         // the elements may not be populated yet and the base collection is not ready to receive
         // them.
         loadedItems = (OlmPhysicalEvent[])info.GetValue("items", typeof(OlmPhysicalEvent[]));
      }

      /// <summary>Runs when the entire object graph has been deserialized.</summary>
      /// <param name="sender">The object that initiated the callback.</param>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public virtual void OnDeserialization(object sender)
      {
         // Used by the formatter path that calls IDeserializationCallback; it reuses the same
         // logic as the OnDeserialized attribute path.
         OnDeserialized(new StreamingContext());
      }

      /// <summary>Runs when the entire object graph has been deserialized.</summary>
      /// <param name="context">The streaming context.</param>
      [OnDeserialized]
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal void OnDeserialized(StreamingContext context)
      {
         // Both callbacks can run for one object, so the buffer is cleared after use; this keeps
         // the items from being added twice.
         if (loadedItems != null)
         {
            foreach (OlmPhysicalEvent item in loadedItems)
               Add(item);

            loadedItems = null;
         }
      }

      /// <summary>Accepts a serialization manager object.</summary>
      /// <param name="info">Contains the information required to serialize the object.</param>
      /// <param name="context">Describes the source and destination of the serialized stream specified by info.</param>
      /// <exception cref="ArgumentNullException"><paramref name="info" /> is <c>null</c>.</exception>
      [CLSCompliant(false)]
      public virtual void GetObjectData(
         ISerializationInfo info,
         StreamingContext context)
      {
         if (info == null)
            throw new ArgumentNullException("info");

         // The items are stored as a plain array under "items", which is the shape the
         // deserialization constructor reads back.
         OlmPhysicalEvent[] objects = new OlmPhysicalEvent[Count];
         CopyTo(objects, 0);

         info.AddValue("items", objects);
      }

      /// <summary>
      /// Creates an exact copy of this <see cref="OlmPhysicalEventCollection" /> object.
      /// </summary>
      public virtual object Clone()
      {
         OlmPhysicalEventCollection clone = new OlmPhysicalEventCollection();

         // Each non-null element is deep-copied so that changes to the clone never affect this
         // collection; null entries are kept in place so that indexes still match.
         foreach (OlmPhysicalEvent item in Items)
         {
            if (item != null)
               clone.Add((OlmPhysicalEvent)item.Clone());
            else
               clone.Add(item);
         }

         return clone;
      }

      /// <summary>
      /// Finds the first <see cref="OlmPhysicalEvent" /> object in the collection
      /// with the specified wavelength.
      /// </summary>
      /// <param name="wavelength">The wavelength to search for.</param>
      /// <returns>
      /// An <see cref="OlmPhysicalEvent" /> object found at the specified
      /// <paramref name="wavelength" />; or <c>null</c> if none is found.
      /// </returns>
      public OlmPhysicalEvent FindByWavelength([Unit(Unit.nm)] double wavelength)
      {
         // Wavelengths are compared with a tolerance of 1e-13 instead of ==, so that a value that
         // went through arithmetic still matches. A null element would throw here.
         foreach (OlmPhysicalEvent pevent in Items)
            if (Math.Abs(pevent.Wavelength - wavelength) < 0.0000000000001)
               return pevent;

         return null;
      }

      /// <summary>
      /// Finds the <see cref="OlmPhysicalEvent" /> object in the collection
      /// with the specified wavelength.
      /// </summary>
      /// <param name="wavelength">The wavelength to search for.</param>
      /// <param name="returnNullIfNotFound"><c>true</c> to return <c>null</c> if an entry is not found at <paramref name="wavelength" />; otherwise, <c>false</c> to return the entry having the closest wavelength.</param>
      /// <returns>
      /// An <see cref="OlmPhysicalEvent" /> object found at the specified
      /// <paramref name="wavelength" />; or <c>null</c> or the closest entry.
      /// </returns>
      public OlmPhysicalEvent FindByWavelength(
         [Unit(Unit.nm)] double wavelength,
         bool returnNullIfNotFound)
      {
         // Starting at positive infinity lets the first element always become the closest
         // candidate.
         double closestDifference = double.PositiveInfinity;
         OlmPhysicalEvent pevent = null;

         foreach (OlmPhysicalEvent item in Items)
         {
            double difference = Math.Abs(wavelength - item.Wavelength);

            // An exact match (within 1e-13) wins at once, even when an earlier element was already
            // taken as the closest one.
            if (difference < 0.0000000000001)
            {
               pevent = item;
               break;
            }
            else if (difference < closestDifference && !returnNullIfNotFound)
            {
               pevent = item;
               closestDifference = difference;
            }
         }

         return pevent;
      }

      /// <summary>
      /// Gets the <see cref="OlmPhysicalEvent" /> object with the worst (i.e., greatest)
      /// loss in the collection.
      /// </summary>
      public OlmPhysicalEvent WorstLoss
      {
         get
         {
            OlmPhysicalEvent denominator = null;

            // An empty collection returns null. A non-empty one always returns some element, even
            // if no element has a PhysicalEvent.
            if (Count > 0)
            {
               denominator = this[0];
               Loss maxLoss;
               // When the first element has no PhysicalEvent, a NotMeasured value at negative
               // infinity is used as the starting point, so that any measured loss that follows
               // compares as greater.
               if (denominator.PhysicalEvent != null)
                  maxLoss = new Loss(denominator.PhysicalEvent.Loss, denominator.PhysicalEvent.Status);
               else
                  maxLoss = new Loss(double.NegativeInfinity, ValueAccuracy.NotMeasured);

               for (int i = 1; i < Count; i++)
               {
                  OlmPhysicalEvent item = this[i];
                  if (item.PhysicalEvent != null)
                  {
                     Loss loss = new Loss(item.PhysicalEvent.Loss, item.PhysicalEvent.Status);
                     // The ordering is the one defined by Loss's comparison operator, which
                     // receives both the value and the status. On ties the earlier element is
                     // kept.
                     if (loss > maxLoss)
                     {
                        maxLoss = loss;
                        denominator = item;
                     }
                  }
               }
            }

            return denominator;
         }
      }

      /// <summary>
      /// Gets the <see cref="OlmPhysicalEvent" /> object with the worst (i.e., greatest)
      /// reflectance in the collection.
      /// </summary>
      public OlmPhysicalEvent WorstReflectance
      {
         get
         {
            OlmPhysicalEvent denominator = null;

            // Same selection as WorstLoss, but applied to reflectance: null when empty, otherwise
            // the first element unless a later one compares strictly greater.
            if (Count > 0)
            {
               denominator = this[0];
               Reflectance maxReflectance;
               // A first element without a PhysicalEvent starts the comparison at negative
               // infinity with NotMeasured status.
               if (denominator.PhysicalEvent != null)
                  maxReflectance = new Reflectance(denominator.PhysicalEvent.Reflectance, denominator.PhysicalEvent.Status);
               else
                  maxReflectance = new Reflectance(double.NegativeInfinity, ValueAccuracy.NotMeasured);

               for (int i = 1; i < Count; i++)
               {
                  OlmPhysicalEvent item = this[i];
                  if (item.PhysicalEvent != null)
                  {
                     Reflectance reflectance = new Reflectance(item.PhysicalEvent.Reflectance, item.PhysicalEvent.Status);
                     if (reflectance > maxReflectance)
                     {
                        maxReflectance = reflectance;
                        denominator = item;
                     }
                  }
               }
            }

            return denominator;
         }
      }
   }
}
