/*
 * Writes a ThresholdUnitItem to the database text format as three named sections, Value, Min and
 * Max, and reads them back. Each section is a header that carries the name and the double
 * formatter's version, then the number, then a footer. Reading looks up each name on its own, so a
 * section that is missing leaves that field unchanged. CreateObject makes a new item, and
 * Deserialize then fills it.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
   /// <summary>
   /// Implementation to be used in application.
   /// </summary>
   public class ThresholdUnitItemTextFormatter : IDbTextFormatter
   {
      /// <summary>
      /// Supplies the double formatter; the constructor rejects null, so it is always set after
      /// construction.
      /// </summary>
      readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="primitiveFormatterFactory">Primitive formatter factory.</param>
      public ThresholdUnitItemTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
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
         // This is the version of this formatter's layout, fixed at 1. The double formatter's own
         // version goes into each section header instead.
         get { return 1; }
      }

      /// <summary>
      /// <see cref="IDbTextFormatter.CreateObject"/>
      /// </summary>
#pragma warning disable 1591 // Missing XML comment
      object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
#pragma warning restore 1591
      {
         return new ThresholdUnitItem();
      }

      /// <summary>
      /// <see cref="IDbTextFormatter.Deserialize"/>
      /// </summary>
#pragma warning disable 1591 // Missing XML comment
      void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
#pragma warning restore 1591
      {
         // Receives the serializer info found for each name, and that info is then passed to Read;
         // it is reused for all three lookups.
         AttributeReader.SerializerInfo unusedInfo;

         // Parameters check
         ThresholdUnitItem unitItem = obj as ThresholdUnitItem;
         // Any object that is not a ThresholdUnitItem gives an InvalidCastException that names its
         // runtime type.
         if (unitItem == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdUnitItem", obj.GetType())));

         // Read values
         IPrimitiveTextFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

         // If FindSerializer returns false, Value keeps the value the object already has, and
         // reading goes on with Min.
         if (reader.FindSerializer("Value", serializerInfo, out unusedInfo))
         {
            unitItem.Value = doublePrimitiveFormatter.Read(reader, unusedInfo);
         }
         // Looked up by name, like Value, so a missing Min does not stop Max from being read.
         if (reader.FindSerializer("Min", serializerInfo, out unusedInfo))
         {
            unitItem.Min = doublePrimitiveFormatter.Read(reader, unusedInfo);
         }
         if (reader.FindSerializer("Max", serializerInfo, out unusedInfo))
         {
            unitItem.Max = doublePrimitiveFormatter.Read(reader, unusedInfo);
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
         ThresholdUnitItem unitItem = obj as ThresholdUnitItem;
         if (unitItem == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdUnitItem", obj.GetType())));

         // Write value
         IPrimitiveTextFormatter<double> doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

         // Each header records the double formatter's version, so the reader can match the
         // number's layout.
         writer.AddSerializerHeader("Value", doublePrimitiveFormatter.Version);
         doublePrimitiveFormatter.Write(unitItem.Value, writer);
         // The footer closes the section opened by the header above; every header needs one before
         // the next section starts.
         writer.AddSerializerFooter();

         writer.AddSerializerHeader("Min", doublePrimitiveFormatter.Version);
         doublePrimitiveFormatter.Write(unitItem.Min, writer);
         writer.AddSerializerFooter();

         // The names written here must match the names looked up in Deserialize exactly, or the
         // field will be skipped when read.
         writer.AddSerializerHeader("Max", doublePrimitiveFormatter.Version);
         doublePrimitiveFormatter.Write(unitItem.Max, writer);
         writer.AddSerializerFooter();
      }
      #endregion
   }
}
