/*
 * Writes and reads a DbRsOhStatisticRx in binary form as two consecutive blocks: first the
 * base-object data through DbObjectBinaryFormatter, then the OverheadByteValues dictionary keyed
 * by RsOverheadByteId with DbData<byte> values. Nothing in the stream is named or framed, so
 * Deserialize must read exactly the sequence Serialize wrote. The object ID given at construction
 * is handed to the parent formatter on every call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

  public class DbRsOhStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbRsOhStatisticRx>
  {
    /// <summary>
    /// Both arguments are required; objectID is checked first, so when both are null the reported
    /// parameter is objectID.
    /// </summary>
    public DbRsOhStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter<DbRsOhStatisticRx> Members
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbRsOhStatisticRx();
    }

    DbRsOhStatisticRx IDbObjectFormatter<DbRsOhStatisticRx>.CreateDbObject()
    {
      return new DbRsOhStatisticRx();
    }
    #endregion

    #region IDbBinaryFormatter Members
    /// <summary>
    /// Reads nothing from the reader; the blank object gets its contents only from Deserialize.
    /// </summary>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbRsOhStatisticRx();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      // Any object of another type makes the as-cast null, which is reported as an
      // InvalidCastException naming its runtime type.
      DbRsOhStatisticRx dbStatisticRxRsOh = obj as DbRsOhStatisticRx;
      if (dbStatisticRxRsOh == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRsOhStatisticRx", obj.GetType())));
      }

      // Parent data is read first because Serialize writes it first; with no section names there
      // is no way to skip or reorder a block.
      IDbBinaryFormatter parent = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parent.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<byte>  byteBinaryFormatter         = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
      IDbBinaryFormatter            dataOfByteBinaryFormatter   = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteBinaryFormatter);

      // Keys go through an enum-to-byte formatter, so both directions must use
      // CreateEnumByteBinaryFormatter or the following bytes no longer line up.
      IPrimitiveBinaryFormatter<RsOverheadByteId>  rsOverheadByteIdBinaryFormatter         =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RsOverheadByteId>();
      IDbBinaryFormatter                        overheadByteValuesBinaryFormatter   = new DictionaryContainerBinaryFormatter<RsOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, rsOverheadByteIdBinaryFormatter, dataOfByteBinaryFormatter);
      // Fills the existing OverheadByteValues object in place instead of replacing it.
      overheadByteValuesBinaryFormatter.Deserialize(dbStatisticRxRsOh.OverheadByteValues, reader, serializationConfiguration, polymorphicFormatter);
    }

    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbRsOhStatisticRx dbStatisticRxRsOh = obj as DbRsOhStatisticRx;
      if (dbStatisticRxRsOh == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRsOhStatisticRx", obj.GetType())));
      }

      // Same order as Deserialize: the parent block first, then the dictionary.
      IDbBinaryFormatter parent = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<byte>  byteBinaryFormatter       = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
      IDbBinaryFormatter            dataOfByteBinaryFormatter = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteBinaryFormatter);

      IPrimitiveBinaryFormatter<RsOverheadByteId>  rsOverheadByteIdBinaryFormatter         =  m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RsOverheadByteId>();
      IDbBinaryFormatter                        overheadByteValuesBinaryFormatter   = new DictionaryContainerBinaryFormatter<RsOverheadByteId, DbData<byte>>(m_primitiveFormatterFactory, rsOverheadByteIdBinaryFormatter, dataOfByteBinaryFormatter);
      overheadByteValuesBinaryFormatter.Serialize(dbStatisticRxRsOh.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
    }


    #endregion

    #region Private data section
    /// <summary>
    /// Passed unchanged to every DbObjectBinaryFormatter this class builds.
    /// </summary>
    private readonly IDbObjectID                 m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory  m_primitiveFormatterFactory;
    #endregion
  };
};
