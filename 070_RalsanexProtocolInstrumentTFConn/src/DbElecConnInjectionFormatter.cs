/*
 * Converts a DbElecConnInjection record to and from a binary stream, and builds small one-field
 * commands for the same database object. Serialize and Deserialize first pass the whole object to
 * a base injection formatter, then handle this type's own fields in a fixed order: two alarm-type
 * lists, three error-type lists, the frequency-offset container and the frequency-offset status
 * flag. The two methods must keep the same order, because a reader has no other way to tell where
 * one field ends and the next begins. Both paths and every command builder share only the object
 * ID and the primitive formatter factory given to the constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Each method returns a serialized command that carries one new value for a single field of
    /// the injection object.
    /// </summary>
    public interface IDbElecConnInjectionCommand
    {
        ISerializedCommand CreateAlarmTypeCommand(ElectricalAlarmTypeTx alarmType);
        ISerializedCommand CreateAlarmBurstTypeCommand(ElectricalAlarmTypeTx alarmBurstType);
        ISerializedCommand CreateManualErrorTypeCommand(ElectricalErrorTypeTx manualErrorType);
        ISerializedCommand CreateAutomatedErrorTypeCommand(ElectricalErrorTypeTx automatedErrorType);
        ISerializedCommand CreateErrorBurstTypeCommand(ElectricalErrorTypeTx errorBurstType);
        ISerializedCommand CreateFrequencyOffsetStatusCommand(bool frequencyOffsetStatus);
        ISerializedCommand CreateSetFrequencyOffsetCommand(FrequencyOffsetUnit unit, double offset);
    }

    public class DbElecConnInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbElecConnInjection>, IDbElecConnInjectionCommand
    {
        /// <summary>
        /// Passed to the base injection formatter and to every command writer, so all output from
        /// this instance refers to the same object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Supplies the byte-level formatters for enums and booleans, and is handed on to each
        /// nested formatter.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbElecConnInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Checks objectID before the factory, so if both arguments are null the reported error
            // names objectID.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter
        /// <summary>
        /// Both CreateDbObject implementations return a new, empty instance, whichever interface
        /// the caller uses.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnInjection();
        }

        DbElecConnInjection IDbObjectFormatter<DbElecConnInjection>.CreateDbObject()
        {
            return new DbElecConnInjection();
        }
        #endregion //IDbObjectFormatter
        
        #region IDbObjectBinaryFormatter<DbElecConnInjection>
        /// <summary>
        /// Ignores the reader and returns an empty object; its fields are filled only by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbElecConnInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            // The 'as' cast gives null instead of throwing when obj has another type; the check
            // below reports that case as an InvalidCastException.
            DbElecConnInjection elecConnInjection = obj as DbElecConnInjection;

            if (elecConnInjection == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbElecConnInjection", obj.GetType())));
            }

            // The base formatter is created anew on each call and runs first, so it reads the
            // leading part of the stream before this type's own fields.
            IDbBinaryFormatter baseInjectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseInjectionFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ElectricalAlarmTypeTx> alarmTypeTxFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalAlarmTypeTx>();
            // One list formatter serves both alarm fields because they share the same element type
            // and per-element format.
            IDbBinaryFormatter alarmTypeTxListFormatter = new DbDataValidListBinaryFormatter<ElectricalAlarmTypeTx>(m_primitiveFormatterFactory, alarmTypeTxFormatter);
            // Each existing member object is passed as the target to fill, in the same order
            // Serialize writes them: AlarmType, then AlarmBurstType.
            alarmTypeTxListFormatter.Deserialize(elecConnInjection.AlarmType, reader, serializationConfiguration, polymorphicFormatter);
            alarmTypeTxListFormatter.Deserialize(elecConnInjection.AlarmBurstType, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ElectricalErrorTypeTx> errorTypeTxFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalErrorTypeTx>();
            IDbBinaryFormatter errorTypeTxListFormatter = new DbDataValidListBinaryFormatter<ElectricalErrorTypeTx>(m_primitiveFormatterFactory, errorTypeTxFormatter);
            // The error lists are read in this order: manual, then automated, then burst. Changing
            // the order here or in Serialize makes each list read another list's data.
            errorTypeTxListFormatter.Deserialize(elecConnInjection.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
            errorTypeTxListFormatter.Deserialize(elecConnInjection.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);
            errorTypeTxListFormatter.Deserialize(elecConnInjection.ErrorBurstType, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            // The container formatter wraps the frequency-offset element formatter, so the
            // container reads its own framing and then the FrequencyOffsetContainer content.
            IDbBinaryFormatter frequencyOffsetContainerContainerFormatter = new DbDataContainerValidRangeBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            frequencyOffsetContainerContainerFormatter.Deserialize(elecConnInjection.FrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter frequencyOffsetStatusFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            // The status flag is the last field read, matching its place as the last field
            // written.
            frequencyOffsetStatusFormatter.Deserialize(elecConnInjection.FrequencyOffsetStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            DbElecConnInjection elecConnInjection = obj as DbElecConnInjection;

            if (elecConnInjection == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbElecConnInjection", obj.GetType())));
            }

            // Writes the base injection data first, so the output starts with the same layout that
            // Deserialize expects to read first.
            IDbBinaryFormatter baseInjectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseInjectionFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ElectricalAlarmTypeTx> alarmTypeTxFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalAlarmTypeTx>();
            IDbBinaryFormatter alarmTypeTxListFormatter = new DbDataValidListBinaryFormatter<ElectricalAlarmTypeTx>(m_primitiveFormatterFactory, alarmTypeTxFormatter);
            // The write order below must match the read order in Deserialize field for field;
            // adding a field means adding it at the same place in both methods.
            alarmTypeTxListFormatter.Serialize(elecConnInjection.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            alarmTypeTxListFormatter.Serialize(elecConnInjection.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ElectricalErrorTypeTx> errorTypeTxFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalErrorTypeTx>();
            IDbBinaryFormatter errorTypeTxListFormatter = new DbDataValidListBinaryFormatter<ElectricalErrorTypeTx>(m_primitiveFormatterFactory, errorTypeTxFormatter);
            errorTypeTxListFormatter.Serialize(elecConnInjection.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            errorTypeTxListFormatter.Serialize(elecConnInjection.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            errorTypeTxListFormatter.Serialize(elecConnInjection.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter frequencyOffsetContainerContainerFormatter = new DbDataContainerValidRangeBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            // The frequency offset goes through the same container formatter that Deserialize
            // uses, so both sides agree on its framing.
            frequencyOffsetContainerContainerFormatter.Serialize(elecConnInjection.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter frequencyOffsetStatusFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            frequencyOffsetStatusFormatter.Serialize(elecConnInjection.FrequencyOffsetStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion //IDbObjectBinaryFormatter<DbElecConnInjection>

        public ISerializedCommand CreateAlarmTypeCommand(ElectricalAlarmTypeTx alarmType)
        {
            // Every command builder creates its own writer for the stored object ID and a constant
            // from 200 to 206, one constant per method. The payload is whatever is written next,
            // and the built command is read back from writer.Command.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
            // The cast keeps only the low 8 bits of the enum's underlying value in the default
            // unchecked context. For example, a value of 3 is written as byte 3, and a value of
            // 258 would be written as 2.
            writer.Write((byte)alarmType);
            return writer.Command;
        }

        public ISerializedCommand CreateAlarmBurstTypeCommand(ElectricalAlarmTypeTx alarmBurstType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
            writer.Write((byte)alarmBurstType);
            return writer.Command;
        }

        public ISerializedCommand CreateManualErrorTypeCommand(ElectricalErrorTypeTx manualErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
            // Manual, automated and burst error types all use the same one-byte cast and differ
            // only in the constant given to the writer.
            writer.Write((byte)manualErrorType);
            return writer.Command;
        }

        public ISerializedCommand CreateAutomatedErrorTypeCommand(ElectricalErrorTypeTx automatedErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203);
            writer.Write((byte)automatedErrorType);
            return writer.Command;
        }

        public ISerializedCommand CreateErrorBurstTypeCommand(ElectricalErrorTypeTx errorBurstType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 204);
            writer.Write((byte)errorBurstType);
            return writer.Command;
        }

        public ISerializedCommand CreateFrequencyOffsetStatusCommand(bool frequencyOffsetStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 205);
            // The bool goes to the writer's bool overload, not a byte cast, so its encoding is
            // whatever that overload produces.
            writer.Write(frequencyOffsetStatus);
            return writer.Command;
        }

        public ISerializedCommand CreateSetFrequencyOffsetCommand(FrequencyOffsetUnit unit, double offset)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 206);
            // The payload is the unit as one byte followed by the offset. The order of these two
            // writes fixes the command's layout.
            writer.Write((byte)unit);
            // The cast to double changes nothing, since offset is already a double; the value is
            // written unchanged, with no range check or unit conversion here.
            writer.Write((double)offset);
            return writer.Command;
        }
    }
}
