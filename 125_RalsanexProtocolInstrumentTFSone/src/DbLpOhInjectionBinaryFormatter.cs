/*
 * Converts a DbLpOhInjection to and from the database binary stream, and builds the serialized
 * commands that change its path signal label and overhead bytes. Serialize and Deserialize first
 * hand the fields common to database objects to a DbObjectBinaryFormatter. They then process the
 * overhead byte value ranges, the default byte values and the path signal label list, in that
 * fixed order. The stream carries no field names, so both methods must keep the same order of
 * parts: adding or moving a part on one side only shifts every later read. The parent formatter
 * and every command writer use the object ID given to the constructor.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  public class DbLpOhInjectionBinaryFormatter :
    IDbObjectBinaryFormatter<DbLpOhInjection>, IDbLpOhInjectionCommand
  {
    /// <summary>
    /// Identifies the database object; it is passed to the parent formatter and to each command
    /// writer, so commands are addressed to this object.
    /// </summary>
    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    public DbLpOhInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter Members

    /// <summary>
    /// The non-generic and generic CreateDbObject each return a separate new instance and share no
    /// state with the formatter.
    /// </summary>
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

    #region IDbBinaryFormatter Members

    /// <summary>
    /// The reader is not consulted; the empty object returned here is filled afterwards by
    /// Deserialize.
    /// </summary>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbLpOhInjection();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      // A null result means the object is of another type; Guard.Throw then raises an
      // InvalidCastException that names the actual type.
      var derivedType = obj as DbLpOhInjection;
      if (derivedType == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbLpOhInjection", (object)obj.GetType())));
      }
      // Parent fields are read first because Serialize writes them first. A new parent formatter
      // is built on each call, so no state carries over between calls.
      IDbBinaryFormatter parentBinaryFormatter = 
        new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parentBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      var byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
      var dbDataValidRangeByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(
        m_primitiveFormatterFactory, byteFormatter);
      var enumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LowPathOverheadByteId>();
      // Reads a map from each overhead byte ID, stored as one enum byte, to a DbDataValidRange of
      // byte. The entries go into the existing OverheadByteValues collection; the property itself
      // is never reassigned.
      IDbBinaryFormatter dictionaryDataValidRoverFormatter =
        new DictionaryContainerBinaryFormatter<LowPathOverheadByteId, DbDataValidRange<byte>>(
          m_primitiveFormatterFactory, enumBinaryFormatter, dbDataValidRangeByteFormatter);
      dictionaryDataValidRoverFormatter.Deserialize(derivedType.OverheadByteValues, reader, serializationConfiguration,  polymorphicFormatter);
      // A second map with the same keys but a plain byte per ID, matching the default values that
      // Serialize writes after the ranges.
      IDbBinaryFormatter dictionaryByteFormatter = new DictionaryBinaryFormatter<LowPathOverheadByteId, byte>(
        m_primitiveFormatterFactory, enumBinaryFormatter, byteFormatter);
      dictionaryByteFormatter.Deserialize(derivedType.OverheadByteDefaultValues, reader, serializationConfiguration, polymorphicFormatter);

      var vtSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<VtSignalLabel>();
      // The last part is a data-valid list of VtSignalLabel values, each stored as one enum byte.
      IDbBinaryFormatter dataValidListFormatter = new DbDataValidListBinaryFormatter<VtSignalLabel>(
        m_primitiveFormatterFactory, vtSignalLabelFormatter);
      dataValidListFormatter.Deserialize(derivedType.PathSignalLabel, reader, serializationConfiguration, polymorphicFormatter);
    }

    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      var derivedType = obj as DbLpOhInjection;
      if (derivedType == null)
      {
        Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbLpOhInjection", (object) obj.GetType())));
      }
      // Uses the same order as Deserialize: parent fields, value ranges, default values, then the
      // signal label list.
      IDbBinaryFormatter parentBinaryFormatter = 
        new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parentBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      var byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
      var dbDataValidRangeByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(
        m_primitiveFormatterFactory, byteFormatter);
      var enumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LowPathOverheadByteId>();
      IDbBinaryFormatter dictionaryDataValidRoverFormatter =
        new DictionaryContainerBinaryFormatter<LowPathOverheadByteId, DbDataValidRange<byte>>(
          m_primitiveFormatterFactory, enumBinaryFormatter, dbDataValidRangeByteFormatter);
      dictionaryDataValidRoverFormatter.Serialize(derivedType.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
      IDbBinaryFormatter dictionaryByteFormatter = new DictionaryBinaryFormatter<LowPathOverheadByteId, byte>(
        m_primitiveFormatterFactory, enumBinaryFormatter, byteFormatter);
      dictionaryByteFormatter.Serialize(derivedType.OverheadByteDefaultValues, writer, serializationConfiguration, polymorphicFormatter);

      var vtSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<VtSignalLabel>();
      IDbBinaryFormatter dataValidListFormatter = new DbDataValidListBinaryFormatter<VtSignalLabel>(
        m_primitiveFormatterFactory, vtSignalLabelFormatter);
      dataValidListFormatter.Serialize(derivedType.PathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
    }

    #endregion

    #region IDbLpOhInjectionCommand Members

    public ISerializedCommand CreatePathSignalLabelCommand(VtSignalLabel pathSignalLabel)
    {
      // Each command writer gets this object ID and its own constant: 200 here, 201 and 202 below.
      // This keeps the three commands distinct.
      var writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
      // The label enum is cast to a byte and written as a single byte.
      writer.Write((byte)pathSignalLabel);
      return writer.Command;
    }

    public ISerializedCommand CreateSetOverheadByteValueCommand(LowPathOverheadByteId byteId, byte byteValue)
    {
      var writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
      // The ID byte comes first, then the value byte. For an ID cast to 3 and a value of 0x40, the
      // bytes written are 03 then 40.
      writer.Write((byte)byteId);
      writer.Write(byteValue);
      return writer.Command;
    }

    public ISerializedCommand CreateRestoreOhByteDefaultValueCommand(LowPathOverheadByteId byteId)
    {
      // Only the ID byte is written; a restore sends no value.
      var writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
      writer.Write((byte)byteId);
      return writer.Command;
    }

    #endregion
  }

}
