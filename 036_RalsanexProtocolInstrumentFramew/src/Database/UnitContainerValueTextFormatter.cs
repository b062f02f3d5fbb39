/*
 * Writes a UnitContainerValue to the database text format as two named sections, Value as a double
 * and IsValueSet as a bool, and reads them back. Each section is a header that carries the name
 * and the primitive formatter's version, then the data, then a footer. Reading looks up each name
 * on its own. A missing section keeps the default that CreateObject gave, which is Value 0 or
 * IsValueSet false.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
   /// <summary>
   /// Implementation to be used in application.
   /// </summary>
   public class UnitContainerValueTextFormatter : IDbTextFormatter
   {
      /// <summary>
      /// Supplies the double and bool text formatters; the constructor rejects null.
      /// </summary>
      readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="primitiveFormatterFactory">Primitive formatter factory.</param>
      public UnitContainerValueTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
      {
         Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
         m_primitiveFormatterFactory = primitiveFormatterFactory;
      }

      #region IDbTextFormatter

      /// <summary>
      /// <see cref="IDbTextFormatter.Version"/>
      /// </summary>
      public uint Version
      {
         // This is the version of this formatter's layout; each section header carries the version
         // of the primitive formatter it uses.
         get { return 1; }
      }

      /// <summary>
      /// <see cref="IDbTextFormatter.CreateObject"/>
      /// </summary>
#pragma warning disable 1591 // Missing XML comment
      object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
#pragma warning restore 1591
      {
         // A new UnitContainerValue starts with Value 0 and IsValueSet false, and those values
         // remain for any section that Deserialize does not find.
         return new UnitContainerValue();
      }

      /// <summary>
      /// <see cref="IDbTextFormatter.Deserialize"/>
      /// </summary>
#pragma warning disable 1591 // Missing XML comment
      void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
#pragma warning restore 1591
      {
         // Holds the serializer info found for the current name and passes it to Read; it is used
         // for both lookups.
         AttributeReader.SerializerInfo unusedInfo;

         // Parameters check
         UnitContainerValue unitContainerValue = obj as UnitContainerValue;
         // A non-UnitContainerValue object gives an InvalidCastException that names its runtime
         // type.
         if (unitContainerValue == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into UnitContainerValue", obj.GetType())));

         // Read value
         IPrimitiveTextFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

         // If this lookup finds nothing, Value stays 0 on a new object.
         if (reader.FindSerializer("Value", serializerInfo, out unusedInfo))
         {
            unitContainerValue.Value = doublePrimitiveFormatter.Read(reader, unusedInfo);
         }
         IPrimitiveTextFormatter<bool> boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

         // IsValueSet is read separately and not worked out from Value. For example, a record with
         // only Value 2.5 reads back as Value 2.5 with IsValueSet false.
         if (reader.FindSerializer("IsValueSet", serializerInfo, out unusedInfo))
         {
            unitContainerValue.IsValueSet = boolPrimitiveFormatter.Read(reader, unusedInfo);
         }
      }

      /// <summary>
      /// <see cref="IDbTextFormatter.Serialize"/>
      /// </summary>
#pragma warning disable 1591 // Missing XML comment
      void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
#pragma warning restore 1591
      {
         // Parameters check
         UnitContainerValue unitContainerValue = obj as UnitContainerValue;
         if (unitContainerValue == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into UnitContainerValue", obj.GetType())));

         // Write value
         IPrimitiveTextFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

         // The header, the value and the footer form one section; the name Value must match the
         // lookup in Deserialize.
         writer.AddSerializerHeader("Value", doublePrimitiveFormatter.Version);
         doublePrimitiveFormatter.Write(unitContainerValue.Value, writer);
         writer.AddSerializerFooter();

         IPrimitiveTextFormatter<bool> boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

         // IsValueSet is written even when it is false, so a round trip keeps it as it was
         // written.
         writer.AddSerializerHeader("IsValueSet", boolPrimitiveFormatter.Version);
         boolPrimitiveFormatter.Write(unitContainerValue.IsValueSet, writer);
         writer.AddSerializerFooter();
      }
      #endregion
   }
}
