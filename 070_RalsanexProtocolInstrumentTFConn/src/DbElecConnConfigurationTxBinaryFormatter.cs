/*
 * Converts a transmit-side electrical connector configuration to and from the database binary
 * stream, and builds the command that changes its Lbo setting. Both directions delegate the fields
 * shared with the coupled configuration to the coupled formatter first, then handle Lbo as a
 * valid-list of one-byte enum values. Reads and writes therefore use the same layout: coupled
 * fields, then Lbo. The stored object ID targets both nested formatters and outgoing commands.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbElecConnConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbElecConnConfigurationTx>, IDbElecConnConfigurationTxCommand
    {
        /// <summary>
        /// Stamped on the Lbo command and passed to the coupled formatter so both refer to the same
        /// database object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbElecConnConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnConfigurationTx();
        }

        DbElecConnConfigurationTx IDbObjectFormatter<DbElecConnConfigurationTx>.CreateDbObject()
        {
            return new DbElecConnConfigurationTx();
        }

        /// <summary>
        /// Returns a fresh object without consuming input; the caller then passes it to Deserialize
        /// to populate it.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbElecConnConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbElecConnConfigurationTx dbObject = obj as DbElecConnConfigurationTx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationTx", obj.GetType())));
            }

            // Reading the coupled part first moves the reader past the shared fields, so the Lbo
            // read starts at the right offset.
            IDbBinaryFormatter parentFormatter = new DbElecConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var LboBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalLbo>();
            // Lbo is wrapped as a valid-list value whose items are one-byte enum codes, and the
            // existing Lbo object receives the decoded data.
            IDbBinaryFormatter LboFormatter = new DbDataValidListBinaryFormatter<ElectricalLbo>(m_primitiveFormatterFactory, LboBinaryFormatter);
            LboFormatter.Deserialize(dbObject.Lbo, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            DbElecConnConfigurationTx dbObject = obj as DbElecConnConfigurationTx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationTx", obj.GetType())));
            }

            // Must stay in step with Deserialize: writing Lbo before the coupled fields, or adding
            // a field on one side only, would break round-tripping.
            IDbBinaryFormatter parentFormatter = new DbElecConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            var LboBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalLbo>();
            IDbBinaryFormatter LboFormatter = new DbDataValidListBinaryFormatter<ElectricalLbo>(m_primitiveFormatterFactory, LboBinaryFormatter);
            LboFormatter.Serialize(dbObject.Lbo, writer, serializationConfiguration, polymorphicFormatter);
        }

        public ISerializedCommand CreateLboCommand(ElectricalLbo lbo)
        {
            // The payload is one byte holding the enum's numeric value; for example, an Lbo value
            // of 3 is sent as 0x03 after the object ID and Lbo command ID.
            var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)TF_API_COMMAND_ID.TF_API_ID_TX_CONFIG_LBO);
            commandWriter.Write((byte)lbo);
            return commandWriter.Command;
        }
    }
}
