/*
 * Converts a DbTcmConfigurationCoupled object to and from a binary stream, and builds commands
 * that set its two boolean fields remotely. In the binary form, the base object comes first
 * through DbObjectBinaryFormatter, then TcmEnable, then Supported, and no field names or section
 * markers appear between them. Both the object formatting and the commands are tied to the object
 * ID given to the constructor.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbTcmConfigurationCoupledBinaryFormatter : IDbTcmConfigurationCoupledCommand, IDbObjectBinaryFormatter<DbTcmConfigurationCoupled>
    {
      #region Constructor

      /// <summary>
      /// Both arguments are required and checked through Guard.ThrowIfParamNull. The object ID is
      /// passed to the parent formatter and to each command writer.
      /// </summary>
      public DbTcmConfigurationCoupledBinaryFormatter (IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
      {
        Guard.ThrowIfParamNull(objectID, "objectID");
        Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
        m_dbObjectID = objectID;
        m_primitiveFormatterFactory = primitiveFormatterFactory;
      }
      #endregion

      #region IDbObjectFormatter Members

      IDbObject IDbObjectFormatter.CreateDbObject() { return new DbTcmConfigurationCoupled(); }

      DbTcmConfigurationCoupled IDbObjectFormatter<DbTcmConfigurationCoupled>.CreateDbObject() { return new DbTcmConfigurationCoupled(); }
      #endregion

      #region IDbBinaryFormatter Members

      /// <summary>
      /// The reader is not consulted; the object is always created empty.
      /// </summary>
      object IDbBinaryFormatter.CreateObject (IDbBinaryReader reader) { return new DbTcmConfigurationCoupled(); }

      void IDbBinaryFormatter.Deserialize (object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
        DbTcmConfigurationCoupled newObj = obj as DbTcmConfigurationCoupled;
        if (newObj == null) {
          Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmConfigurationCoupled", obj.GetType())));
        }

        IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
        // The base part is read first, because Serialize writes it first.
        parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

        // Initialize the primitive formatter for boolean values
        IPrimitiveBinaryFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
        // A single bool DbData formatter handles both fields, since they share a type.
        IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);

        // Fields are read by position only, so this order has to stay identical to the write order
        // in Serialize. Swapping either side would put the TcmEnable value into Supported, and the
        // reverse.
        dbDataFormatter.Deserialize(newObj.TcmEnable, reader, serializationConfiguration, polymorphicFormatter);
        dbDataFormatter.Deserialize(newObj.Supported, reader, serializationConfiguration, polymorphicFormatter);
      }

      void IDbBinaryFormatter.Serialize (object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
        DbTcmConfigurationCoupled dbObject = obj as DbTcmConfigurationCoupled;
        if (dbObject == null) {
          Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmConfigurationCoupled", obj.GetType())));
        }

        IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
        // Same sequence as in Deserialize: parent, then TcmEnable, then Supported.
        parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        
        // Initialize the primitive formatter for boolean values
        IPrimitiveBinaryFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
        IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);

        dbDataFormatter.Serialize(dbObject.TcmEnable, writer, serializationConfiguration, polymorphicFormatter);
        dbDataFormatter.Serialize(dbObject.Supported, writer, serializationConfiguration, polymorphicFormatter);
      }

      #endregion // IDbBinaryFormatter Members

      #region IDbTcmConfigurationCoupledCommand Members

      /// <summary>
      /// The command carries the object ID and the method ID 0, followed by the bool value. The two
      /// command builders differ only in their method ID.
      /// </summary>
      public ISerializedCommand CreateTcmEnableCommand(bool tcmEnable)
      {
        DbCommandBinaryWriter cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, s_tcmEnableMethodID);
        cmdWriter.Write(tcmEnable);
        return cmdWriter.Command;
      }

      public ISerializedCommand CreateSupportedCommand(bool supported)
      {
        DbCommandBinaryWriter cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, s_supportedMethodID);
        cmdWriter.Write(supported);
        return cmdWriter.Command;
      }

      #endregion // IDbTcmConfigurationCoupledCommand Members

      #region Member Data

      private readonly IDbObjectID m_dbObjectID;
      private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

      /// <summary>
      /// The method IDs pick the field a command targets: 0 for TcmEnable and 1 for Supported.
      /// </summary>
      private const uint s_tcmEnableMethodID      = 0;
      private const uint s_supportedMethodID      = 1;
      #endregion
  }
}
