/*
 * Converts a DbLpInjectionRx object to and from a binary stream, and builds the single-field
 * commands that change it. Serialize and Deserialize first hand the shared object header to
 * DbObjectBinaryFormatter. They then walk seven fields in one fixed order, building a formatter
 * for each field from the primitive formatter factory: enums as bytes, plus boolean,
 * string-container, dictionary and list wrappers. The command methods write a command ID and its
 * payload into a DbCommandBinaryWriter bound to the same object ID. Formatters are built anew on
 * each call and are not kept in fields, so the only state is the two constructor values.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Acts as both the whole-object formatter and the per-field command factory, so the controller
    /// and the database layer share one object ID and one primitive factory.
    /// </summary>
    public class DbLpInjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbLpInjectionRx>, IDbLpInjectionRxCommand
    {
        /// <summary>
        /// Object identity used for the serialized header and stamped on every command this class
        /// builds.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are required; a null for either makes Guard throw before any field is
        /// assigned.
        /// </summary>
        public DbLpInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The two CreateDbObject versions and CreateObject each return a new, empty
        /// DbLpInjectionRx; filling it is left to Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            DbLpInjectionRx dbObject = new DbLpInjectionRx();
            return dbObject;
        }
        DbLpInjectionRx IDbObjectFormatter<DbLpInjectionRx>.CreateDbObject()
        {
            DbLpInjectionRx dbObject = new DbLpInjectionRx();
            return dbObject;
        }

        /// <summary>
        /// The reader is not consulted: the instance is created first, and its fields are read
        /// afterwards by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            DbLpInjectionRx dbObject = new DbLpInjectionRx();
            return dbObject;
        }

        /// <summary>
        /// Reads into the containers the object's properties already hold and never assigns the
        /// properties themselves. The read order below must mirror Serialize exactly, because each
        /// formatter consumes the next bytes from the same reader. Reordering, adding or removing a
        /// step here without the same change in Serialize shifts every later field.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLpInjectionRx dbLpInjectionRx = obj as DbLpInjectionRx;
            // An object of any other type is rejected with an InvalidCastException that names its
            // runtime type.
            if (dbLpInjectionRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjectionRx", obj.GetType())));
            }
            // The common database-object part comes first in the stream, ahead of all
            // type-specific fields.
            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter stringContainerT50BinaryFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            // Wraps the string formatter in a DbData container formatter, so each dictionary value
            // is handled as a DbData string container rather than a bare string.
            IDbBinaryFormatter dbDataStringContainerT50BinaryFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerT50BinaryFormatter);
            IPrimitiveBinaryFormatter<TraceFormat> enumTraceFormatBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            // ExpectedTraceMessages is a dictionary keyed by trace format: each key is written as
            // an enum byte and each value as a DbData string container.
            IDbBinaryFormatter dbDictionaryTraceFormatToStringContainerT50BinaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, enumTraceFormatBinaryFormatter, dbDataStringContainerT50BinaryFormatter);
            dbDictionaryTraceFormatToStringContainerT50BinaryFormatter.Deserialize(dbLpInjectionRx.ExpectedTraceMessages, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This boolean formatter is used three times: for the dictionary values below, and for
            // TimMonitoringStatus and PlmMonitoringStatus.
            IDbBinaryFormatter dbBooleanBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolBinaryFormatter);
            IDbBinaryFormatter dbDictionaryTraceFormatToboolBinaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, enumTraceFormatBinaryFormatter, dbBooleanBinaryFormatter);
            dbDictionaryTraceFormatToboolBinaryFormatter.Deserialize(dbLpInjectionRx.UseDefaultTraceIndicators, reader, serializationConfiguration, polymorphicFormatter);
            // The trace-format enum formatter built for the dictionary keys is reused here for the
            // single ExpectedTraceFormat value, through a valid-list wrapper.
            IDbBinaryFormatter dbDataTraceFormatBinaryFormatter = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, enumTraceFormatBinaryFormatter);
            dbDataTraceFormatBinaryFormatter.Deserialize(dbLpInjectionRx.ExpectedTraceFormat, reader, serializationConfiguration, polymorphicFormatter);
            // From here the order is TimMonitoringStatus, ExpectedPathSignalLabel,
            // PlmMonitoringStatus, then CopyTraceFromReceivedOperation.
            dbBooleanBinaryFormatter.Deserialize(dbLpInjectionRx.TimMonitoringStatus, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<VtSignalLabel> enumVtSignalLabelBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<VtSignalLabel>();
            IDbBinaryFormatter dbDataVtPathSignalLabelBinaryFormatter = new DbDataValidListBinaryFormatter<VtSignalLabel>(m_primitiveFormatterFactory, enumVtSignalLabelBinaryFormatter);
            dbDataVtPathSignalLabelBinaryFormatter.Deserialize(dbLpInjectionRx.ExpectedPathSignalLabel, reader, serializationConfiguration, polymorphicFormatter);
            dbBooleanBinaryFormatter.Deserialize(dbLpInjectionRx.PlmMonitoringStatus, reader, serializationConfiguration, polymorphicFormatter);
            // CopyTraceFromReceivedOperation is an OperationState container and is the last field
            // in the stream.
            IDbBinaryFormatter operationStateBinaryFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataOperationStateBinaryFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateBinaryFormatter);
            dbDataOperationStateBinaryFormatter.Deserialize(dbLpInjectionRx.CopyTraceFromReceivedOperation, reader, serializationConfiguration, polymorphicFormatter);
        }
        /// <summary>
        /// Writes the same sequence Deserialize reads: header, ExpectedTraceMessages,
        /// UseDefaultTraceIndicators, ExpectedTraceFormat, TimMonitoringStatus,
        /// ExpectedPathSignalLabel, PlmMonitoringStatus, CopyTraceFromReceivedOperation. A change
        /// on one side has to be matched on the other.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLpInjectionRx dbLpInjectionRx = obj as DbLpInjectionRx;
            if (dbLpInjectionRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjectionRx", obj.GetType())));
            }
            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter stringContainerT50BinaryFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataStringContainerT50BinaryFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerT50BinaryFormatter);
            IPrimitiveBinaryFormatter<TraceFormat> enumTraceFormatBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            IDbBinaryFormatter dbDictionaryTraceFormatToStringContainerT50BinaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, enumTraceFormatBinaryFormatter, dbDataStringContainerT50BinaryFormatter);
            dbDictionaryTraceFormatToStringContainerT50BinaryFormatter.Serialize(dbLpInjectionRx.ExpectedTraceMessages, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbBooleanBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolBinaryFormatter);
            IDbBinaryFormatter dbDictionaryTraceFormatToboolBinaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, enumTraceFormatBinaryFormatter, dbBooleanBinaryFormatter);
            dbDictionaryTraceFormatToboolBinaryFormatter.Serialize(dbLpInjectionRx.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter dbDataTraceFormatBinaryFormatter = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, enumTraceFormatBinaryFormatter);
            dbDataTraceFormatBinaryFormatter.Serialize(dbLpInjectionRx.ExpectedTraceFormat, writer, serializationConfiguration, polymorphicFormatter);
            dbBooleanBinaryFormatter.Serialize(dbLpInjectionRx.TimMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<VtSignalLabel> enumVtSignalLabelBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<VtSignalLabel>();
            IDbBinaryFormatter dbDataVtPathSignalLabelBinaryFormatter = new DbDataValidListBinaryFormatter<VtSignalLabel>(m_primitiveFormatterFactory, enumVtSignalLabelBinaryFormatter);
            dbDataVtPathSignalLabelBinaryFormatter.Serialize(dbLpInjectionRx.ExpectedPathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
            dbBooleanBinaryFormatter.Serialize(dbLpInjectionRx.PlmMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter operationStateBinaryFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataOperationStateBinaryFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateBinaryFormatter);
            dbDataOperationStateBinaryFormatter.Serialize(dbLpInjectionRx.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Command 200 carries one byte, the TraceFormat value cast to byte, which is the same
        /// enum-as-byte encoding Serialize uses for this field. Each factory method below uses its
        /// own ID, from 200 to 205.
        /// </summary>
        public ISerializedCommand CreateExpectedTraceFormatCommand(TraceFormat expectedTraceFormat)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200u);
            writer.Write((byte)expectedTraceFormat);
            return writer.Command;
        }

        /// <summary>
        /// Command 201 carries the TIM monitoring flag, written as a single boolean.
        /// </summary>
        public ISerializedCommand CreateTimMonitoringStatusCommand(bool timMonitoringStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201u);
            writer.Write((bool)timMonitoringStatus);
            return writer.Command;
        }

        /// <summary>
        /// Command 202 carries the VtSignalLabel as one byte; a value that does not fit in a byte
        /// loses its high bits in the cast.
        /// </summary>
        public ISerializedCommand CreateExpectedPathSignalLabelCommand(VtSignalLabel expectedPathSignalLabel)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202u);
            writer.Write((byte)expectedPathSignalLabel);
            return writer.Command;
        }

        /// <summary>
        /// Command 203 carries the PLM monitoring flag as a boolean.
        /// </summary>
        public ISerializedCommand CreatePlmMonitoringStatusCommand(bool plmMonitoringStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203u);
            writer.Write((bool)plmMonitoringStatus);
            return writer.Command;
        }

        /// <summary>
        /// Command 204 writes the trace-format byte first and the message second, so the key comes
        /// before its value, as in the ExpectedTraceMessages dictionary.
        /// </summary>
        public ISerializedCommand CreateSetExpectedTraceMessageCommand(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 204u);
            writer.Write((byte) traceFormat);
            IDbBinaryFormatter dbBinaryFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            // The command writer goes to the same string formatter used for full serialization,
            // with the WithoutStates configuration and no polymorphic formatter.
            dbBinaryFormatter.Serialize(expectedTraceMessage, writer, DbSerializationConfiguration.WithoutStates, null);
            return writer.Command;
        }

        /// <summary>
        /// Command 205 has no payload; the object ID and the command ID are all it carries.
        /// </summary>
        public ISerializedCommand CreateCopyTraceFromReceivedCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 205u);
            return writer.Command;
        }
    }
}
