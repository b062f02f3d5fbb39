using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

  /// <summary>
  /// Binary formatter for DbBasePathOhStatisticRx. Fields are read back in the order they were written,
  /// with no names or per-field versions, so Serialize and Deserialize must stay in step.
  /// </summary>
  public class DbBasePathOhStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbBasePathOhStatisticRx>
  {
    /// <summary>
    /// The object ID is only handed to the base DbObject formatter.
    /// </summary>
    public DbBasePathOhStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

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

    #region IDbBinaryFormatter Members
    /// <summary>
    /// The reader is not consulted. Content is filled in by Deserialize.
    /// </summary>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbBasePathOhStatisticRx();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathOhStatisticRx dbStatisticRxPathOh = obj as DbBasePathOhStatisticRx;
      if (dbStatisticRxPathOh == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhStatisticRx", obj.GetType())));
      }

      // The base fields come first in the stream. Moving this call below the dictionary would
      // misalign every later read.
      IDbBinaryFormatter parent = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parent.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<byte>  byteBinaryFormatter         = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
      IDbBinaryFormatter            dataOfByteBinaryFormatter   = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteBinaryFormatter);

      // Keys are written as a byte-sized enum, so every PathOverheadByteId value has to fit in one
      // byte.
      IPrimitiveBinaryFormatter<PathOverheadByteId>  pathOverheadByteIdBinaryFormatter         =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PathOverheadByteId>();
      IDbBinaryFormatter                        overheadByteValuesBinaryFormatter   = new DictionaryContainerBinaryFormatter<PathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdBinaryFormatter, dataOfByteBinaryFormatter);
      // Unlike the text form, nothing here is optional. A stream missing this field fails or
      // misreads rather than keeping defaults.
      overheadByteValuesBinaryFormatter.Deserialize(dbStatisticRxPathOh.OverheadByteValues, reader, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>
    /// Mirror of Deserialize: the base fields first, then the overhead byte dictionary, using the
    /// same key and value formatters.
    /// </summary>
    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathOhStatisticRx dbStatisticRxPathOh = obj as DbBasePathOhStatisticRx;
      if (dbStatisticRxPathOh == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBasePathOhStatisticRx", obj.GetType())));
      }

      IDbBinaryFormatter parent = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<byte>  byteBinaryFormatter       = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
      IDbBinaryFormatter            dataOfByteBinaryFormatter = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteBinaryFormatter);

      IPrimitiveBinaryFormatter<PathOverheadByteId>  pathOverheadByteIdBinaryFormatter         =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PathOverheadByteId>();
      IDbBinaryFormatter                        overheadByteValuesBinaryFormatter   = new DictionaryContainerBinaryFormatter<PathOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, pathOverheadByteIdBinaryFormatter, dataOfByteBinaryFormatter);
      overheadByteValuesBinaryFormatter.Serialize(dbStatisticRxPathOh.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
    }


    #endregion

    #region Private data section
    private readonly IDbObjectID                 m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory  m_primitiveFormatterFactory;
    #endregion
  };
};
