/*
 * Describes a unit by model name, serial number, a CloserToCO flag and an optional last
 * calibration date. Both string setters turn null or empty input into string.Empty, so together
 * with the field initialisers these properties never return null. Clone makes a shallow copy and
 * then calls the CloneReferenceMembers hook on it.
 */
namespace Ralsanex.Seda
{
   using System;

   [System.Serializable()]
   public class UnitInformation : System.ICloneable
   {
      #region Data members

      private string modelName = string.Empty;
      private string serialNumber = string.Empty;
      private bool closerToCO;

      #endregion

      #region Properties

      [System.Runtime.Serialization.DataMember(IsRequired = false)]
      public string ModelName
      {
         get
         {
            return this.modelName;
         }
         set
         {
            // Null and empty are stored the same way, so setting null and then reading gives "",
            // never null.
            if (string.IsNullOrEmpty(value))
            {
               this.modelName = string.Empty;
            }
            else
            {
               this.modelName = value;
            }
         }
      }

      [System.Runtime.Serialization.DataMember(IsRequired = false)]
      public string SerialNumber
      {
         get
         {
            return this.serialNumber;
         }
         set
         {
            if (string.IsNullOrEmpty(value))
            {
               this.serialNumber = string.Empty;
            }
            else
            {
               this.serialNumber = value;
            }
         }
      }

      public bool CloserToCO
      {
         get
         {
            return this.closerToCO;
         }
         set
         {
            this.closerToCO = value;
         }
      }

      /// <summary>
      /// A nullable DateTime is a value type, so the memberwise copy already gives the clone its
      /// own value.
      /// </summary>
      public DateTime? LastCalibrationDate { get; set; }

      #endregion

      public UnitInformation()
      { }

      public virtual System.Object Clone()
      {
         UnitInformation myClone = (UnitInformation)MemberwiseClone();

         // Called on the copy, not the original, so an override replaces the copy's references and
         // leaves the source untouched.
         myClone.CloneReferenceMembers();

         return myClone;
      }

      /// <summary>
      /// Does nothing here because every field is a string, bool or nullable value; a subclass that
      /// adds mutable fields can override it to copy them.
      /// </summary>
      protected virtual void CloneReferenceMembers()
      { }
   }
}
