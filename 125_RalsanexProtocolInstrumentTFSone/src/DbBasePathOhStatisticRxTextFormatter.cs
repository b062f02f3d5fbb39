using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

  /// <summary>
  /// Text formatter for DbBasePathOhStatisticRx. The base fields and the received overhead byte values
  /// are each stored in a named, versioned section.
  /// </summary>
  public class DbBasePathOhStatisticRxTextFormatter : IDbObjectTextFormatter<DbBasePathOhStatisticRx>
  {
    public DbBasePathOhStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbTextFormatter Members
    /// <summary>
    /// Format version of the type itself. The dictionary section records its own version in its
    /// header.
    /// </summary>
    public uint Version
    {
      get { return 1; }
    }
    #endregion

    #region IDbObjectFormatter<DbBasePathOhStatisticRx> Members
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbBasePathOhStatisticRx();
    }

    DbBasePathOhStatisticRx IDbObjectFormatter<DbBasePathOhStatisticRx>.CreateDbObject()
    {
      return new DbBasePathOhStatisticRx();
    }
    #endregion

    #region IDbTextFormatter Members
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbBasePathOhStatisticRx();
    }

    /// <summary>
    /// Both sections are optional on read. A missing section leaves the object's current contents
    /// unchanged.
    /// </summary>
    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathOhStatisticRx dbStatisticRxPathOh = obj as DbBasePathOhStatisticRx;
      if (dbStatisticRxPathOh == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhStatisticRx", obj.GetType())));
      }

      IDbTextFormatter parent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      AttributeReader.SerializerInfo parentSerializerInfo;
      if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
      {
        parent.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
      }

      IPrimitiveTextFormatter<byte>  byteTextFormatter       = m_primitiveFormatterFactory.CreateByteTextFormatter();
      // Received values are plain DbData bytes with no valid range, unlike the injection values.
      IDbTextFormatter            dataOfByteTextFormatter = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);

      IPrimitiveTextFormatter<PathOverheadByteId>  pathOverheadByteIdTextFormatter =  m_primitiveFormatterFactory.CreateEnumTextFormatter<PathOverheadByteId>();
      IDbTextFormatter                              overheadByteValuesTextFormatter = new DictionaryContainerTextFormatter<PathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdTextFormatter, dataOfByteTextFormatter);
      AttributeReader.SerializerInfo overheadByteValuesSerializerInfo;
      // The name must match "OverheadByteValues" as written by Serialize. Otherwise the received
      // values are skipped without an error.
      if (reader.FindSerializer("OverheadByteValues", serializerInfo, out overheadByteValuesSerializerInfo))
      {
        overheadByteValuesTextFormatter.Deserialize(dbStatisticRxPathOh.OverheadByteValues, reader, overheadByteValuesSerializerInfo, serializationConfiguration, polymorphicFormatter);
      }
    }

    /// <summary>
    /// Writes the "Parent" section first and then the dictionary section, each closed by a footer
    /// so the reader can find sections by name.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathOhStatisticRx dbStatisticRxPathOh = obj as DbBasePathOhStatisticRx;
      if (dbStatisticRxPathOh == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhStatisticRx", obj.GetType())));
      }

      IDbTextFormatter parent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
      writer.AddSerializerHeader("Parent", parent.Version);
      parent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IPrimitiveTextFormatter<byte>  byteTextFormatter       = m_primitiveFormatterFactory.CreateByteTextFormatter();
      IDbTextFormatter            dataOfByteTextFormatter = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);

      IPrimitiveTextFormatter<PathOverheadByteId>  pathOverheadByteIdTextFormatter =  m_primitiveFormatterFactory.CreateEnumTextFormatter<PathOverheadByteId>();
      IDbTextFormatter                              overheadByteValuesTextFormatter = new DictionaryContainerTextFormatter<PathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdTextFormatter, dataOfByteTextFormatter);
      writer.AddSerializerHeader("OverheadByteValues", overheadByteValuesTextFormatter.Version);
      overheadByteValuesTextFormatter.Serialize(dbStatisticRxPathOh.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }


    #endregion

    #region Private data section
    private readonly IPrimitiveTextFormatterFactory  m_primitiveFormatterFactory;
    #endregion
  };
};
