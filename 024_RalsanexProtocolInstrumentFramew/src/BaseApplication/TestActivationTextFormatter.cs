/*
 * Reads and writes a TestActivation as a series of named sections, each handled by a nested
 * formatter built from the injected primitive formatter factory. Serialize writes every section in
 * a fixed order, each between AddSerializerHeader and AddSerializerFooter. The order is: Parent
 * (base data, via DbObjectTextFormatter on the same object), the three operation states, running
 * and test status, the delayed start and stop settings, and the timer state. Deserialize looks
 * each section up by the same name and fills the matching member only when it is found, so a
 * missing section leaves that member as it was. Section names and formatter types must match
 * between the two methods, or a written object will not read back.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Formats one fixed type, so every creation method below returns a new TestActivation and
    /// needs nothing from the input to choose the type.
    /// </summary>
    public class TestActivationTextFormatter : IDbObjectTextFormatter<TestActivation>
    {
        /// <summary>
        /// Source of the primitive formatters for every nested formatter; it is shared by Serialize
        /// and Deserialize and never replaced after construction.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        /// <summary>
        /// The factory is null-checked here once, so the serialize and deserialize paths can use it
        /// without checking it again.
        /// </summary>
        public TestActivationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter Members

        /// <summary>
        /// The non-generic and generic IDbObjectFormatter interfaces each need their own explicit
        /// implementation; both return a new, unfilled TestActivation.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TestActivation();
        }

        TestActivation IDbObjectFormatter<TestActivation>.CreateDbObject()
        {
            return new TestActivation();
        }

        /// <summary>
        /// The reader and serializerInfo are not used, because the type is fixed; the returned
        /// empty object is then meant to be filled by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo)
        {
            return new TestActivation();
        }

        /// <summary>
        /// Builds the same nested formatters as Serialize and applies each to its member only when
        /// a section of that name exists under serializerInfo. FindSerializer's out value is reused
        /// for every section in turn.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childSerializerInfo;

            // The typed reference is needed to reach the members below; an object of any other
            // type is reported as an InvalidCastException.
            TestActivation testActivation = obj as TestActivation;
            if (testActivation == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into TestActivation", obj.GetType())));
            }

            // Parent
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The Parent section is applied to obj itself, not to a member, so
            // DbObjectTextFormatter fills the base-object data of this same instance.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, childSerializerInfo, 
                    serializationConfiguration, polymorphicFormatter);
            }

            // ResetStatisticsOperation, StartTestOperation and StopTestOperation
            IDbTextFormatter operationStateFormatter = 
                new OperationStateTextFormatter(m_primitiveFormatterFactory);
            // All three operation members hold OperationState, so one container formatter,
            // wrapping an OperationStateTextFormatter for the inner value, is reused for each of
            // them.
            IDbTextFormatter operationFormatter = 
                new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            if (reader.FindSerializer("ResetStatisticsOperation", serializerInfo, out childSerializerInfo))
            {
                operationFormatter.Deserialize(testActivation.ResetStatisticsOperation, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("StartTestOperation", serializerInfo, out childSerializerInfo))
            {
                operationFormatter.Deserialize(testActivation.StartTestOperation, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("StopTestOperation", serializerInfo, out childSerializerInfo))
            {
                operationFormatter.Deserialize(testActivation.StopTestOperation, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // RunningStatus                
            IPrimitiveTextFormatter<bool> booleanTextFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // This one bool formatter serves RunningStatus and the four Delayed…Enable flags
            // further down; it is built once and reused.
            IDbTextFormatter trueFalseFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory,
                booleanTextFormatter);

            if (reader.FindSerializer("RunningStatus", serializerInfo, out childSerializerInfo))
            {
                trueFalseFormatter.Deserialize(testActivation.RunningStatus, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // TestStatus                
            IPrimitiveTextFormatter<TestStatus> testStatusTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<TestStatus>();
            // TestStatus is read through the factory's enum formatter, wrapped like the other
            // scalar members.
            IDbTextFormatter testStatusFormatter = new DbDataTextFormatter<TestStatus>(m_primitiveFormatterFactory,
                testStatusTextFormatter);

            if (reader.FindSerializer("TestStatus", serializerInfo, out childSerializerInfo))
            {
                testStatusFormatter.Deserialize(testActivation.TestStatus, reader, childSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            // DelayedStartTimeEnable
            if (reader.FindSerializer("DelayedStartTimeEnable", serializerInfo, out childSerializerInfo))
            {
                trueFalseFormatter.Deserialize(testActivation.DelayedStartTimeEnable, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // DelayedStartTimeInUTCSeconds
            IPrimitiveTextFormatter<Int64> int64TextFormatter =
                m_primitiveFormatterFactory.CreateInt64TextFormatter();
            // This Int64 formatter is shared by DelayedStartTimeInUTCSeconds and, later,
            // DelayedStopTimeInUTCSeconds.
            IDbTextFormatter int64Formatter = new DbDataTextFormatter<Int64>(m_primitiveFormatterFactory,
                int64TextFormatter);

            if (reader.FindSerializer("DelayedStartTimeInUTCSeconds", serializerInfo, out childSerializerInfo))
            {
                int64Formatter.Deserialize(testActivation.DelayedStartTimeInUTCSeconds, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // DelayedStartTimeArmEnable
            if (reader.FindSerializer("DelayedStartTimeArmEnable", serializerInfo, out childSerializerInfo))
            {
                trueFalseFormatter.Deserialize(testActivation.DelayedStartTimeArmEnable, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // DelayedStopTimeEnable
            if (reader.FindSerializer("DelayedStopTimeEnable", serializerInfo, out childSerializerInfo))
            {
                trueFalseFormatter.Deserialize(testActivation.DelayedStopTimeEnable, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // DelayedStopTimeInUTCSeconds
            if (reader.FindSerializer("DelayedStopTimeInUTCSeconds", serializerInfo, out childSerializerInfo))
            {
                int64Formatter.Deserialize(testActivation.DelayedStopTimeInUTCSeconds, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // DelayedStopDurationEnable
            if (reader.FindSerializer("DelayedStopDurationEnable", serializerInfo, out childSerializerInfo))
            {
                trueFalseFormatter.Deserialize(testActivation.DelayedStopDurationEnable, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // DelayedStopDurationInSeconds
            IPrimitiveTextFormatter<uint> uint32TextFormatter =
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // DelayedStopDurationInSeconds alone uses DbDataValidRangeTextFormatter rather than
            // DbDataTextFormatter. Serialize uses the same type for this section, and the two must
            // stay in step for the value to read back.
            IDbTextFormatter u32DataValidFormatter = 
                new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32TextFormatter);

            if (reader.FindSerializer("DelayedStopDurationInSeconds", serializerInfo, out childSerializerInfo))
            {
                u32DataValidFormatter.Deserialize(testActivation.DelayedStopDurationInSeconds, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // TimerState
            IPrimitiveTextFormatter<DelayedTestActivationTimerState> delayedTestActivationTimerStateTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<DelayedTestActivationTimerState>();
            IDbTextFormatter delayedTestActivationTimerStateFormatter =
                new DbDataTextFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory,
                    delayedTestActivationTimerStateTextFormatter);

            // TimerState uses an enum formatter for DelayedTestActivationTimerState and is the
            // last section read.
            if (reader.FindSerializer("TimerState", serializerInfo, out childSerializerInfo))
            {
                delayedTestActivationTimerStateFormatter.Deserialize(testActivation.TimerState, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes every section unconditionally, each tagged with its nested formatter's Version.
        /// The section names here are the ones Deserialize searches for, so a rename must be made
        /// in both methods.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TestActivation testActivation = obj as TestActivation;
            if (testActivation == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into TestActivation", obj.GetType())));
            }

            // Parent
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each nested Serialize call sits between a header and its footer; that pair delimits
            // the named section that FindSerializer later locates.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            // The whole object, not a member, is passed, mirroring Deserialize, so the base data
            // is written from this same instance.
            parentFormatter.Serialize(obj, writer, serializationConfiguration,
                polymorphicFormatter);
            writer.AddSerializerFooter();

            // ResetStatisticsOperation, StartTestOperation and StopTestOperation
            IDbTextFormatter operationStateFormatter =
                new OperationStateTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter operationFormatter =
                new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            // The three operation sections share one formatter and one Version, since all hold
            // OperationState.
            writer.AddSerializerHeader("ResetStatisticsOperation", operationFormatter.Version);
            operationFormatter.Serialize(testActivation.ResetStatisticsOperation, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("StartTestOperation", operationFormatter.Version);
            operationFormatter.Serialize(testActivation.StartTestOperation, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("StopTestOperation", operationFormatter.Version);
            operationFormatter.Serialize(testActivation.StopTestOperation, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // RunningStatus                
            IPrimitiveTextFormatter<bool> booleanTextFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter trueFalseFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory,
                booleanTextFormatter);
            // RunningStatus opens the run of scalar sections that reuse trueFalseFormatter,
            // int64Formatter and the enum formatters.
            writer.AddSerializerHeader("RunningStatus", trueFalseFormatter.Version);
            trueFalseFormatter.Serialize(testActivation.RunningStatus, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // TestStatus                
            IPrimitiveTextFormatter<TestStatus> testStatusTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<TestStatus>();
            IDbTextFormatter testStatusFormatter = new DbDataTextFormatter<TestStatus>(m_primitiveFormatterFactory,
                testStatusTextFormatter);
            writer.AddSerializerHeader("TestStatus", testStatusFormatter.Version);
            testStatusFormatter.Serialize(testActivation.TestStatus, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DelayedStartTimeEnable            
            writer.AddSerializerHeader("DelayedStartTimeEnable", trueFalseFormatter.Version);
            trueFalseFormatter.Serialize(testActivation.DelayedStartTimeEnable, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DelayedStartTimeInUTCSeconds
            IPrimitiveTextFormatter<Int64> int64TextFormatter =
                m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter int64Formatter = new DbDataTextFormatter<Int64>(m_primitiveFormatterFactory,
                int64TextFormatter);

            writer.AddSerializerHeader("DelayedStartTimeInUTCSeconds", int64Formatter.Version);
            int64Formatter.Serialize(testActivation.DelayedStartTimeInUTCSeconds, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DelayedStartTimeArmEnable
            writer.AddSerializerHeader("DelayedStartTimeArmEnable", trueFalseFormatter.Version);
            trueFalseFormatter.Serialize(testActivation.DelayedStartTimeArmEnable, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DelayedStopTimeEnable
            writer.AddSerializerHeader("DelayedStopTimeEnable", trueFalseFormatter.Version);
            trueFalseFormatter.Serialize(testActivation.DelayedStopTimeEnable, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DelayedStopTimeInUTCSeconds
            writer.AddSerializerHeader("DelayedStopTimeInUTCSeconds", int64Formatter.Version);
            int64Formatter.Serialize(testActivation.DelayedStopTimeInUTCSeconds, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DelayedStopDurationEnable
            writer.AddSerializerHeader("DelayedStopDurationEnable", trueFalseFormatter.Version);
            trueFalseFormatter.Serialize(testActivation.DelayedStopDurationEnable, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // DelayedStopDurationInSeconds
            IPrimitiveTextFormatter<uint> uint32TextFormatter =
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter u32DataValidFormatter =
                new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32TextFormatter);
            
            // The header carries the range formatter's Version, which belongs to a different
            // formatter type than the other scalar sections.
            writer.AddSerializerHeader("DelayedStopDurationInSeconds", u32DataValidFormatter.Version);
            u32DataValidFormatter.Serialize(testActivation.DelayedStopDurationInSeconds, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // TimerState
            IPrimitiveTextFormatter<DelayedTestActivationTimerState> delayedTestActivationTimerStateTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<DelayedTestActivationTimerState>();
            IDbTextFormatter delayedTestActivationTimerStateFormatter =
                new DbDataTextFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory,
                    delayedTestActivationTimerStateTextFormatter);
            writer.AddSerializerHeader("TimerState", delayedTestActivationTimerStateFormatter.Version);
            delayedTestActivationTimerStateFormatter.Serialize(testActivation.TimerState, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// This formatter's own Version; an enclosing formatter records it in this object's section
        /// header, as this class does with parentFormatter.Version.
        /// </summary>
        public uint Version { get { return 1; } }

        #endregion
    }
}
