/*
 * Ordered list of WavelengthThreshold items whose Clone returns a new collection holding a copy of
 * each element.
 */
namespace Ralsanex.Seda
{
   using System.Collections.ObjectModel;

   [System.Serializable()]
   public class WavelengthThresholdCollection : Collection<WavelengthThreshold>, System.ICloneable
   {
       public WavelengthThresholdCollection()
       { }

      #region ICloneable Members

      public object Clone()
      {
         WavelengthThresholdCollection wavelengthThresholdCollection = new WavelengthThresholdCollection();

         foreach (WavelengthThreshold wavelengthThreshold in Items)
         {
            // Null entries are added as null, so the copy has the same count and order as the
            // source.
            if (wavelengthThreshold != null)
            {
               wavelengthThresholdCollection.Add((WavelengthThreshold)wavelengthThreshold.Clone());
            }
            else
            {
               wavelengthThresholdCollection.Add(wavelengthThreshold);
            }
         }
         return wavelengthThresholdCollection;
      }

      #endregion
   }
}
