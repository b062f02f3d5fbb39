namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    using System;
    using System.Linq;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

    /// <summary>
    /// This class serializes and deserializes the <see cref="TestActivation"/> class into/from binary.
    /// </summary>
    public class TestActivationBinaryFormatter :
        IDbObjectBinaryFormatter<TestActivation>
    {
        /// <summary>
        /// This object is used to help serialize and deserialize the parent class.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// This object is used to create the primitive type formatters used to help serialize and deserialize base types.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestActivationBinaryFormatter"/> class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        /// This is the object used to create the primitive type formatters used to help serialize and deserialize base types.
        /// The value cannot be null.
        /// </param>
        /// <param name="objectID">
        /// This is the object ID used by this formatter.
        /// The value cannot be null.
        /// </param>
        public TestActivationBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked before either field is set, so a failed construction
            // never leaves a half-initialised formatter.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            // Kept for the parent DbObject formatter, which needs the object ID in both
            // directions.
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates the database object that the formatter can serialize and deserialize.
        /// </summary>
        /// <returns>
        /// The newly created database object.
        /// </returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TestActivation();
        }

        /// <summary>
        /// Creates the database object that the formatter can serialize and deserialize.
        /// </summary>
        /// <returns>
        /// The newly created database object.
        /// </returns>
        TestActivation IDbObjectFormatter<TestActivation>.CreateDbObject()
        {
            return new TestActivation();
        }

        /// <summary>
        /// Creates a object of the type corresponding to the database object that the formatter can serialize/deserialize.
        /// </summary>
        /// <param name="reader">
        /// The reader to read the binary values from.
        /// The values cannot be null.
        /// </param>
        /// <returns>
        /// The <see cref="TestActivation"/> object created.
        /// </returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new TestActivation();
        }

        /// <summary>
        /// This function deserializes <see cref="TestActivation"/> class from binary.
        /// </summary>
        /// <param name="obj">
        /// The object to deserialize.
        /// The values cannot be null.
        /// </param>
        /// <param name="reader">
        /// The reader to read the binary values from.
        /// The values cannot be null.
        /// </param>
        /// <param name="serializationConfiguration">
        /// An object that controls processing of the data for the object.
        /// The values cannot be null.
        /// </param>
        /// <param name="polymorphicFormatter">
        /// An object that can deal with serialization of polymorphic data members.
        /// Can be null.
        /// </param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Only TestActivation instances are accepted; a null obj would throw from GetType
            // while the message is built, not from the cast.
            TestActivation dbObject = obj as TestActivation;
            if (dbObject == null)
            {
                // Guard.Throw is expected to raise the exception, so no member is read from a null
                // dbObject.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestActivation", obj.GetType())));
            }

            // Setup the base class formatters.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Binary data has no named sections: the parent fields come first and consume their
            // bytes before the members, so this call must stay ahead of every member read.
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Setup the TestActivation's member formatters.
            IDbBinaryFormatter operationStateContainer;
            {
                // One container formatter handles the reset, start and stop operation states; all
                // three share its layout.
                IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
                operationStateContainer = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            }

            IDbBinaryFormatter booleanFormatter;
            {
                // One boolean formatter is reused for every enable flag and RunningStatus, so a
                // change to its layout affects all of them at once.
                IPrimitiveBinaryFormatter<bool> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
                booleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            }

            IDbBinaryFormatter testStatusFormatter;
            {
                // TestStatus is written as one byte, so its values must fit a byte and keep their
                // numbers for older data to decode.
                IPrimitiveBinaryFormatter<TestStatus> testStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestStatus>();
                testStatusFormatter = new DbDataBinaryFormatter<TestStatus>(m_primitiveFormatterFactory, testStatusPrimitiveFormatter);
            }

            IDbBinaryFormatter testTimeValueFormatter;
            {
                // The delayed start and stop times are 64-bit values held as UTC seconds.
                IPrimitiveBinaryFormatter<long> testTimeValuePrimitiveFormatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
                testTimeValueFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, testTimeValuePrimitiveFormatter);
            }

            IDbBinaryFormatter testDurationValueFormatter;
            {
                // The duration is a 32-bit unsigned count of seconds wrapped in a valid-range
                // formatter; it is the only member stored with its range.
                IPrimitiveBinaryFormatter<uint> testDurationValuePrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
                testDurationValueFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, testDurationValuePrimitiveFormatter);
            }

            IDbBinaryFormatter timerStateFormatter;
            {
                // The timer state is also stored as a single byte, so its enum values must keep
                // their numbers.
                IPrimitiveBinaryFormatter<DelayedTestActivationTimerState> timerStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DelayedTestActivationTimerState>();
                timerStateFormatter = new DbDataBinaryFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory, timerStatePrimitiveFormatter);
            }

            // Deserialize each data member.
            operationStateContainer.Deserialize(dbObject.ResetStatisticsOperation, reader, serializationConfiguration, polymorphicFormatter);
            // Members are read strictly by position, so this sequence must match Serialize call
            // for call; inserting, removing or swapping one shifts every later value.
            operationStateContainer.Deserialize(dbObject.StartTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            operationStateContainer.Deserialize(dbObject.StopTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            // RunningStatus and TestStatus come after the three operation states and before the
            // delayed-start settings.
            booleanFormatter.Deserialize(dbObject.RunningStatus, reader, serializationConfiguration, polymorphicFormatter);
            testStatusFormatter.Deserialize(dbObject.TestStatus, reader, serializationConfiguration, polymorphicFormatter);

            // Each enable flag is stored just before the value it controls, except the arm flag,
            // which has no value of its own.
            booleanFormatter.Deserialize(dbObject.DelayedStartTimeEnable, reader, serializationConfiguration, polymorphicFormatter);
            testTimeValueFormatter.Deserialize(dbObject.DelayedStartTimeInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);

            // The arm flag sits between the start time and the stop flag; moving it would misread
            // the stop settings.
            booleanFormatter.Deserialize(dbObject.DelayedStartTimeArmEnable, reader, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Deserialize(dbObject.DelayedStopTimeEnable, reader, serializationConfiguration, polymorphicFormatter);
            testTimeValueFormatter.Deserialize(dbObject.DelayedStopTimeInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);

            booleanFormatter.Deserialize(dbObject.DelayedStopDurationEnable, reader, serializationConfiguration, polymorphicFormatter);
            // The duration is read with its range wrapper, matching how it was written.
            testDurationValueFormatter.Deserialize(dbObject.DelayedStopDurationInSeconds, reader, serializationConfiguration, polymorphicFormatter);

            // The timer state is the last field; new members can only be appended after it if
            // older data is to stay readable.
            timerStateFormatter.Deserialize(dbObject.TimerState, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// This function serializes <see cref="TestActivation"/> class to binary.
        /// </summary>
        /// <param name="obj">
        /// The object to serialize.
        /// The values cannot be null.
        /// </param>
        /// <param name="writer">
        /// The writer to place the binary values.
        /// The values cannot be null.
        /// </param>
        /// <param name="serializationConfiguration">
        /// An object that controls processing of the data for the object.
        /// The values cannot be null.
        /// </param>
        /// <param name="polymorphicFormatter">
        /// An object that can deal with serialization of polymorphic data members.
        /// Can be null.
        /// </param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as Deserialize, so only TestActivation instances are written.
            TestActivation dbObject = obj as TestActivation;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestActivation", obj.GetType())));
            }

            // Setup the base class formatters.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Parent fields are written first so their bytes precede the members, matching the
            // read order.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Setup the TestActivation's member formatters.
            IDbBinaryFormatter operationStateContainer;
            {
                IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
                operationStateContainer = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            }

            IDbBinaryFormatter booleanFormatter;
            {
                // Formatter construction must mirror Deserialize exactly, since the binary layout
                // depends on each formatter's encoding.
                IPrimitiveBinaryFormatter<bool> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
                booleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            }

            IDbBinaryFormatter testStatusFormatter;
            {
                IPrimitiveBinaryFormatter<TestStatus> testStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestStatus>();
                testStatusFormatter = new DbDataBinaryFormatter<TestStatus>(m_primitiveFormatterFactory, testStatusPrimitiveFormatter);
            }

            IDbBinaryFormatter testTimeValueFormatter;
            {
                IPrimitiveBinaryFormatter<long> testTimeValuePrimitiveFormatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
                testTimeValueFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, testTimeValuePrimitiveFormatter);
            }

            IDbBinaryFormatter testDurationValueFormatter;
            {
                IPrimitiveBinaryFormatter<uint> testDurationValuePrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
                testDurationValueFormatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, testDurationValuePrimitiveFormatter);
            }

            IDbBinaryFormatter timerStateFormatter;
            {
                IPrimitiveBinaryFormatter<DelayedTestActivationTimerState> timerStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DelayedTestActivationTimerState>();
                timerStateFormatter = new DbDataBinaryFormatter<DelayedTestActivationTimerState>(m_primitiveFormatterFactory, timerStatePrimitiveFormatter);
            }

            // Serialize each data member.
            operationStateContainer.Serialize(dbObject.ResetStatisticsOperation, writer, serializationConfiguration, polymorphicFormatter);
            // This write order defines the binary layout and must stay identical to the read order
            // in Deserialize.
            operationStateContainer.Serialize(dbObject.StartTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            operationStateContainer.Serialize(dbObject.StopTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Serialize(dbObject.RunningStatus, writer, serializationConfiguration, polymorphicFormatter);
            testStatusFormatter.Serialize(dbObject.TestStatus, writer, serializationConfiguration, polymorphicFormatter);

            booleanFormatter.Serialize(dbObject.DelayedStartTimeEnable, writer, serializationConfiguration, polymorphicFormatter);
            testTimeValueFormatter.Serialize(dbObject.DelayedStartTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);

            booleanFormatter.Serialize(dbObject.DelayedStartTimeArmEnable, writer, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Serialize(dbObject.DelayedStopTimeEnable, writer, serializationConfiguration, polymorphicFormatter);
            testTimeValueFormatter.Serialize(dbObject.DelayedStopTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);

            booleanFormatter.Serialize(dbObject.DelayedStopDurationEnable, writer, serializationConfiguration, polymorphicFormatter);
            // The duration is written through the valid-range wrapper, so its range is stored
            // alongside the value.
            testDurationValueFormatter.Serialize(dbObject.DelayedStopDurationInSeconds, writer, serializationConfiguration, polymorphicFormatter);

            // Written last to match Deserialize; any new member goes after this.
            timerStateFormatter.Serialize(dbObject.TimerState, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
