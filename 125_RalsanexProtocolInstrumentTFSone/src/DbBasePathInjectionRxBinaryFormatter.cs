/*
 * Reads and writes a DbBasePathInjectionRx entity as binary data, and builds serialized commands
 * that each change one of its settings. Serialize and Deserialize first handle the shared object
 * part through DbObjectBinaryFormatter. They then handle the entity's fields in a fixed order:
 * trace messages, default-trace flags, expected trace format, TIM status, expected path signal
 * label, PLM status and the copy-trace operation state. The two methods must keep that order
 * identical, or data written by one is read back into the wrong fields by the other. Each command
 * builder opens a DbCommandBinaryWriter for the stored object ID with its own command number and
 * writes the arguments. The two readonly fields are the only state; every formatter is built anew
 * on each call.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbBasePathInjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbBasePathInjectionRx>, IDbBasePathInjectionRxCommand
    {
        /// <summary>
        /// Identifies the entity; it is given to the base-object formatter and to every command
        /// writer.
        /// </summary>
        readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Supplies the primitive formatters from which every composite formatter below is
        /// assembled.
        /// </summary>
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Guard rejects a null object ID or factory, so both fields are always set after
        /// construction.
        /// </summary>
        public DbBasePathInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        
        /// <summary>
        /// The three creation methods each return a fresh entity; its field values arrive only
        /// through a later Deserialize call.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBasePathInjectionRx();
        }
        
        DbBasePathInjectionRx IDbObjectFormatter<DbBasePathInjectionRx>.CreateDbObject()
        {
            return new DbBasePathInjectionRx();
        }
        
        /// <summary>
        /// The reader is not consulted; nothing is read from the stream when the object is created.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbBasePathInjectionRx();
        }
        
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of any other type makes Guard throw an InvalidCastException that names the
            // actual type.
            DbBasePathInjectionRx dbEntity = obj as DbBasePathInjectionRx;
            if (dbEntity == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjectionRx", obj.GetType())));
            }
            
            // The shared DbObject part comes first in the stream, so the reader is positioned past
            // it before the entity's own fields are read.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
            // The key formatter is built from CreateEnumByteBinaryFormatter, and each value is a
            // DbData wrapped around a StringContainerT50. The result is read into the entity's
            // existing ExpectedTraceMessages instance.
            IDbBinaryFormatter stringContainerT50Formatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter stringContainerDataFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerT50Formatter);
            IPrimitiveBinaryFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            IDbBinaryFormatter stringContainerDictionaryDataFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, traceFormatFormatter, stringContainerDataFormatter);
            stringContainerDictionaryDataFormatter.Deserialize(dbEntity.ExpectedTraceMessages, reader, serializationConfiguration, polymorphicFormatter);
            
            // The same TraceFormat key formatter is reused, so both dictionaries encode their keys
            // identically.
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            IDbBinaryFormatter boolDictionaryDataFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, traceFormatFormatter, boolDataFormatter);
            boolDictionaryDataFormatter.Deserialize(dbEntity.UseDefaultTraceIndicators, reader, serializationConfiguration, polymorphicFormatter);
            
            // TraceFormat is read through DbDataValidListBinaryFormatter, unlike the plain DbData
            // wrapper used for the bool fields.
            IDbBinaryFormatter traceFormatDataFormatter = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);
            traceFormatDataFormatter.Deserialize(dbEntity.ExpectedTraceFormat, reader, serializationConfiguration, polymorphicFormatter);
            // One boolDataFormatter serves both TimMonitoringStatus and PlmMonitoringStatus, but
            // each one is read at its own position in the sequence.
            boolDataFormatter.Deserialize(dbEntity.TimMonitoringStatus, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<PathSignalLabel> pathSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PathSignalLabel>();
            IDbBinaryFormatter pathSignalLabelDataFormatter = new DbDataValidListBinaryFormatter<PathSignalLabel>(m_primitiveFormatterFactory, pathSignalLabelFormatter);
            pathSignalLabelDataFormatter.Deserialize(dbEntity.ExpectedPathSignalLabel, reader, serializationConfiguration, polymorphicFormatter);
            boolDataFormatter.Deserialize(dbEntity.PlmMonitoringStatus, reader, serializationConfiguration, polymorphicFormatter);
            // The copy-trace operation's state is the last field, so it is read only after every
            // other field has been consumed.
            IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter operationStateDataFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            operationStateDataFormatter.Deserialize(dbEntity.CopyTraceFromReceivedOperation, reader, serializationConfiguration, polymorphicFormatter);
        }
        
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbBasePathInjectionRx dbEntity = obj as DbBasePathInjectionRx;
            if (dbEntity == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjectionRx", obj.GetType())));
            }
            
            // Written first so that Deserialize, which reads the base part first, finds it at the
            // same position.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            
            // Mirrors Deserialize step for step: same formatter types, same targets, same order.
            IDbBinaryFormatter stringContainerT50Formatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter stringContainerDataFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerT50Formatter);
            IPrimitiveBinaryFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            IDbBinaryFormatter stringContainerDictionaryDataFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, traceFormatFormatter, stringContainerDataFormatter);
            stringContainerDictionaryDataFormatter.Serialize(dbEntity.ExpectedTraceMessages, writer, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            IDbBinaryFormatter boolDictionaryDataFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, traceFormatFormatter, boolDataFormatter);
            boolDictionaryDataFormatter.Serialize(dbEntity.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);
            // From here on the order must match Deserialize: trace format, TIM status, signal
            // label, PLM status, then operation state.
            IDbBinaryFormatter traceFormatDataFormatter = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);
            traceFormatDataFormatter.Serialize(dbEntity.ExpectedTraceFormat, writer, serializationConfiguration, polymorphicFormatter);
            boolDataFormatter.Serialize(dbEntity.TimMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<PathSignalLabel> pathSignalLabelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PathSignalLabel>();
            IDbBinaryFormatter pathSignalLabelDataFormatter = new DbDataValidListBinaryFormatter<PathSignalLabel>(m_primitiveFormatterFactory, pathSignalLabelFormatter);
            pathSignalLabelDataFormatter.Serialize(dbEntity.ExpectedPathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
            boolDataFormatter.Serialize(dbEntity.PlmMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter operationStateDataFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            operationStateDataFormatter.Serialize(dbEntity.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
        }
        
        /// <summary>
        /// The enum is cast to a single byte, matching the byte-sized enum encoding used for
        /// TraceFormat in the full serialization.
        /// </summary>
        public ISerializedCommand CreateExpectedTraceFormatCommand(TraceFormat expectedTraceFormat)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
            writer.Write((byte)expectedTraceFormat);
            return writer.Command;
        }
        
        /// <summary>
        /// The payload is only the bool, written straight through the command writer.
        /// </summary>
        public ISerializedCommand CreateTimMonitoringStatusCommand(bool timMonitoringStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
            writer.Write(timMonitoringStatus);
            return writer.Command;
        }
        
        /// <summary>
        /// PathSignalLabel is likewise cast to one byte, as in its byte enum formatter.
        /// </summary>
        public ISerializedCommand CreateExpectedPathSignalLabelCommand(PathSignalLabel expectedPathSignalLabel)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
            writer.Write((byte)expectedPathSignalLabel);
            return writer.Command;
        }
        
        public ISerializedCommand CreatePlmMonitoringStatusCommand(bool plmMonitoringStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203);
            writer.Write(plmMonitoringStatus);
            return writer.Command;
        }
        
        /// <summary>
        /// The payload is the TraceFormat key as one byte, followed by the message. This lets one
        /// entry of ExpectedTraceMessages be set without resending the whole dictionary.
        /// </summary>
        public ISerializedCommand CreateSetExpectedTraceMessageCommand(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 204);
            writer.Write((byte)traceFormat);
            // The message is written with DbSerializationConfiguration.WithoutStates and a null
            // polymorphic formatter, not with the caller-supplied settings used by Serialize.
            IDbBinaryFormatter stringContainerT50Formatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            stringContainerT50Formatter.Serialize(expectedTraceMessage, writer, DbSerializationConfiguration.WithoutStates, null);
            return writer.Command;
        }
        
        /// <summary>
        /// This command carries no payload; the object ID and the command number are all that is
        /// sent.
        /// </summary>
        public ISerializedCommand CreateCopyTraceFromReceivedCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 205);
            return writer.Command;
        }
    }
}
