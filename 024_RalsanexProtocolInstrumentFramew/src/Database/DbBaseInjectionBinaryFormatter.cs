/*
 * Converts a base injection database object to and from a binary stream, and builds serialized
 * commands that change its individual settings. Serialize and Deserialize first hand the shared
 * object part to a DbObjectBinaryFormatter. They then walk the injection's fields in one fixed
 * order, passing each through a wrapper formatter chosen by the field's type and validity kind:
 * plain, valid list, valid range or container valid range. Both methods must keep the same field
 * order, because Deserialize reads values back in the sequence Serialize writes them. The command
 * builders share the same object ID, and each tags its command with a BaseInjectionCommandTypes
 * value before writing any arguments.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

    /// <summary>
    /// Implements both the binary formatter and the command interface, so one instance bound to one
    /// object ID handles stream conversion and command creation for the same object.
    /// </summary>
    public class DbBaseInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbBaseInjection>, IDbBaseInjectionCommand
    {
        /// <summary>
        /// Passed to the parent DbObjectBinaryFormatter and to every DbCommandBinaryWriter, so
        /// serialized data and commands refer to the same object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Supplies the primitive formatters for each field and is handed on to every wrapper
        /// formatter built in Serialize and Deserialize.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbBaseInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked at construction, so the members below can use the
            // fields without null checks of their own.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbBaseInjection> Members

        /// <summary>
        /// The non-generic and generic CreateDbObject members both return a new, empty
        /// DbBaseInjection, so callers get the same result through either interface.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBaseInjection();
        }

        DbBaseInjection IDbObjectFormatter<DbBaseInjection>.CreateDbObject()
        {
            return new DbBaseInjection();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted here. The empty instance returned is filled afterwards by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbBaseInjection();
        }

        /// <summary>
        /// Fills an existing DbBaseInjection in place: each data property is passed as the target,
        /// and its wrapper formatter reads into it from the current reader position.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object that is not a DbBaseInjection is rejected with InvalidCastException
            // before any bytes are read from the reader.
            DbBaseInjection dbObj = obj as DbBaseInjection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseInjection", obj.GetType())));
            }

            // Deserialize DbObject Parent class
            IDbBinaryFormatter objFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The parent object's data comes first in the stream, so it must be read before any
            // injection field, or every later field would be read from the wrong offset.
            objFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ushort> ushortFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            // BurstFrameRate uses the plain data wrapper, unlike the byte, double and container
            // fields further down, which use range-checked wrappers.
            IDbBinaryFormatter ushortDataFormatter = new DbDataBinaryFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);
            ushortDataFormatter.Deserialize(dbObj.BurstFrameRate, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This bool wrapper is created once and reused for all six boolean fields below.
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            boolDataFormatter.Deserialize(dbObj.AlarmGenerationStatus, reader, serializationConfiguration, polymorphicFormatter);

            // The mode enum goes through the factory's enum-to-byte formatter inside a valid-list
            // wrapper; the same wrapper is reused for ErrorBurstMode.
            IPrimitiveBinaryFormatter<BurstInjectionMode> burstInjectionModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<BurstInjectionMode>();
            IDbBinaryFormatter burstInjectionModeDataFormatter = new DbDataValidListBinaryFormatter<BurstInjectionMode>(m_primitiveFormatterFactory, burstInjectionModeFormatter);
            burstInjectionModeDataFormatter.Deserialize(dbObj.AlarmBurstMode, reader, serializationConfiguration, polymorphicFormatter);

            // One container formatter, wrapped as a valid-range container, serves all four
            // duration and period fields; duration always comes before period.
            IDbBinaryFormatter burstUnitContainerFormatter = new BurstUnitContainerBinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter burstUnitContainerDataFormatter = new DbDataContainerValidRangeBinaryFormatter<BurstUnitContainer>(m_primitiveFormatterFactory, burstUnitContainerFormatter);
            burstUnitContainerDataFormatter.Deserialize(dbObj.AlarmBurstDuration, reader, serializationConfiguration, polymorphicFormatter);
            burstUnitContainerDataFormatter.Deserialize(dbObj.AlarmBurstPeriod, reader, serializationConfiguration, polymorphicFormatter);

            // AlarmBurstStatus is read after the alarm duration and period rather than next to
            // AlarmGenerationStatus; moving it would shift every later field.
            boolDataFormatter.Deserialize(dbObj.AlarmBurstStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter byteDataFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            // AmountOfManualErrors is a single byte with valid-range handling.
            byteDataFormatter.Deserialize(dbObj.AmountOfManualErrors, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter doubleDataFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            // AutomatedErrorRate is a double, also with valid-range handling.
            doubleDataFormatter.Deserialize(dbObj.AutomatedErrorRate, reader, serializationConfiguration, polymorphicFormatter);

            boolDataFormatter.Deserialize(dbObj.AutomatedErrorGenerationStatus, reader, serializationConfiguration, polymorphicFormatter);
            boolDataFormatter.Deserialize(dbObj.AutomatedErrorContinuousModeStatus, reader, serializationConfiguration, polymorphicFormatter);

            // The error burst group repeats the alarm burst layout: mode, then duration, then
            // period, then status.
            burstInjectionModeDataFormatter.Deserialize(dbObj.ErrorBurstMode, reader, serializationConfiguration, polymorphicFormatter);

            burstUnitContainerDataFormatter.Deserialize(dbObj.ErrorBurstDuration, reader, serializationConfiguration, polymorphicFormatter);
            burstUnitContainerDataFormatter.Deserialize(dbObj.ErrorBurstPeriod, reader, serializationConfiguration, polymorphicFormatter);

            boolDataFormatter.Deserialize(dbObj.ErrorBurstStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the same sequence Deserialize reads. Any field added, removed or reordered here
        /// needs the same change there.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as Deserialize; a mismatched object fails before anything is
            // written.
            DbBaseInjection dbObj = obj as DbBaseInjection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseInjection", obj.GetType())));
            }

            // Serialize DbObject parent class
            IDbBinaryFormatter objFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Parent data is written first, giving the offset at which Deserialize expects the
            // first injection field.
            objFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Serialize BaseInjection child class
            IPrimitiveBinaryFormatter<ushort> ushortFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            IDbBinaryFormatter ushortDataFormatter = new DbDataBinaryFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);
            // Written in the same position as in Deserialize, directly after the parent data.
            ushortDataFormatter.Serialize(dbObj.BurstFrameRate, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // This bool wrapper is shared by every boolean field written below.
            boolDataFormatter.Serialize(dbObj.AlarmGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<BurstInjectionMode> burstInjectionModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<BurstInjectionMode>();
            IDbBinaryFormatter burstInjectionModeDataFormatter = new DbDataValidListBinaryFormatter<BurstInjectionMode>(m_primitiveFormatterFactory, burstInjectionModeFormatter);
            // The alarm mode is written through the one-byte enum formatter inside the valid-list
            // wrapper, matching the read side.
            burstInjectionModeDataFormatter.Serialize(dbObj.AlarmBurstMode, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter burstUnitContainerFormatter = new BurstUnitContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Reused for the alarm and error burst durations and periods, in the order duration,
            // period.
            IDbBinaryFormatter burstUnitContainerDataFormatter = new DbDataContainerValidRangeBinaryFormatter<BurstUnitContainer>(m_primitiveFormatterFactory, burstUnitContainerFormatter);
            burstUnitContainerDataFormatter.Serialize(dbObj.AlarmBurstDuration, writer, serializationConfiguration, polymorphicFormatter);
            burstUnitContainerDataFormatter.Serialize(dbObj.AlarmBurstPeriod, writer, serializationConfiguration, polymorphicFormatter);

            // Kept after the alarm period to match the read order.
            boolDataFormatter.Serialize(dbObj.AlarmBurstStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter byteDataFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            // Byte with valid-range handling, matching the formatter used in Deserialize.
            byteDataFormatter.Serialize(dbObj.AmountOfManualErrors, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter doubleDataFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            // Double with valid-range handling, matching the read side.
            doubleDataFormatter.Serialize(dbObj.AutomatedErrorRate, writer, serializationConfiguration, polymorphicFormatter);

            boolDataFormatter.Serialize(dbObj.AutomatedErrorGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
            boolDataFormatter.Serialize(dbObj.AutomatedErrorContinuousModeStatus, writer, serializationConfiguration, polymorphicFormatter);

            // The error group follows the alarm group's layout: mode, duration, period, status.
            burstInjectionModeDataFormatter.Serialize(dbObj.ErrorBurstMode, writer, serializationConfiguration, polymorphicFormatter);

            burstUnitContainerDataFormatter.Serialize(dbObj.ErrorBurstDuration, writer, serializationConfiguration, polymorphicFormatter);
            burstUnitContainerDataFormatter.Serialize(dbObj.ErrorBurstPeriod, writer, serializationConfiguration, polymorphicFormatter);

            // The last field written, mirroring the end of Deserialize.
            boolDataFormatter.Serialize(dbObj.ErrorBurstStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbBaseInjectionCommand Members

        /// <summary>
        /// Each command builder binds a writer to this object's ID and a command type, writes the
        /// argument bytes in order, and returns the writer's Command.
        /// </summary>
        public ISerializedCommand CreateAlarmGenerationStatusCommand(bool alarmGenerationStatus)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAlarmGenerationStatus);
            // The argument is written as a bool through the writer's Write overload.
            commandWriter.Write(alarmGenerationStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateAlarmBurstModeCommand(BurstInjectionMode alarmBurstMode)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAlarmBurstMode);
            // The mode is written as its byte value, the same width the enum byte formatter uses
            // in Serialize.
            commandWriter.Write((byte)alarmBurstMode);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateAlarmBurstStatusCommand(bool alarmBurstStatus)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAlarmBurstStatus);
            // Same layout as the alarm generation command; only the command type differs.
            commandWriter.Write(alarmBurstStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateAmountOfManualErrorsCommand(byte amountOfManualErrors)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAmountOfManualErrors);
            // Payload is the single byte count.
            commandWriter.Write(amountOfManualErrors);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateAutomatedErrorRateCommand(double automatedErrorRate)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAutomatedErrorRate);
            // Payload is one double written through the writer's double overload.
            commandWriter.Write(automatedErrorRate);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateAutomatedErrorGenerationStatusCommand(bool automatedErrorGenerationStatus)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAutomatedErrorGenerationStatus);
            // Boolean payload, distinguished from the other bool commands only by its command
            // type.
            commandWriter.Write(automatedErrorGenerationStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateAutomatedErrorContinuousModeStatusCommand(bool automatedErrorContinuousModeStatus)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAutomatedErrorContinuousModeStatus);
            // Boolean payload, as in the other status commands.
            commandWriter.Write(automatedErrorContinuousModeStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateErrorBurstModeCommand(BurstInjectionMode errorBurstMode)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetErrorBurstMode);
            // Byte-cast mode, as in CreateAlarmBurstModeCommand.
            commandWriter.Write((byte)errorBurstMode);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateErrorBurstStatusCommand(bool errorBurstStatus)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetErrorBurstStatus);
            // Boolean payload for the error burst status.
            commandWriter.Write(errorBurstStatus);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateSendManualErrorCommand()
        {
            // Carries no payload; the command type alone identifies the action.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SendManualError);
            return commandWriter.Command;
        }

        /// <summary>
        /// Payload is the unit as a byte followed by the duration as a double; the receiver must
        /// read them in that order.
        /// </summary>
        public ISerializedCommand CreateSetAlarmBurstDurationCommand(BurstInjectionUnit alarmBurstUnit, double alarmBurstDuration)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAlarmBurstDuration);
            commandWriter.Write((byte)alarmBurstUnit);
            commandWriter.Write(alarmBurstDuration);
            return commandWriter.Command;
        }

        /// <summary>
        /// Same unit-then-value layout as the duration command, under the alarm period command
        /// type.
        /// </summary>
        public ISerializedCommand CreateSetAlarmBurstPeriodCommand(BurstInjectionUnit alarmBurstUnit, double alarmBurstPeriod)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetAlarmBurstPeriod);
            commandWriter.Write((byte)alarmBurstUnit);
            commandWriter.Write(alarmBurstPeriod);
            return commandWriter.Command;
        }

        /// <summary>
        /// Same unit-then-value layout, under the error burst duration command type.
        /// </summary>
        public ISerializedCommand CreateSetErrorBurstDurationCommand(BurstInjectionUnit errorBurstUnit, double errorBurstDuration)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetErrorBurstDuration);
            commandWriter.Write((byte)errorBurstUnit);
            commandWriter.Write(errorBurstDuration);
            return commandWriter.Command;
        }

        /// <summary>
        /// Same unit-then-value layout, under the error burst period command type.
        /// </summary>
        public ISerializedCommand CreateSetErrorBurstPeriodCommand(BurstInjectionUnit errorBurstUnit, double errorBurstPeriod)
        {
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)BaseInjectionCommandTypes.SetErrorBurstPeriod);
            commandWriter.Write((byte)errorBurstUnit);
            commandWriter.Write(errorBurstPeriod);
            return commandWriter.Command;
        }

        #endregion
    }
}
