/*
 * Per-path record of a measurement name, path id, code and two ordinate/slope pairs.
 */
namespace Ralsanex.Seda
{
   [System.Serializable]
   public class TimeToConnectorReferenceObject : System.ICloneable
   {
       public string MeasName { get; set; }

       public int OpticalPathId { get; set; }

       public byte TzCode { get; set; }

       public double PolAOrd { get; set; }

       public double PolASlope { get; set; }

       public double PolBOrd { get; set; }

       public double PolBSlope { get; set; }

       #region ICloneable Members

       public object Clone()
       {
           // All members are value types or strings, so a shallow copy shares nothing mutable.
           return this.MemberwiseClone();
       }

       #endregion

   }
}
