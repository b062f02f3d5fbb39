/*
 * Converts a DbTestTimerInjection to and from a binary stream and builds the commands that change
 * its individual fields. Serialize and Deserialize walk the same fixed sequence: the base DbObject
 * part, three booleans, two 64-bit values, a 32-bit value, then two byte-sized enums. Formatters
 * of one type are created once per call and reused for every field of that type. The command
 * builders address the object by its stored ID and use codes 100 to 107, one per field, plus a
 * code with no payload.
 */
#region Using Directives

using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

#endregion // Using Directives
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Serves both as the binary formatter and as the command factory, so both share one object ID.
    /// </summary>
    public class DbTestTimerInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbTestTimerInjection>, IDbTestTimerInjectionCommand
    {
        /// <summary>
        /// Used for the parent DbObjectBinaryFormatter and for every command writer.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are null-checked with Guard before being stored.
        /// </summary>
        public DbTestTimerInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbTestTimerInjection> Members

        /// <summary>
        /// Returns an empty instance; fields are populated only by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTestTimerInjection();
        }

        DbTestTimerInjection IDbObjectFormatter<DbTestTimerInjection>.CreateDbObject()
        {
            return new DbTestTimerInjection();
        }

        /// <summary>
        /// The reader is not read here; all data, including the base part, is read later by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTestTimerInjection();
        }

        /// <summary>
        /// Field order must match Serialize exactly, since the binary stream has no names.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestTimerInjection dbTestTimerInjection = obj as DbTestTimerInjection;
            // A non-DbTestTimerInjection object fails the `as` cast and raises
            // InvalidCastException with its type name.
            if (null == dbTestTimerInjection)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestTimerInjection", obj.GetType())));
            }

            // Base DbObject fields are read first, through a parent formatter built per call.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // Named for StartTimeStatus but reused for StopTimeStatus and DurationStatus because
            // all three are booleans read in that order.
            IPrimitiveBinaryFormatter<bool> StartTimeStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter StartTimeStatusDbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, StartTimeStatusPrimitiveFormatter);
            StartTimeStatusDbFormatter.Deserialize(dbTestTimerInjection.StartTimeStatus, reader, serializationConfiguration, polymorphicFormatter);
            StartTimeStatusDbFormatter.Deserialize(dbTestTimerInjection.StopTimeStatus, reader, serializationConfiguration, polymorphicFormatter);
            StartTimeStatusDbFormatter.Deserialize(dbTestTimerInjection.DurationStatus, reader, serializationConfiguration, polymorphicFormatter);
            // One Int64 formatter reads both the start and the stop time, start first.
            IPrimitiveBinaryFormatter<long> StartTimeInUTCSecondsPrimitiveFormatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter StartTimeInUTCSecondsDbFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, StartTimeInUTCSecondsPrimitiveFormatter);
            StartTimeInUTCSecondsDbFormatter.Deserialize(dbTestTimerInjection.StartTimeInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);
            StartTimeInUTCSecondsDbFormatter.Deserialize(dbTestTimerInjection.StopTimeInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<uint> UserDefinedDurationInSecondsPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // The ValidRange variant of the data formatter is used for this field; Serialize uses
            // the same variant, so both sides stay aligned.
            IDbBinaryFormatter UserDefinedDurationInSecondsDbFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, UserDefinedDurationInSecondsPrimitiveFormatter);
            UserDefinedDurationInSecondsDbFormatter.Deserialize(dbTestTimerInjection.UserDefinedDurationInSeconds, reader, serializationConfiguration, polymorphicFormatter);
            // The predefined-duration enum is read through a byte-sized enum formatter, also
            // wrapped in the ValidRange variant.
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.TestTimerInjectionPredefinedDuration> DurationPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.TestTimerInjectionPredefinedDuration>();
            IDbBinaryFormatter DurationDbFormatter = new DbDataValidRangeBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.TestTimerInjectionPredefinedDuration>(m_primitiveFormatterFactory, DurationPrimitiveFormatter);
            DurationDbFormatter.Deserialize(dbTestTimerInjection.Duration, reader, serializationConfiguration, polymorphicFormatter);
            // TimerState is also byte-sized but uses the plain data formatter, like the boolean
            // and Int64 fields.
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.DelayedTestActivationTimerState> TimerStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.DelayedTestActivationTimerState>();
            IDbBinaryFormatter TimerStateDbFormatter = new DbDataBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.DelayedTestActivationTimerState>(m_primitiveFormatterFactory, TimerStatePrimitiveFormatter);
            TimerStateDbFormatter.Deserialize(dbTestTimerInjection.TimerState, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base part, then StartTimeStatus, StopTimeStatus, DurationStatus,
        /// StartTimeInUTCSeconds, StopTimeInUTCSeconds, UserDefinedDurationInSeconds, Duration and
        /// TimerState, the order Deserialize reads.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestTimerInjection dbTestTimerInjection = obj as DbTestTimerInjection;
            if (null == dbTestTimerInjection)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestTimerInjection", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // One boolean formatter writes all three status flags in sequence.
            IPrimitiveBinaryFormatter<bool> StartTimeStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter StartTimeStatusDbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, StartTimeStatusPrimitiveFormatter);
            StartTimeStatusDbFormatter.Serialize(dbTestTimerInjection.StartTimeStatus, writer, serializationConfiguration, polymorphicFormatter);
            StartTimeStatusDbFormatter.Serialize(dbTestTimerInjection.StopTimeStatus, writer, serializationConfiguration, polymorphicFormatter);
            StartTimeStatusDbFormatter.Serialize(dbTestTimerInjection.DurationStatus, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<long> StartTimeInUTCSecondsPrimitiveFormatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter StartTimeInUTCSecondsDbFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, StartTimeInUTCSecondsPrimitiveFormatter);
            StartTimeInUTCSecondsDbFormatter.Serialize(dbTestTimerInjection.StartTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            StartTimeInUTCSecondsDbFormatter.Serialize(dbTestTimerInjection.StopTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<uint> UserDefinedDurationInSecondsPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // Must remain the ValidRange variant while Deserialize uses it, or the two sides stop
            // matching.
            IDbBinaryFormatter UserDefinedDurationInSecondsDbFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, UserDefinedDurationInSecondsPrimitiveFormatter);
            UserDefinedDurationInSecondsDbFormatter.Serialize(dbTestTimerInjection.UserDefinedDurationInSeconds, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.TestTimerInjectionPredefinedDuration> DurationPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.TestTimerInjectionPredefinedDuration>();
            IDbBinaryFormatter DurationDbFormatter = new DbDataValidRangeBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.TestTimerInjectionPredefinedDuration>(m_primitiveFormatterFactory, DurationPrimitiveFormatter);
            DurationDbFormatter.Serialize(dbTestTimerInjection.Duration, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.DelayedTestActivationTimerState> TimerStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.DelayedTestActivationTimerState>();
            IDbBinaryFormatter TimerStateDbFormatter = new DbDataBinaryFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.DelayedTestActivationTimerState>(m_primitiveFormatterFactory, TimerStatePrimitiveFormatter);
            TimerStateDbFormatter.Serialize(dbTestTimerInjection.TimerState, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbTestTimerInjectionCommand

        /// <summary>
        /// Command codes run from 100 for StartTimeStatus to 106 for Duration, following the
        /// serialized field order; each payload is written with the writer's matching Write
        /// overload.
        /// </summary>
        public ISerializedCommand CreateStartTimeStatusCommand(bool startTimeStatus)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 100);
            writer.Write(startTimeStatus);
            return writer.Command;
        }

        public ISerializedCommand CreateStopTimeStatusCommand(bool stopTimeStatus)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 101);
            writer.Write(stopTimeStatus);
            return writer.Command;
        }

        public ISerializedCommand CreateDurationStatusCommand(bool durationStatus)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 102);
            writer.Write(durationStatus);
            return writer.Command;
        }

        /// <summary>
        /// Code 103 carries a long; the value is written as given, with no range check here.
        /// </summary>
        public ISerializedCommand CreateStartTimeInUTCSecondsCommand(long startTimeInUTCSeconds)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 103);
            writer.Write(startTimeInUTCSeconds);
            return writer.Command;
        }

        public ISerializedCommand CreateStopTimeInUTCSecondsCommand(long stopTimeInUTCSeconds)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 104);
            writer.Write(stopTimeInUTCSeconds);
            return writer.Command;
        }

        /// <summary>
        /// Code 105 carries the raw uint; the range checking of the ValidRange formatter does not
        /// apply to this command path.
        /// </summary>
        public ISerializedCommand CreateUserDefinedDurationInSecondsCommand(uint userDefinedDurationInSeconds)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 105);
            writer.Write(userDefinedDurationInSeconds);
            return writer.Command;
        }

        /// <summary>
        /// The enum is cast to byte before writing, giving a one-byte payload like the byte-sized
        /// enum formatter used in serialization; an enum value of 2 is sent as the single byte 2.
        /// </summary>
        public ISerializedCommand CreateDurationCommand(TestTimerInjectionPredefinedDuration duration)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 106);
            writer.Write((byte)duration);
            return writer.Command;
        }

        /// <summary>
        /// Code 107 has no payload: the command carries only the object ID and the code.
        /// </summary>
        public ISerializedCommand CreateOnOffCommand()
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 107);
            return writer.Command;
        }

        #endregion // IDbTestTimerInjectionCommand
    }
}
