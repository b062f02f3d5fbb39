/*
 * Converts a receive-side electrical connector configuration to and from the database binary
 * stream, and builds the command that changes its termination mode. Serialize and Deserialize
 * first pass the whole object to the coupled-configuration formatter and then handle
 * TerminationMode. As a result the shared fields come before the termination value in the stream,
 * and both directions must keep that order. The object ID and primitive formatter factory given at
 * construction are reused by every formatter and command built here.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbElecConnConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<DbElecConnConfigurationRx>, IDbElecConnConfigurationRxCommand
    {
        /// <summary>
        /// Identifies the database object; it is handed to the coupled formatter and stamped on
        /// every command so the command is routed to this object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbElecConnConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Each of the three factory methods returns a new, empty object for Deserialize to fill;
        /// CreateObject does not read anything from the reader.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnConfigurationRx();
        }

        DbElecConnConfigurationRx IDbObjectFormatter<DbElecConnConfigurationRx>.CreateDbObject()
        {
            return new DbElecConnConfigurationRx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbElecConnConfigurationRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbElecConnConfigurationRx dbObject = obj as DbElecConnConfigurationRx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationRx", obj.GetType())));
            }

            // The coupled formatter is built on each call with the same factory and ID and reads
            // the fields shared with the coupled configuration; it has to run before the
            // termination mode read because both consume the stream from its current position.
            IDbBinaryFormatter parentFormatter = new DbElecConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var TerminationModeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalTerminationMode>();
            // The termination mode is read as a valid-list value whose items are one-byte enum
            // codes, into the existing TerminationMode object rather than as a returned value.
            IDbBinaryFormatter TerminationModeFormatter = new DbDataValidListBinaryFormatter<ElectricalTerminationMode>(m_primitiveFormatterFactory, TerminationModeBinaryFormatter);
            TerminationModeFormatter.Deserialize(dbObject.TerminationMode, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            DbElecConnConfigurationRx dbObject = obj as DbElecConnConfigurationRx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationRx", obj.GetType())));
            }

            // Writing mirrors Deserialize, with coupled fields first and termination mode second;
            // changing the order on only one side would misalign every later read.
            IDbBinaryFormatter parentFormatter = new DbElecConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            var TerminationModeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalTerminationMode>();
            IDbBinaryFormatter TerminationModeFormatter = new DbDataValidListBinaryFormatter<ElectricalTerminationMode>(m_primitiveFormatterFactory, TerminationModeBinaryFormatter);
            TerminationModeFormatter.Serialize(dbObject.TerminationMode, writer, serializationConfiguration, polymorphicFormatter);
        }

        public ISerializedCommand CreateTerminationModeCommand(ElectricalTerminationMode terminationMode)
        {
            // The command carries this object's ID, the termination command ID and a one-byte
            // payload holding the enum's numeric value; for example, a mode whose value is 2 is
            // sent as the single byte 0x02.
            var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)TF_API_COMMAND_ID.TF_API_ID_TX_RX_CONFIG_TERMINATION);
            commandWriter.Write((byte)terminationMode);
            return commandWriter.Command;
        }
    }
}
