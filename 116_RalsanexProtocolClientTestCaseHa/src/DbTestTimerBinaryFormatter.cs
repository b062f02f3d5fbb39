/*
 * Converts a DbTestTimer to and from a binary stream. Deserialize and Serialize mirror each other:
 * each first runs the base DbObjectBinaryFormatter over the object, then handles the timer's
 * fields one by one in a fixed sequence. Each field goes through a DbData wrapper formatter built
 * around a primitive formatter taken from the injected factory. That sequence is the wire layout,
 * so reading and writing stay in step only while both methods list the same fields in the same
 * order. Formatters are built anew on every call, and the only state the class keeps is the
 * factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Formatter registered for DbTestTimer; it exposes both the generic and non-generic creation
    /// members so either kind of caller gets a fresh timer.
    /// </summary>
    public class DbTestTimerBinaryFormatter : IDbObjectBinaryFormatter<DbTestTimer>
    {
        /// <summary>
        /// Source of every primitive formatter used below; each Serialize and Deserialize call
        /// draws new formatters from it rather than caching them.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbTestTimerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so every later use of the field can assume it is
            // set.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbTestTimer> Members

        /// <summary>
        /// Non-generic path for callers that only know IDbObject; it returns the same concrete type
        /// as the generic overload below.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTestTimer();
        }

        DbTestTimer IDbObjectFormatter<DbTestTimer>.CreateDbObject()
        {
            return new DbTestTimer();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted, so nothing is consumed from the stream here; all of the
        /// content is read later by Deserialize into this empty instance.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTestTimer();
        }

        /// <summary>
        /// Fills an existing DbTestTimer from the reader in the exact order that Serialize writes
        /// it, starting with the base object's data and ending with the user-defined stop duration.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
                                    IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of any other type is handed to Guard.Throw as an InvalidCastException
            // before anything is read, so the reader position is left untouched.
            var dbTestTimer = obj as DbTestTimer;
            if (dbTestTimer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestTimer", obj.GetType())));
            }

            // The base DbObject data comes first in the stream, so it must be read before any
            // timer field or every later field would be read from the wrong offset.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var operationStateBinaryFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            // OperationState values are complex, so they use the container wrapper around a
            // dedicated OperationStateBinaryFormatter instead of a primitive one.
            IDbBinaryFormatter dbDataOperationStateBinaryFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateBinaryFormatter);

            // The three operations are read in the order reset statistics, start test, stop test.
            dbDataOperationStateBinaryFormatter.Deserialize(dbTestTimer.ResetStatisticsOperation, reader, serializationConfiguration, polymorphicFormatter);
            dbDataOperationStateBinaryFormatter.Deserialize(dbTestTimer.StartTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            dbDataOperationStateBinaryFormatter.Deserialize(dbTestTimer.StopTestOperation, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This boolean wrapper is reused for five fields: RunningStatus,
            // DelayedStartTimeEnable, DelayedStartTimeArmEnable, DelayedStopTimeEnable and
            // DelayedStopDurationEnable.
            IDbBinaryFormatter dbDataBooleanBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            
            dbDataBooleanBinaryFormatter.Deserialize(dbTestTimer.RunningStatus, reader, serializationConfiguration, polymorphicFormatter);
            
            // TestStatus is carried as a single byte through the enum byte formatter.
            IPrimitiveBinaryFormatter<TestStatus> testStatusBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestStatus>();
            IDbBinaryFormatter dbDataTestStatusBinaryFormatter = new DbDataBinaryFormatter<TestStatus>(m_primitiveFormatterFactory, testStatusBinaryFormatter);

            dbDataTestStatusBinaryFormatter.Deserialize(dbTestTimer.TestStatus, reader, serializationConfiguration, polymorphicFormatter);
            
            dbDataBooleanBinaryFormatter.Deserialize(dbTestTimer.DelayedStartTimeEnable, reader, serializationConfiguration, polymorphicFormatter);
            
            // The four delayed start and stop date and time values are read as signed 64-bit long
            // values through CreateInt64BinaryFormatter.
            IPrimitiveBinaryFormatter<long> uInt64BinaryFormatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter dbDataUInt64BinaryFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, uInt64BinaryFormatter);

            // The start date is read before the start time; the stop pair below follows the same
            // order.
            dbDataUInt64BinaryFormatter.Deserialize(dbTestTimer.DelayedStartDateInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);
            dbDataUInt64BinaryFormatter.Deserialize(dbTestTimer.DelayedStartTimeInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);

            // The arm flag and the stop enable flag sit between the start and stop date pairs, so
            // the boolean and long reads alternate rather than being grouped by type.
            dbDataBooleanBinaryFormatter.Deserialize(dbTestTimer.DelayedStartTimeArmEnable, reader, serializationConfiguration, polymorphicFormatter);
            dbDataBooleanBinaryFormatter.Deserialize(dbTestTimer.DelayedStopTimeEnable, reader, serializationConfiguration, polymorphicFormatter);

            dbDataUInt64BinaryFormatter.Deserialize(dbTestTimer.DelayedStopDateInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);
            dbDataUInt64BinaryFormatter.Deserialize(dbTestTimer.DelayedStopTimeInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);

            dbDataBooleanBinaryFormatter.Deserialize(dbTestTimer.DelayedStopDurationEnable, reader, serializationConfiguration, polymorphicFormatter);
            
            // TimerState is another single-byte enum, placed after all of the delayed start and
            // stop settings.
            IPrimitiveBinaryFormatter<DelayedTestActivationTimerState> delayedTestActivationTimerStateBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DelayedTestActivationTimerState>();
            IDbBinaryFormatter dbDataDelayedTestActivationTimerStateBinaryFormatter = new DbDataBinaryFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory, delayedTestActivationTimerStateBinaryFormatter);

            dbDataDelayedTestActivationTimerStateBinaryFormatter.Deserialize(dbTestTimer.TimerState, reader, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<TestTimerDurationPreset> testTimerDurationPresetBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestTimerDurationPreset>();
            // DurationPreset uses the valid-list variant of the wrapper rather than plain DbData,
            // so its encoding is whatever DbDataValidListBinaryFormatter defines for an enum byte
            // value.
            IDbBinaryFormatter dbDataValidListTestTimerDurationPresetBinaryFormatter = new DbDataValidListBinaryFormatter<TestTimerDurationPreset>(m_primitiveFormatterFactory, testTimerDurationPresetBinaryFormatter);

            dbDataValidListTestTimerDurationPresetBinaryFormatter.Deserialize(dbTestTimer.DurationPreset, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> uInt32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // The stop duration uses the valid-range variant over an unsigned 32-bit formatter,
            // which differs from the plain wrappers used for the other fields.
            IDbBinaryFormatter dbDataValidRangeUInt32BinaryFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uInt32BinaryFormatter);

            // Last field of the layout; the base data and sixteen timer fields make up the whole
            // record.
            dbDataValidRangeUInt32BinaryFormatter.Deserialize(dbTestTimer.UserDefinedDelayedStopDurationInSeconds, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base object's data and then the same sixteen fields in the same order that
        /// Deserialize reads them, so a record written here reads back field for field.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
                                    IPolymorphicFormatter polymorphicFormatter)
        {
            // As in Deserialize, an object of any other type is handed to Guard.Throw before
            // anything is written, so no partial record goes to the writer.
            var dbTestTimer = obj as DbTestTimer;
            if (dbTestTimer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestTimer", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Base data is written first to match the read side.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var operationStateBinaryFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataOperationStateBinaryFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateBinaryFormatter);
            
            // Reset, start and stop operations are written in this order to match the three
            // container reads.
            dbDataOperationStateBinaryFormatter.Serialize(dbTestTimer.ResetStatisticsOperation, writer, serializationConfiguration, polymorphicFormatter);
            dbDataOperationStateBinaryFormatter.Serialize(dbTestTimer.StartTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            dbDataOperationStateBinaryFormatter.Serialize(dbTestTimer.StopTestOperation, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // The same single boolean wrapper serves all five flags written below.
            IDbBinaryFormatter dbDataBooleanBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);

            dbDataBooleanBinaryFormatter.Serialize(dbTestTimer.RunningStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TestStatus> testStatusBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestStatus>();
            IDbBinaryFormatter dbDataTestStatusBinaryFormatter = new DbDataBinaryFormatter<TestStatus>(m_primitiveFormatterFactory, testStatusBinaryFormatter);

            // TestStatus follows RunningStatus, matching the read side.
            dbDataTestStatusBinaryFormatter.Serialize(dbTestTimer.TestStatus, writer, serializationConfiguration, polymorphicFormatter);

            dbDataBooleanBinaryFormatter.Serialize(dbTestTimer.DelayedStartTimeEnable, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<long> uInt64BinaryFormatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            // The long wrapper is shared by the start and stop date and time pairs.
            IDbBinaryFormatter dbDataUInt64BinaryFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, uInt64BinaryFormatter);
            
            dbDataUInt64BinaryFormatter.Serialize(dbTestTimer.DelayedStartDateInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            dbDataUInt64BinaryFormatter.Serialize(dbTestTimer.DelayedStartTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            
            // Arm enable, then stop enable, between the two date and time pairs, as on the read
            // side.
            dbDataBooleanBinaryFormatter.Serialize(dbTestTimer.DelayedStartTimeArmEnable, writer, serializationConfiguration, polymorphicFormatter);
            dbDataBooleanBinaryFormatter.Serialize(dbTestTimer.DelayedStopTimeEnable, writer, serializationConfiguration, polymorphicFormatter);
            
            dbDataUInt64BinaryFormatter.Serialize(dbTestTimer.DelayedStopDateInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            dbDataUInt64BinaryFormatter.Serialize(dbTestTimer.DelayedStopTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);

            // DelayedStopDurationEnable precedes TimerState, keeping the same position as in
            // Deserialize.
            dbDataBooleanBinaryFormatter.Serialize(dbTestTimer.DelayedStopDurationEnable, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<DelayedTestActivationTimerState> delayedTestActivationTimerStateBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DelayedTestActivationTimerState>();
            IDbBinaryFormatter dbDataDelayedTestActivationTimerStateBinaryFormatter = new DbDataBinaryFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory, delayedTestActivationTimerStateBinaryFormatter);

            dbDataDelayedTestActivationTimerStateBinaryFormatter.Serialize(dbTestTimer.TimerState, writer, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<TestTimerDurationPreset> testTimerDurationPresetBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestTimerDurationPreset>();
            IDbBinaryFormatter dbDataValidListTestTimerDurationPresetBinaryFormatter = new DbDataValidListBinaryFormatter<TestTimerDurationPreset>(m_primitiveFormatterFactory, testTimerDurationPresetBinaryFormatter);

            // Written through the valid-list wrapper to match the reader's
            // DbDataValidListBinaryFormatter.
            dbDataValidListTestTimerDurationPresetBinaryFormatter.Serialize(dbTestTimer.DurationPreset, writer, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<uint> uInt32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter dbDataValidRangeUInt32BinaryFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uInt32BinaryFormatter);

            // Final field; adding a field after it needs a matching read added at the end of
            // Deserialize.
            dbDataValidRangeUInt32BinaryFormatter.Serialize(dbTestTimer.UserDefinedDelayedStopDurationInSeconds, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
