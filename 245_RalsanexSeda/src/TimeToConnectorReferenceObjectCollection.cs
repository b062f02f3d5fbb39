/*
 * Ordered list of TimeToConnectorReferenceObject items whose Clone gives a new collection with a
 * copy of each element, so editing an element in the copy leaves the source untouched.
 */
namespace Ralsanex.Seda
{
   using System.Collections.Generic;
   using System.Collections.ObjectModel;

   [System.Serializable()]
   public class TimeToConnectorReferenceObjectCollection : Collection<TimeToConnectorReferenceObject>, System.ICloneable
   {
      public TimeToConnectorReferenceObjectCollection()
      { }

      /// <summary>
      /// The given list is wrapped, not copied: adding or removing through either the list or this
      /// collection changes both.
      /// </summary>
      public TimeToConnectorReferenceObjectCollection(IList<TimeToConnectorReferenceObject> list)
       : base(list)
      { }

      #region ICloneable Members

      public virtual System.Object Clone()
      {
         TimeToConnectorReferenceObjectCollection timeToConnectorReferenceObjectCollection = new TimeToConnectorReferenceObjectCollection();

         foreach (TimeToConnectorReferenceObject timeToConnectorReferenceObject in Items)
         {
            // A null entry can't be cloned, so it is added as null, keeping the indexes of the
            // copy the same as the source.
            if (timeToConnectorReferenceObject != null)
            {
               timeToConnectorReferenceObjectCollection.Add((TimeToConnectorReferenceObject)timeToConnectorReferenceObject.Clone());
            }
            else
            {
               timeToConnectorReferenceObjectCollection.Add(timeToConnectorReferenceObject);
            }
         }

         return timeToConnectorReferenceObjectCollection;
      }

      #endregion
   }
}
