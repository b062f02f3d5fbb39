/*
 * Writes a UnitContainerValue to a database binary stream as a double Value and then a bool
 * IsValueSet, and reads them back in the same order. CreateObject returns a new value with Value 0
 * and IsValueSet false, and Deserialize then overwrites both fields. The stream carries no names,
 * so both methods must agree on field order and types. Reading the bool first would misread the
 * bytes without raising an error.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
   public class UnitContainerValueBinaryFormatter : IDbBinaryFormatter
   {
      /// <summary>
      /// Creates the double and bool formatters on each call; it is checked for null once, in the
      /// constructor.
      /// </summary>
      readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

      public UnitContainerValueBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
      {
         Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

         m_primitiveFormatterFactory = primitiveFormatterFactory;
      }

      #region IDbBinaryFormatter

      /// <summary>
      /// The reader is not used; the fields are read later by Deserialize.
      /// </summary>
      object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
      {
         return new UnitContainerValue();
      }

#pragma warning disable 1591
      void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
#pragma warning restore 1591
      {
         // Parameters check
         UnitContainerValue unitContainerValue = obj as UnitContainerValue;
         // A non-UnitContainerValue object gives an InvalidCastException that names its runtime
         // type.
         if (unitContainerValue == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into UnitContainerValue", obj.GetType())));
         
         // Get formatter and read Value
         IPrimitiveBinaryFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
         // Value is read first because Serialize writes it first.
         unitContainerValue.Value = doublePrimitiveFormatter.Read(reader);

         // Get formatter and read IsValueSet
         IPrimitiveBinaryFormatter<bool> boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
         // IsValueSet is read from the stream, not worked out from Value, so a stored 0 with
         // IsValueSet true comes back as it was written.
         unitContainerValue.IsValueSet = boolPrimitiveFormatter.Read(reader);
      }

#pragma warning disable 1591
      void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
#pragma warning restore 1591
      {
         // Parameters check
         UnitContainerValue unitContainerValue = obj as UnitContainerValue;
         if (unitContainerValue == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into UnitContainerValue", obj.GetType())));

         // Get formatter and write Value
         IPrimitiveBinaryFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
         // The write order is Value then IsValueSet, and it must match Deserialize.
         doublePrimitiveFormatter.Write(unitContainerValue.Value, writer);
         
         // Get formatter and write IsValueSet
         IPrimitiveBinaryFormatter<bool> boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
         boolPrimitiveFormatter.Write(unitContainerValue.IsValueSet, writer);
      }
      #endregion
   }
}
