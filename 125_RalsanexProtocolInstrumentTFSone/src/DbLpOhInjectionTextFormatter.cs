/*
 * Converts a DbLpOhInjection to and from an attribute-based text form. Serialize writes four named
 * sections: Parent (the fields common to database objects), OverheadByteValues,
 * OverheadByteDefaultValues and PathSignalLabel. Each section opens with a header holding its name
 * and the version of the formatter that writes it, and closes with a footer. Deserialize asks the
 * reader for each section by name and skips any it does not find, so that part of the object stays
 * as it was created. The sub-formatters are text versions of those in the binary formatter and are
 * built from the injected primitive text formatter factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  public class DbLpOhInjectionTextFormatter : IDbObjectTextFormatter<DbLpOhInjection>
  {
    /// <summary>
    /// This is the formatter's only state; each sub-formatter is built from it again on every call.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    public DbLpOhInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter Members

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbLpOhInjection();
    }

    #endregion

    #region IDbObjectFormatter Members

    DbLpOhInjection IDbObjectFormatter<DbLpOhInjection>.CreateDbObject()
    {
      return new DbLpOhInjection();
    }

    #endregion

    #region IDbTextFormatter Members

    /// <summary>
    /// Returns an empty object without reading any attributes; Deserialize fills it afterwards.
    /// </summary>
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbLpOhInjection();
    }

    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
      IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      // A null result means the object is of another type, and Guard.Throw then raises an
      // InvalidCastException naming that type.
      var derivedType = obj as DbLpOhInjection;
      if (derivedType == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbLpOhInjection", (object)obj.GetType())));
      }
      // Serves as the out slot for every FindSerializer lookup. After a successful lookup it holds
      // the section that is passed to that part's formatter.
      AttributeReader.SerializerInfo serializer;
      IDbTextFormatter parentTextFormatter =
        new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // If the Parent section is missing, the common fields keep their initial values and reading
      // goes on to the next section.
      if (reader.FindSerializer("Parent", serializerInfo, out serializer))
      {
        parentTextFormatter.Deserialize(obj, reader, serializer, serializationConfiguration, polymorphicFormatter);
      }
      var byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
      var dbDataValidRangeByteFormatter = new DbDataValidRangeTextFormatter<byte>(
        m_primitiveFormatterFactory, byteFormatter);
      var enumTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LowPathOverheadByteId>();
      IDbTextFormatter dictionaryDataValidRoverFormatter =
        new DictionaryContainerTextFormatter<LowPathOverheadByteId, DbDataValidRange<byte>>(
          m_primitiveFormatterFactory, enumTextFormatter, dbDataValidRangeByteFormatter);
      // Fills the existing OverheadByteValues map in place. Each entry maps an enum overhead byte
      // ID to a DbDataValidRange of byte.
      if (reader.FindSerializer("OverheadByteValues", serializerInfo, out serializer))
      {
        dictionaryDataValidRoverFormatter.Deserialize(derivedType.OverheadByteValues, reader, serializer, 
          serializationConfiguration, polymorphicFormatter);
      }
      IDbTextFormatter dictionaryByteFormatter = new DictionaryTextFormatter<LowPathOverheadByteId, byte>(
        m_primitiveFormatterFactory, enumTextFormatter, byteFormatter);
      // Uses the same enum key formatter as the ranges, but the values here are plain bytes.
      if (reader.FindSerializer("OverheadByteDefaultValues", serializerInfo, out serializer))
      {
      dictionaryByteFormatter.Deserialize(derivedType.OverheadByteDefaultValues, reader, serializer, 
        serializationConfiguration, polymorphicFormatter);
      }
      var vtSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<VtSignalLabel>();
      IDbTextFormatter dataValidListFormatter = new DbDataValidListTextFormatter<VtSignalLabel>(
        m_primitiveFormatterFactory, vtSignalLabelFormatter);
      // If PathSignalLabel is missing, the list stays as it was created.
      if (reader.FindSerializer("PathSignalLabel", serializerInfo, out serializer))
      {
      dataValidListFormatter.Deserialize(derivedType.PathSignalLabel, reader, serializer, 
        serializationConfiguration, polymorphicFormatter);
      }
    }

    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      var derivedType = obj as DbLpOhInjection;
      if (derivedType == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbLpOhInjection", (object) obj.GetType())));
      }
      IDbTextFormatter parentTextFormatter =
        new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // Each part is written between AddSerializerHeader and AddSerializerFooter. The name given
      // to the header is the one Deserialize later looks up, so the two strings must change
      // together.
      writer.AddSerializerHeader("Parent", parentTextFormatter.Version);
      parentTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      var byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
      var dbDataValidRangeByteFormatter = new DbDataValidRangeTextFormatter<byte>(
        m_primitiveFormatterFactory, byteFormatter);
      var enumTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LowPathOverheadByteId>();
      IDbTextFormatter dictionaryDataValidRoverFormatter =
        new DictionaryContainerTextFormatter<LowPathOverheadByteId, DbDataValidRange<byte>>(
          m_primitiveFormatterFactory, enumTextFormatter, dbDataValidRangeByteFormatter);
      // Each header records the Version of the formatter that writes that section, not the Version
      // of this class.
      writer.AddSerializerHeader("OverheadByteValues", dictionaryDataValidRoverFormatter.Version);
      dictionaryDataValidRoverFormatter.Serialize(derivedType.OverheadByteValues, writer, serializationConfiguration, 
        polymorphicFormatter);
      writer.AddSerializerFooter();
      IDbTextFormatter dictionaryByteFormatter = new DictionaryTextFormatter<LowPathOverheadByteId, byte>(
        m_primitiveFormatterFactory, enumTextFormatter, byteFormatter);
      writer.AddSerializerHeader("OverheadByteDefaultValues", dictionaryByteFormatter.Version);
      dictionaryByteFormatter.Serialize(derivedType.OverheadByteDefaultValues, writer, serializationConfiguration, 
        polymorphicFormatter);
      writer.AddSerializerFooter();
      var vtSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<VtSignalLabel>();
      IDbTextFormatter dataValidListFormatter = new DbDataValidListTextFormatter<VtSignalLabel>(
        m_primitiveFormatterFactory, vtSignalLabelFormatter);
      writer.AddSerializerHeader("PathSignalLabel", dataValidListFormatter.Version);
      dataValidListFormatter.Serialize(derivedType.PathSignalLabel, writer, serializationConfiguration, 
        polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    #endregion

    #region IDbTextFormatter Members

    /// <summary>
    /// Always reports 1. A containing formatter can read it through IDbTextFormatter.Version, just
    /// as this class reads its parts' Version when writing their headers.
    /// </summary>
    public uint Version { get { return 1; } }

    #endregion

  }

}
