using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
   /// <summary>
   /// Used to define classe to be serialized and support database mapping.
   /// </summary>
   [Serializable]
   public class UnitContainerValue : IUnitContainerValue
   {
      /// <summary>
      /// Value 0 with IsValueSet false stands for "not set"; the two fields are independent and the
      /// class never keeps them in step.
      /// </summary>
      private double m_value = 0;
      private bool m_isValueSet = false;

      public UnitContainerValue()
      {
      }

      #region IUnitContainerValue Members

      public double Value
      {
         get { return m_value; }
         set { m_value = value; }
      }
      /// <summary>
      /// Nothing here sets this when Value is assigned; callers and the formatters set it
      /// themselves.
      /// </summary>
      public bool IsValueSet
      {
         get { return m_isValueSet; }
         set { m_isValueSet = value; }
      }
      #endregion
   }
}
