/*
 * Converts a DS3 FEAC injection database object to and from a binary stream, and builds the
 * single-setting commands that change it on the instrument. Serialize and Deserialize walk the
 * same fixed sequence: the common database object header, then eight setting fields, then two
 * operation-state containers. Each field is wrapped in a database formatter (valid-list,
 * valid-range, plain data or container) around a primitive formatter from the shared factory. Both
 * directions must keep the same field order, or every field after the first mismatch is read from
 * the wrong bytes. The Create...Command methods each pair the object ID with a command code from
 * 200 to 209 and an optional one-value payload.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// One class plays two roles: the stream formatter for the whole object and the factory behind
    /// IDbDs3FeacInjectionCommand for single-setting commands.
    /// </summary>
    public class DbDs3FeacInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbDs3FeacInjection>, IDbDs3FeacInjectionCommand
    {
        /// <summary>
        /// Given to the base object formatter in both directions, and stamped into every command
        /// writer so each command addresses this object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// Supplies every primitive formatter used here, and is also passed on to each wrapping
        /// database formatter.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbDs3FeacInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID) 
        {
            // Both dependencies are checked here because every method below uses them without
            // checking again.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation methods return a new empty object; its fields are filled in only when
        /// Deserialize is called on it afterwards.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() 
        {
            return new DbDs3FeacInjection();
        }
        
        DbDs3FeacInjection IDbObjectFormatter<DbDs3FeacInjection>.CreateDbObject() 
        {
            return new DbDs3FeacInjection();
        }

        /// <summary>
        /// The reader is not consulted, because the object's type is fixed and nothing needs to be
        /// read before the instance exists.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) 
        {
            return new DbDs3FeacInjection();
        }

        /// <summary>
        /// Reads the fields into the existing child members of dbObject, in exactly the order
        /// Serialize writes them.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) 
        {
            DbDs3FeacInjection dbObject = obj as DbDs3FeacInjection;
            // Anything other than a DbDs3FeacInjection is rejected via Guard.Throw, before any
            // bytes are read from the stream.
            if (dbObject == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3FeacInjection", obj.GetType())));
            }

            // The common object header comes first in the stream, ahead of any FEAC-specific
            // field.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3FeacAlarmType> manualAlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacAlarmType>();
            // Enum values travel as a single byte, inside the valid-list wrapper that
            // DbDataValidListBinaryFormatter provides.
            IDbBinaryFormatter manualAlarmTypeDbFormatter = new DbDataValidListBinaryFormatter<Ds3FeacAlarmType>(m_primitiveFormatterFactory, manualAlarmTypeFormatter);
            manualAlarmTypeDbFormatter.Deserialize(dbObject.ManualAlarmType, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> amountOfManualAlarmsFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // Count fields are one byte each, inside the valid-range wrapper; this formatter is
            // reused below for the other two counts.
            IDbBinaryFormatter amountOfManualAlarmsDbFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, amountOfManualAlarmsFormatter);
            amountOfManualAlarmsDbFormatter.Deserialize(dbObject.AmountOfManualAlarms, reader, serializationConfiguration, polymorphicFormatter);

            // ContinuousAlarmType reuses the manual alarm formatter because both fields have the
            // Ds3FeacAlarmType type.
            manualAlarmTypeDbFormatter.Deserialize(dbObject.ContinuousAlarmType, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> continuousAlarmGenerationStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // The boolean status uses the plain DbData wrapper, which has neither a valid list nor
            // a valid range.
            IDbBinaryFormatter continuousAlarmGenerationStatusDbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, continuousAlarmGenerationStatusFormatter);
            continuousAlarmGenerationStatusDbFormatter.Deserialize(dbObject.ContinuousAlarmGenerationStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3FeacControlLoopbackCmd> controlLoopbackCmdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacControlLoopbackCmd>();
            IDbBinaryFormatter controlLoopbackCmdDbFormatter = new DbDataValidListBinaryFormatter<Ds3FeacControlLoopbackCmd>(m_primitiveFormatterFactory, controlLoopbackCmdFormatter);
            controlLoopbackCmdDbFormatter.Deserialize(dbObject.ControlLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);

            // Each loopback command is followed by its count, so the stream alternates between
            // command and count.
            amountOfManualAlarmsDbFormatter.Deserialize(dbObject.AmountOfControlLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3FeacChannelLoopbackCmd> channelLoopbackCmdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacChannelLoopbackCmd>();
            IDbBinaryFormatter channelLoopbackCmdDbFormatter = new DbDataValidListBinaryFormatter<Ds3FeacChannelLoopbackCmd>(m_primitiveFormatterFactory, channelLoopbackCmdFormatter);
            channelLoopbackCmdDbFormatter.Deserialize(dbObject.ChannelLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);

            amountOfManualAlarmsDbFormatter.Deserialize(dbObject.AmountOfChannelLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter operationStateDbFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            // Both trailing operations share one container formatter wrapped around
            // OperationStateBinaryFormatter, and the manual alarm operation comes first.
            IDbBinaryFormatter operationDbFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateDbFormatter);
            operationDbFormatter.Deserialize(dbObject.SendManualAlarmOperation, reader, serializationConfiguration, polymorphicFormatter);
            operationDbFormatter.Deserialize(dbObject.SendManualLoopbackControlOperation, reader, serializationConfiguration, polymorphicFormatter);

        }
        
        /// <summary>
        /// Writes the same sequence that Deserialize reads, and any change here must be mirrored
        /// there.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) 
        {
            DbDs3FeacInjection dbObject = obj as DbDs3FeacInjection;
            if (dbObject == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3FeacInjection", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The header is written through the same base formatter and object ID that Deserialize
            // uses to read it.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3FeacAlarmType> manualAlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacAlarmType>();
            IDbBinaryFormatter manualAlarmTypeDbFormatter = new DbDataValidListBinaryFormatter<Ds3FeacAlarmType>(m_primitiveFormatterFactory, manualAlarmTypeFormatter);
            manualAlarmTypeDbFormatter.Serialize(dbObject.ManualAlarmType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> amountOfManualAlarmsFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter amountOfManualAlarmsDbFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, amountOfManualAlarmsFormatter);
            amountOfManualAlarmsDbFormatter.Serialize(dbObject.AmountOfManualAlarms, writer, serializationConfiguration, polymorphicFormatter);

            // The continuous alarm type is written with the formatter already built for the manual
            // alarm type.
            manualAlarmTypeDbFormatter.Serialize(dbObject.ContinuousAlarmType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> continuousAlarmGenerationStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter continuousAlarmGenerationStatusDbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, continuousAlarmGenerationStatusFormatter);
            continuousAlarmGenerationStatusDbFormatter.Serialize(dbObject.ContinuousAlarmGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3FeacControlLoopbackCmd> controlLoopbackCmdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacControlLoopbackCmd>();
            IDbBinaryFormatter controlLoopbackCmdDbFormatter = new DbDataValidListBinaryFormatter<Ds3FeacControlLoopbackCmd>(m_primitiveFormatterFactory, controlLoopbackCmdFormatter);
            controlLoopbackCmdDbFormatter.Serialize(dbObject.ControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);

            amountOfManualAlarmsDbFormatter.Serialize(dbObject.AmountOfControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3FeacChannelLoopbackCmd> channelLoopbackCmdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacChannelLoopbackCmd>();
            IDbBinaryFormatter channelLoopbackCmdDbFormatter = new DbDataValidListBinaryFormatter<Ds3FeacChannelLoopbackCmd>(m_primitiveFormatterFactory, channelLoopbackCmdFormatter);
            channelLoopbackCmdDbFormatter.Serialize(dbObject.ChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);

            amountOfManualAlarmsDbFormatter.Serialize(dbObject.AmountOfChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter operationStateDbFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter operationDbFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateDbFormatter);
            // These two operations are written last, so they end the object's layout in the
            // stream.
            operationDbFormatter.Serialize(dbObject.SendManualAlarmOperation, writer, serializationConfiguration, polymorphicFormatter);
            operationDbFormatter.Serialize(dbObject.SendManualLoopbackControlOperation, writer, serializationConfiguration, polymorphicFormatter);

        }
        
        /// <summary>
        /// Each command method creates a writer for this object with its own code, from 200 to 209,
        /// writes at most one value, and returns the finished command.
        /// </summary>
        public ISerializedCommand CreateManualAlarmTypeCommand(Ds3FeacAlarmType manualAlarmType) 
        {  
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 200);
            // The enum is narrowed to one byte, which matches its one-byte form in the object
            // stream.
            binaryWriter.Write((byte)manualAlarmType);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateAmountOfManualAlarmsCommand(byte amountOfManualAlarms) 
        {  
            // The count is written as-is, so any value from 0 to 255 can be sent; nothing here
            // checks it against a range.
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 201);
            binaryWriter.Write(amountOfManualAlarms);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateContinuousAlarmTypeCommand(Ds3FeacAlarmType continuousAlarmType) 
        {  
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 202);
            binaryWriter.Write((byte)continuousAlarmType);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateContinuousAlarmGenerationStatusCommand(bool continuousAlarmGenerationStatus) 
        {  
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 203);
            // The boolean is written through the writer's bool overload, unlike the enum settings,
            // which are cast to a byte first.
            binaryWriter.Write(continuousAlarmGenerationStatus);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateControlLoopbackCmdCommand(Ds3FeacControlLoopbackCmd controlLoopbackCmd) 
        {  
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 204);
            binaryWriter.Write((byte)controlLoopbackCmd);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateAmountOfControlLoopbackCmdCommand(byte amountOfControlLoopbackCmd) 
        {  
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 205);
            binaryWriter.Write(amountOfControlLoopbackCmd);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateChannelLoopbackCmdCommand(Ds3FeacChannelLoopbackCmd channelLoopbackCmd) 
        {  
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 206);
            binaryWriter.Write((byte)channelLoopbackCmd);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateAmountOfChannelLoopbackCmdCommand(byte amountOfChannelLoopbackCmd) 
        {  
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 207);
            binaryWriter.Write(amountOfChannelLoopbackCmd);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateSendManualAlarmCommand() 
        {  
            // Code 208 has no payload; the command code alone triggers sending the manual alarm.
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 208);
            return binaryWriter.Command;
        }   
        
        public ISerializedCommand CreateSendLoopbackCmdCommand() 
        {  
            // Code 209 likewise carries no payload and triggers sending the loopback command.
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 209);
            return binaryWriter.Command;
        }   
        
    }
    

}
