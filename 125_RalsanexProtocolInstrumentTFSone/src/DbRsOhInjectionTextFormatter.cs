/*
 * Converts a DbRsOhInjection to and from the attribute-based text form, using one named section
 * per member. Serialize first writes a Parent section through DbObjectTextFormatter. It then
 * writes sections for the overhead byte values, their default values, their intrusive statuses and
 * the all-at-default flag, each opened by a header carrying its name and formatter version and
 * closed by a footer. Deserialize looks each section up by name and fills the matching member in
 * place, so an absent section leaves that member as constructed. Both directions build the same
 * nested formatters from the one primitive factory stored at construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

  /// <summary>
  /// Its only per-instance state is the factory, and every Serialize or Deserialize call builds its
  /// sub-formatters afresh instead of keeping them in fields.
  /// </summary>
  public class DbRsOhInjectionTextFormatter : IDbObjectTextFormatter<DbRsOhInjection>
  {
    /// <summary>
    /// The factory is checked for null once here, so the later calls use it without checks, and the
    /// same instance is passed on to every nested formatter they build.
    /// </summary>
    public DbRsOhInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbTextFormatter Members
    /// <summary>
    /// Fixed at 1, independent of the object or the configuration; Serialize writes the Version of
    /// each nested formatter into that formatter's section header in the same way.
    /// </summary>
    public uint Version
    {
      get { return 1; }
    }
    #endregion

    #region IDbObjectFormatter<DbRsOhInjection> Members
    /// <summary>
    /// The typed and untyped CreateDbObject, and CreateObject below, all return a new
    /// DbRsOhInjection; the two overloads differ only in their declared return type.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbRsOhInjection();
    }

    DbRsOhInjection IDbObjectFormatter<DbRsOhInjection>.CreateDbObject()
    {
      return new DbRsOhInjection();
    }
    #endregion

    #region IDbTextFormatter Members
    /// <summary>
    /// The reader and section info are ignored: the object starts blank and gets its contents only
    /// when Deserialize is called on it.
    /// </summary>
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbRsOhInjection();
    }

    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      // The as-cast yields null for any other type, which is reported as an InvalidCastException
      // naming the object's actual runtime type.
      DbRsOhInjection dbRsOhInjection = obj as DbRsOhInjection;
      if (dbRsOhInjection == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRsOhInjection", obj.GetType())));
      }

      // Base-object fields come from the Parent section; if FindSerializer does not find it, they
      // keep the values the new object was created with.
      IDbTextFormatter parent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      AttributeReader.SerializerInfo parentSerializerInfo;
      if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
      {
        parent.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
      }

      IPrimitiveTextFormatter<byte>  byteTextFormatter       = m_primitiveFormatterFactory.CreateByteTextFormatter();
      // Wrapping the byte formatter in a valid-range formatter gives the value format of the
      // OverheadByteValues dictionary, DbDataValidRange<byte>.
      IDbTextFormatter              dataValidRangeOfByteTextFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);

      IPrimitiveTextFormatter<RsOverheadByteId>  rsOverheadByteIdTextFormatter =  m_primitiveFormatterFactory.CreateEnumTextFormatter<RsOverheadByteId>();
      // Keys are RsOverheadByteId enum values; the container formatter is handed the existing
      // OverheadByteValues object to fill, just as the parent formatter is handed obj itself.
      IDbTextFormatter                           overheadByteValuesTextFormatter = new DictionaryContainerTextFormatter<RsOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, rsOverheadByteIdTextFormatter, dataValidRangeOfByteTextFormatter);
      AttributeReader.SerializerInfo                 overheadByteValuesSerializerInfo;
      if (reader.FindSerializer("OverheadByteValues", serializerInfo, out overheadByteValuesSerializerInfo))
      {
        overheadByteValuesTextFormatter.Deserialize(dbRsOhInjection.OverheadByteValues, reader, overheadByteValuesSerializerInfo, serializationConfiguration, polymorphicFormatter);
      }

      // Default values are a plain dictionary from enum key to raw byte, reusing the key and byte
      // formatters above, unlike OverheadByteValues, whose entries are valid-range wrappers.
      IDbTextFormatter            overheadByteDefaultValuesTextFormatter = new DictionaryTextFormatter<RsOverheadByteId, byte>(m_primitiveFormatterFactory, rsOverheadByteIdTextFormatter, byteTextFormatter);
      AttributeReader.SerializerInfo overheadByteDefaultValuesSerializerInfo;
      if (reader.FindSerializer("OverheadByteDefaultValues", serializerInfo, out overheadByteDefaultValuesSerializerInfo))
      {
        overheadByteDefaultValuesTextFormatter.Deserialize(dbRsOhInjection.OverheadByteDefaultValues, reader, overheadByteDefaultValuesSerializerInfo, serializationConfiguration, polymorphicFormatter);
      }

      IPrimitiveTextFormatter<bool>  booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      // A single DbData<bool> formatter serves two sections: the values of the intrusive-status
      // dictionary and the standalone AllOverheadBytesAtTheirDefaultValue flag.
      IDbTextFormatter  dataOfBooleanTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanTextFormatter);

      IDbTextFormatter    overheadByteIntrusiveStatusesTextFormatter = new DictionaryContainerTextFormatter<RsOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, rsOverheadByteIdTextFormatter, dataOfBooleanTextFormatter);
      AttributeReader.SerializerInfo overheadByteIntrusiveStatusesSerializerInfo;
      if (reader.FindSerializer("OverheadByteIntrusiveStatuses", serializerInfo, out overheadByteIntrusiveStatusesSerializerInfo))
      {
        overheadByteIntrusiveStatusesTextFormatter.Deserialize(dbRsOhInjection.OverheadByteIntrusiveStatuses, reader, overheadByteIntrusiveStatusesSerializerInfo, serializationConfiguration, polymorphicFormatter);
      }
      AttributeReader.SerializerInfo allOverheadBytesAtTheirDefaultValueSerializerInfo;
      // Found by its section name like the others, so an absent flag section leaves
      // AllOverheadBytesAtTheirDefaultValue with its constructed value.
      if (reader.FindSerializer("AllOverheadBytesAtTheirDefaultValue", serializerInfo, out allOverheadBytesAtTheirDefaultValueSerializerInfo))
      {
        dataOfBooleanTextFormatter.Deserialize(dbRsOhInjection.AllOverheadBytesAtTheirDefaultValue, reader, allOverheadBytesAtTheirDefaultValueSerializerInfo, serializationConfiguration, polymorphicFormatter);
      }
    }

    /// <summary>
    /// Writes five sections in a fixed order: Parent, OverheadByteValues,
    /// OverheadByteDefaultValues, OverheadByteIntrusiveStatuses and
    /// AllOverheadBytesAtTheirDefaultValue. Each section name must equal the string Deserialize
    /// passes to FindSerializer, or that member is not read back.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbRsOhInjection dbRsOhInjection = obj as DbRsOhInjection;
      if (dbRsOhInjection == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRsOhInjection", obj.GetType())));
      }

      IDbTextFormatter parent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      // The header records the parent formatter's Version ahead of its content, and the footer
      // closes this section before the next header opens.
      writer.AddSerializerHeader("Parent", parent.Version);
      parent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      // These formatter choices mirror Deserialize one for one; changing a key or value formatter
      // on only one side breaks round-tripping of that section.
      IPrimitiveTextFormatter<byte>  byteTextFormatter       = m_primitiveFormatterFactory.CreateByteTextFormatter();
      IDbTextFormatter              dataValidRangeOfByteTextFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);

      IPrimitiveTextFormatter<RsOverheadByteId>  rsOverheadByteIdTextFormatter =  m_primitiveFormatterFactory.CreateEnumTextFormatter<RsOverheadByteId>();
      IDbTextFormatter                           overheadByteValuesTextFormatter = new DictionaryContainerTextFormatter<RsOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, rsOverheadByteIdTextFormatter, dataValidRangeOfByteTextFormatter);

      writer.AddSerializerHeader("OverheadByteValues", overheadByteValuesTextFormatter.Version);
      overheadByteValuesTextFormatter.Serialize(dbRsOhInjection.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IDbTextFormatter            overheadByteDefaultValuesTextFormatter = new DictionaryTextFormatter<RsOverheadByteId, byte>(m_primitiveFormatterFactory, rsOverheadByteIdTextFormatter, byteTextFormatter);
      writer.AddSerializerHeader("OverheadByteDefaultValues", overheadByteDefaultValuesTextFormatter.Version);
      overheadByteDefaultValuesTextFormatter.Serialize(dbRsOhInjection.OverheadByteDefaultValues, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IPrimitiveTextFormatter<bool>  booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      IDbTextFormatter  dataOfBooleanTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanTextFormatter);

      IDbTextFormatter    overheadByteIntrusiveStatusesTextFormatter = new DictionaryContainerTextFormatter<RsOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, rsOverheadByteIdTextFormatter, dataOfBooleanTextFormatter);
      writer.AddSerializerHeader("OverheadByteIntrusiveStatuses", overheadByteIntrusiveStatusesTextFormatter.Version);
      overheadByteIntrusiveStatusesTextFormatter.Serialize(dbRsOhInjection.OverheadByteIntrusiveStatuses, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      // Reusing dataOfBooleanTextFormatter writes this flag in the same DbData<bool> form as each
      // intrusive-status entry above.
      writer.AddSerializerHeader("AllOverheadBytesAtTheirDefaultValue", dataOfBooleanTextFormatter.Version);
      dataOfBooleanTextFormatter.Serialize(dbRsOhInjection.AllOverheadBytesAtTheirDefaultValue, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }


    #endregion

    #region Private data section
    /// <summary>
    /// Assigned only in the constructor after the null check, and readonly thereafter.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory  m_primitiveFormatterFactory;
    #endregion
  };
};
