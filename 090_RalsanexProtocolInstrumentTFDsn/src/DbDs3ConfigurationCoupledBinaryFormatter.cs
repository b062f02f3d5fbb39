using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
  /// <summary>
  /// Besides formatting, this class implements the command factory used by the controller, so the
  /// framing byte of a command uses the same byte-sized enum encoding as the stored data.
  /// </summary>
  public class DbDs3ConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<DbDs3ConfigurationCoupled>, IDbDs3ConfigurationCoupledCommand {
    /// <summary>id of object factory encapsulated</summary>
    private readonly IDbObjectID m_dbObjectID;
    /// <summary>primitive formatter factory for creating further binary formatters</summary>
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    /// <summary>initializes the DbDs3ConfigurationCoupledBinaryFormatter instance</summary>
    /// <param name="primitiveFormatterFactory">primitive formatter factory for creating further binary formatters</param>
    /// <param name="objectID">ID of DbObjectFactory</param>
    /// <exception cref="FailedParamNull">objectID or primitiveFormatterFactory is null</exception>
    public DbDs3ConfigurationCoupledBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID) {
      Guard.ThrowIfParamNull(objectID, "objectID");
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }



    /// <summary>creates DbObject instance</summary>
    /// <returns>created DbObject instance</returns>
    IDbObject IDbObjectFormatter.CreateDbObject() {
      return new DbDs3ConfigurationCoupled();
    }



    DbDs3ConfigurationCoupled IDbObjectFormatter<DbDs3ConfigurationCoupled>.CreateDbObject() {
      return new DbDs3ConfigurationCoupled();
    }



    /// <summary>creates serializable object instance</summary>
    /// <param name="reader">IDbBinaryReader object</param>
    /// <returns>created object instance</returns>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
      return new DbDs3ConfigurationCoupled();
    }

    /// <summary>deserializes object instance</summary>
    /// <param name="obj">object to deserialize</param>
    /// <param name="reader">IDbBinaryReader to read serialized data from</param>
    /// <param name="serializationConfiguration">configuration properties for understanding the configuration of the writer</param>
    /// <param name="polymorphicFormatter">IPolymorphicFormatter for serializing DbObjectID and DbObjectRef</param>
    /// <exception cref="InvalidCastException">if object cannot be casted into expected data type</exception>
    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
      DbDs3ConfigurationCoupled dbDs3ConfigurationCoupled = obj as DbDs3ConfigurationCoupled;
      if (dbDs3ConfigurationCoupled == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationCoupled", obj.GetType())));
      // The common DbObject fields lead the stream and must be handled before Framing and
      // FeacEnable, in the same order in Serialize.
      IDbBinaryFormatter dbObjectInfoBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      dbObjectInfoBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
      // Framing is stored as a single byte, so Ds3Framing values must fit in 0 to 255 to
      // round-trip.
      IPrimitiveBinaryFormatter<Ds3Framing> ds3FramingBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3Framing>();
      // Framing is kept with a valid-list formatter, whereas FeacEnable uses the plain DbData
      // formatter.
      IDbBinaryFormatter dbDs3FramingBinaryFormatter = new DbDataValidListBinaryFormatter<Ds3Framing>(m_primitiveFormatterFactory, ds3FramingBinaryFormatter);
      dbDs3FramingBinaryFormatter.Deserialize(dbDs3ConfigurationCoupled.Framing, reader, serializationConfiguration, polymorphicFormatter);
      IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
      IDbBinaryFormatter feacEnableBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
      // FeacEnable is the last field, and Serialize writes it last as well.
      feacEnableBinaryFormatter.Deserialize(dbDs3ConfigurationCoupled.FeacEnable, reader, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>serializes object instance</summary>
    /// <param name="obj">object to serialize</param>
    /// <param name="writer">IDbBinaryWriter to write serialized data to</param>
    /// <param name="serializationConfiguration">configuration properties for understanding the configuration of the reader</param>
    /// <param name="polymorphicFormatter">IPolymorphicFormatter for serializing DbObjectID and DbObjectRef</param>
    /// <exception cref="InvalidCastException">if object cannot be casted into expected data type</exception>
    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
      DbDs3ConfigurationCoupled dbDs3ConfigurationCoupled = obj as DbDs3ConfigurationCoupled;
      if (dbDs3ConfigurationCoupled == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationCoupled", obj.GetType())));
      IDbBinaryFormatter dbObjectInfoBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      dbObjectInfoBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      IPrimitiveBinaryFormatter<Ds3Framing> ds3FramingBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3Framing>();
      IDbBinaryFormatter dbDs3FramingBinaryFormatter = new DbDataValidListBinaryFormatter<Ds3Framing>(m_primitiveFormatterFactory, ds3FramingBinaryFormatter);
      dbDs3FramingBinaryFormatter.Serialize(dbDs3ConfigurationCoupled.Framing, writer, serializationConfiguration, polymorphicFormatter);
      IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
      IDbBinaryFormatter feacEnableBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
      feacEnableBinaryFormatter.Serialize(dbDs3ConfigurationCoupled.FeacEnable, writer, serializationConfiguration, polymorphicFormatter);
    }



    public ISerializedCommand CreateFramingCommand(Ds3Framing framing) {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, IDbObjectController_Ds3ConfigurationCoupled.CommandID_Framing);
      // This cast must use the same byte encoding as CreateEnumByteBinaryFormatter for Framing, or
      // the command and the stored value will disagree.
      writer.Write((byte)framing); // framing
      return writer.Command;
    }
  }
}
