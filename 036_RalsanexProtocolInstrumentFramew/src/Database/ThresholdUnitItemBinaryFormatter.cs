/*
 * Writes a ThresholdUnitItem to a database binary stream as three doubles, Value then Min then
 * Max, and reads them back in that order. CreateObject makes an empty item, and Deserialize then
 * fills it. The stream holds no field names, so Serialize and Deserialize must keep the same order
 * and count. Reading Min before Value would swap the two numbers without raising an error.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
   public class ThresholdUnitItemBinaryFormatter : IDbBinaryFormatter
   {
      /// <summary>
      /// Supplies the double formatter; the constructor rejects null, so it is set for the life of
      /// the object.
      /// </summary>
      readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

	  public ThresholdUnitItemBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
      {
         Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

         m_primitiveFormatterFactory = primitiveFormatterFactory;
      }

      #region IDbBinaryFormatter

      /// <summary>
      /// The reader is not used here; the fields are read later by Deserialize.
      /// </summary>
      object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
      {
         return new ThresholdUnitItem();
      }

#pragma warning disable 1591
      void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
#pragma warning restore 1591
      {
         // Parameters check
         ThresholdUnitItem unitItem = obj as ThresholdUnitItem;
         // Any object that is not a ThresholdUnitItem is turned away with an InvalidCastException
         // that names its runtime type.
         if (unitItem == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdUnitItem", obj.GetType())));
         
         // Get formatter and read
         IPrimitiveBinaryFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
         // The three reads must follow the write order below: Value, Min, Max.
         unitItem.Value = doublePrimitiveFormatter.Read(reader);
         unitItem.Min = doublePrimitiveFormatter.Read(reader);
         unitItem.Max = doublePrimitiveFormatter.Read(reader);
      }

#pragma warning disable 1591
      void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
#pragma warning restore 1591
      {
         // Parameters check
         ThresholdUnitItem unitItem = obj as ThresholdUnitItem;
         if (unitItem == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdUnitItem", obj.GetType())));

         // Get formatter and write
         IPrimitiveBinaryFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
         // Keep this order in step with Deserialize; adding a field means adding it at the same
         // place in both methods.
         doublePrimitiveFormatter.Write(unitItem.Value, writer);
         doublePrimitiveFormatter.Write(unitItem.Min, writer);
         doublePrimitiveFormatter.Write(unitItem.Max, writer);
      }
      #endregion
   }
}
