/*
 * Converts a DbTestTimer to and from the attribute-based text format used by the database
 * serializer. Serialize writes a fixed series of named sections. Each section opens with a header
 * that records the nested formatter's Version, holds that formatter's output, and ends with a
 * footer. The first section is "Parent", with the base-object data, followed by the timer's
 * operation, boolean, enum, Int64 and UInt32 fields. Deserialize builds the same nested formatters
 * and looks up each section by name, reading into the existing property objects. The only state
 * kept between calls is the primitive formatter factory from the constructor; every nested
 * formatter is rebuilt on each call.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Every creation entry point returns a fresh DbTestTimer, and Deserialize then fills it in, so
    /// the pair must be used together to restore a stored timer.
    /// </summary>
    public class DbTestTimerTextFormatter : IDbObjectTextFormatter<DbTestTimer>
    {
        /// <summary>
        /// The factory is passed to Guard.ThrowIfParamNull before it is stored. It is the source of
        /// every primitive and nested formatter that Serialize and Deserialize build.
        /// </summary>
        public DbTestTimerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #region IDbObjectFormatter implementation
        /// <summary>
        /// Both CreateDbObject overloads are explicit interface implementations. They are reachable
        /// only through IDbObjectFormatter or IDbObjectFormatter&lt;DbTestTimer&gt; and return a
        /// default DbTestTimer.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        { return new DbTestTimer(); }
        DbTestTimer IDbObjectFormatter<DbTestTimer>.CreateDbObject()
        { return new DbTestTimer(); }
        #endregion IDbObjectFormatter implementation

        #region IDbTextFormatter implementation
        /// <summary>
        /// Ignores reader and serializerInfo and returns an empty DbTestTimer. Its contents come
        /// from a later Deserialize call on the returned instance.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbTestTimer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast gives null for any object that is not a DbTestTimer. That case goes to
            // Guard.Throw with an InvalidCastException naming the actual runtime type.
            DbTestTimer derivedObj = obj as DbTestTimer;
            if (derivedObj == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestTimer", obj.GetType())));
            }

            // The Parent section is read into obj itself by DbObjectTextFormatter, so the
            // base-object data lands on the same instance as the typed fields.
            // tmpltimerInfoSerializer is reused as the out target of every lookup, and each lookup
            // overwrites it. It is only read inside the if whose lookup just filled it.
            IDbTextFormatter dbObjTmpltimerInfoFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo tmpltimerInfoSerializer = null;
            // Each field follows the same pattern: a named child section is searched for within
            // serializerInfo, and it is only read when found. A section missing from the input
            // leaves that property untouched by this method.
            if (reader.FindSerializer("Parent", serializerInfo, out tmpltimerInfoSerializer))
            {
                dbObjTmpltimerInfoFormatter.Deserialize(obj, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // One container formatter, wrapping OperationStateTextFormatter, serves all three
            // operation sections because they share the OperationState type.
            IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbContainer_OperationStateFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            if (reader.FindSerializer("ResetStatisticsOperation", serializerInfo, out tmpltimerInfoSerializer))
            {
                // The property value is passed as the target and nothing is assigned back. The
                // data read is written into the object the property already returns, so the same
                // holds for every field below.
                dbContainer_OperationStateFormatter.Deserialize(derivedObj.ResetStatisticsOperation, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("StartTestOperation", serializerInfo, out tmpltimerInfoSerializer))
            {
                dbContainer_OperationStateFormatter.Deserialize(derivedObj.StartTestOperation, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("StopTestOperation", serializerInfo, out tmpltimerInfoSerializer))
            {
                dbContainer_OperationStateFormatter.Deserialize(derivedObj.StopTestOperation, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // This boolean formatter is reused for five sections: RunningStatus,
            // DelayedStartTimeEnable, DelayedStartTimeArmEnable, DelayedStopTimeEnable and
            // DelayedStopDurationEnable. Despite the m_ prefix, these are locals, not fields.
            IPrimitiveTextFormatter<bool> m_RunningPrimFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter m_runningStatusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, m_RunningPrimFormatter);
            if (reader.FindSerializer("RunningStatus", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_runningStatusFormatter.Deserialize(derivedObj.RunningStatus, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // Here m_runningFormatter is the TestStatus enum formatter, whereas in Serialize the
            // same name holds the boolean formatter. Changing one method by copying from the other
            // needs care with these names.
            IPrimitiveTextFormatter<TestStatus> m_runningPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestStatus>();
            IDbTextFormatter m_runningFormatter = new DbDataTextFormatter<TestStatus>(m_primitiveFormatterFactory, m_runningPrimFormatter);
            if (reader.FindSerializer("TestStatus", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_runningFormatter.Deserialize(derivedObj.TestStatus, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DelayedStartTimeEnable", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_runningStatusFormatter.Deserialize(derivedObj.DelayedStartTimeEnable, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // One Int64 formatter covers the four UTC-second fields: the start date, start time,
            // stop date and stop time.
            IPrimitiveTextFormatter<Int64> m_Int64PrimFormatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter m_dbInt64Formatter = new DbDataTextFormatter<Int64>(m_primitiveFormatterFactory, m_Int64PrimFormatter);
            if (reader.FindSerializer("DelayedStartDateInUTCSeconds", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_dbInt64Formatter.Deserialize(derivedObj.DelayedStartDateInUTCSeconds, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DelayedStartTimeInUTCSeconds", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_dbInt64Formatter.Deserialize(derivedObj.DelayedStartTimeInUTCSeconds, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DelayedStartTimeArmEnable", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_runningStatusFormatter.Deserialize(derivedObj.DelayedStartTimeArmEnable, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DelayedStopTimeEnable", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_runningStatusFormatter.Deserialize(derivedObj.DelayedStopTimeEnable, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DelayedStopDateInUTCSeconds", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_dbInt64Formatter.Deserialize(derivedObj.DelayedStopDateInUTCSeconds, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DelayedStopTimeInUTCSeconds", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_dbInt64Formatter.Deserialize(derivedObj.DelayedStopTimeInUTCSeconds, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }
            
            if (reader.FindSerializer("DelayedStopDurationEnable", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_runningStatusFormatter.Deserialize(derivedObj.DelayedStopDurationEnable, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            // TimerState has its own enum formatter for DelayedTestActivationTimerState, built the
            // same way as the TestStatus one.
            IPrimitiveTextFormatter<DelayedTestActivationTimerState> m_DelActTimPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DelayedTestActivationTimerState>();
            IDbTextFormatter m_timerStatusFormatter = new DbDataTextFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory, m_DelActTimPrimFormatter);
            if (reader.FindSerializer("TimerState", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_timerStatusFormatter.Deserialize(derivedObj.TimerState, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<TestTimerDurationPreset> m_durationPresetPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestTimerDurationPreset>();
            // DurationPreset uses DbDataValidListTextFormatter instead of DbDataTextFormatter.
            // Serialize uses the same formatter type, so both sides agree on this section's
            // layout.
            IDbTextFormatter m_dbDurationPresetFormatter = new DbDataValidListTextFormatter<TestTimerDurationPreset>(m_primitiveFormatterFactory, m_durationPresetPrimFormatter);
            if (reader.FindSerializer("DurationPreset", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_dbDurationPresetFormatter.Deserialize(derivedObj.DurationPreset, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<UInt32> m_UInt32PrimFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // UserDefinedDelayedStopDurationInSeconds uses DbDataValidRangeTextFormatter, which
            // Serialize also uses for the same section.
            IDbTextFormatter m_dbUInt32Formatter = new DbDataValidRangeTextFormatter<UInt32>(m_primitiveFormatterFactory, m_UInt32PrimFormatter);
            if (reader.FindSerializer("UserDefinedDelayedStopDurationInSeconds", serializerInfo, out tmpltimerInfoSerializer))
            {
                m_dbUInt32Formatter.Deserialize(derivedObj.UserDefinedDelayedStopDurationInSeconds, reader, tmpltimerInfoSerializer, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes every section unconditionally, under the same names Deserialize looks up. A new
        /// field needs a matching block in both methods with an identical name string and the same
        /// formatter type, or its data will not be read back.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestTimer derivedObj = obj as DbTestTimer;
            if (derivedObj == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestTimer", obj.GetType())));
            }

            IDbTextFormatter tmpltimerInfoFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The Parent header carries DbObjectTextFormatter's Version, and that formatter is
            // given obj itself so that it writes the base-object data.
            writer.AddSerializerHeader("Parent", tmpltimerInfoFormatter.Version);
            tmpltimerInfoFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the section opened by the header. Each header in this method is followed by
            // exactly one serialize call and one footer before the next header.
            writer.AddSerializerFooter();

            IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbContainer_OperationStateFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            writer.AddSerializerHeader("ResetStatisticsOperation", dbContainer_OperationStateFormatter.Version);
            dbContainer_OperationStateFormatter.Serialize(derivedObj.ResetStatisticsOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("StartTestOperation", dbContainer_OperationStateFormatter.Version);
            dbContainer_OperationStateFormatter.Serialize(derivedObj.StartTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("StopTestOperation", dbContainer_OperationStateFormatter.Version);
            dbContainer_OperationStateFormatter.Serialize(derivedObj.StopTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // In this method, m_runningFormatter is the boolean formatter. It is reused for all
            // five bool sections, so their headers record the same Version.
            IPrimitiveTextFormatter<bool> m_booleanPrimFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter m_runningFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, m_booleanPrimFormatter);
            writer.AddSerializerHeader("RunningStatus", m_runningFormatter.Version);
            m_runningFormatter.Serialize(derivedObj.RunningStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // TestStatus is written with an enum-based DbDataTextFormatter, matching the formatter
            // Deserialize builds for that section.
            IPrimitiveTextFormatter<TestStatus> m_runningPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestStatus>();
            IDbTextFormatter m_testStatusInfoFormatter = new DbDataTextFormatter<TestStatus>(m_primitiveFormatterFactory, m_runningPrimFormatter);
            writer.AddSerializerHeader("TestStatus", m_testStatusInfoFormatter.Version);
            m_testStatusInfoFormatter.Serialize(derivedObj.TestStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DelayedStartTimeEnable", m_runningFormatter.Version);
            m_runningFormatter.Serialize(derivedObj.DelayedStartTimeEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The Int64 formatter is shared by the four UTC-second sections, in the same order as
            // in Deserialize.
            IPrimitiveTextFormatter<Int64> m_Int64PrimFormatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter m_delayedInt64Formatter = new DbDataTextFormatter<Int64>(m_primitiveFormatterFactory, m_Int64PrimFormatter);
            writer.AddSerializerHeader("DelayedStartDateInUTCSeconds", m_delayedInt64Formatter.Version);
            m_delayedInt64Formatter.Serialize(derivedObj.DelayedStartDateInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DelayedStartTimeInUTCSeconds", m_delayedInt64Formatter.Version);
            m_delayedInt64Formatter.Serialize(derivedObj.DelayedStartTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DelayedStartTimeArmEnable", m_runningFormatter.Version);
            m_runningFormatter.Serialize(derivedObj.DelayedStartTimeArmEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DelayedStopTimeEnable", m_runningFormatter.Version);
            m_runningFormatter.Serialize(derivedObj.DelayedStopTimeEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DelayedStopDateInUTCSeconds", m_delayedInt64Formatter.Version);
            m_delayedInt64Formatter.Serialize(derivedObj.DelayedStopDateInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DelayedStopTimeInUTCSeconds", m_delayedInt64Formatter.Version);
            m_delayedInt64Formatter.Serialize(derivedObj.DelayedStopTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DelayedStopDurationEnable", m_runningFormatter.Version);
            m_runningFormatter.Serialize(derivedObj.DelayedStopDurationEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // TimerState is written with its own enum formatter for
            // DelayedTestActivationTimerState.
            IPrimitiveTextFormatter<DelayedTestActivationTimerState> m_delPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DelayedTestActivationTimerState>();
            IDbTextFormatter m_delayedDtaTimInfoFormatter = new DbDataTextFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory, m_delPrimFormatter);
            writer.AddSerializerHeader("TimerState", m_delayedDtaTimInfoFormatter.Version);
            m_delayedDtaTimInfoFormatter.Serialize(derivedObj.TimerState, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DurationPreset is written with the valid-list formatter, matching the reading side.
            IPrimitiveTextFormatter<TestTimerDurationPreset> m_durationPresetPrimFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestTimerDurationPreset>();
            IDbTextFormatter m_durationPresetInfoFormatter = new DbDataValidListTextFormatter<TestTimerDurationPreset>(m_primitiveFormatterFactory, m_durationPresetPrimFormatter);
            writer.AddSerializerHeader("DurationPreset", m_durationPresetInfoFormatter.Version);
            m_durationPresetInfoFormatter.Serialize(derivedObj.DurationPreset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt32> m_UInt32PrimFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // The UInt32 duration is written with the valid-range formatter, the same type
            // Deserialize uses.
            IDbTextFormatter m_dbUInt32Formatter = new DbDataValidRangeTextFormatter<UInt32>(m_primitiveFormatterFactory, m_UInt32PrimFormatter);
            writer.AddSerializerHeader("UserDefinedDelayedStopDurationInSeconds", m_dbUInt32Formatter.Version);
            m_dbUInt32Formatter.Serialize(derivedObj.UserDefinedDelayedStopDurationInSeconds, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        /// <summary>
        /// Fixed at 1, this is the version of this formatter's own section layout. A caller writing
        /// a DbTestTimer section can record it in the header, as this class does with the versions
        /// of its nested formatters.
        /// </summary>
        public UInt32 Version
        {
            get { return 1; }
        }
        #endregion IDbTextFormatter implementation

        /// <summary>
        /// Set once in the constructor and never changed. It is the only state the formatter keeps
        /// between calls.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
