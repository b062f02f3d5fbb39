/*
 * Converts a TestOperation database object to and from a binary stream, and builds serialized
 * commands addressed to the stored object ID. Serialize and Deserialize go through the same fixed
 * sequence. First come the generic DbObject fields via DbObjectBinaryFormatter, then the ClockMode
 * valid list with each enum value as one byte, then five OperationState containers: save, load,
 * take snapshot, restore snapshot and delete snapshot. The two injected dependencies are kept for
 * the instance's lifetime, while every nested formatter is built anew on each call. The command
 * builders pair the object ID with a command ID and, for clock mode, a one-byte payload.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Access to serialize and de-serialize the TestOperation component 
    /// </summary>
    public class TestOperationBinaryFormatter: IDbObjectBinaryFormatter<TestOperation>
    {
        /// <summary>
        /// used for serializing and deserializing DbObject
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// Creates the enum and container formatters for each field and is handed on to every
        /// nested formatter, so all fields share one primitive encoding.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="primitiveFormatterFactory">used for serializing and de-serializing primitive values</param>
        /// <param name="objectID">used for serializing and de-serializing DbObject</param>
        public TestOperationBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are required up front, because every serialize, deserialize and
            // command method uses them without a further null check.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter

        /// <summary>
        /// Each of the three create methods returns a new, empty TestOperation that Deserialize
        /// then fills in place.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TestOperation();
        }

        #endregion

        #region IDbObjectFormatter<TestOperation>

        TestOperation IDbObjectFormatter<TestOperation>.CreateDbObject()
        {
            return new TestOperation();
        }

        #endregion
       
        #region IDbBinaryFormatter
       
        /// <summary>
        /// The reader is not touched here, so no bytes are consumed before Deserialize starts
        /// reading the base DbObject fields.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new TestOperation();
        }

        /// <summary>
        /// Deserializes the TestOperation component
        /// </summary>
        /// <param name="obj">Object to Deserialize</param>
        /// <param name="reader">Binary Reader</param>
        /// <param name="serializationConfiguration">precise rule how to serialize DbObject</param>
        /// <param name="polymorphicFormatter"> use this to serialize and deserialize polymorphic values</param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Anything that is not a TestOperation is rejected through Guard before a single byte
            // is read.
            var testTestOperation = obj as TestOperation;
            if (testTestOperation == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into TestOperation", obj.GetType())));
            }

            // The base DbObject part is read first and onto the same instance, so the stream
            // position after it is where the clock-mode list begins.
            IDbBinaryFormatter dbObjectBinaryFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // ClockMode is read as a valid list whose element formatter takes one byte per
            // TestClockMode value.
            IPrimitiveBinaryFormatter<TestClockMode> testClockModeFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestClockMode>();
            IDbBinaryFormatter testClockModeListFormatter =
                 new DbDataValidListBinaryFormatter<TestClockMode>(m_primitiveFormatterFactory, testClockModeFormatter);
            testClockModeListFormatter.Deserialize(testTestOperation.ClockMode, reader, serializationConfiguration, polymorphicFormatter);

            // One container formatter serves all five OperationState fields because they share a
            // type. The call order below is the stream layout: swapping two calls would put one
            // field's data into another with no error.
            IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dataContainerFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            dataContainerFormatter.Deserialize(testTestOperation.SaveTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(testTestOperation.LoadTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(testTestOperation.TakeSnapshotOfCurrentTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(testTestOperation.TryRestoreSnapshotInCurrentTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(testTestOperation.DeleteSnapshotFromCurrentTestOperation, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Serializes the TestOperation component
        /// </summary>
        /// <param name="obj">Object to serialize</param>
        /// <param name="writer">Binary writer</param>
        /// <param name="serializationConfiguration">precise rule how to serialize DbObject</param>
        /// <param name="polymorphicFormatter">use this to serialize and deserialize polymorphic values</param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as Deserialize, so a wrong object fails before anything is written.
            TestOperation testTestOperation = obj as TestOperation;
            if (testTestOperation == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into TestOperation", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectBinaryFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            // Writes in exactly the order Deserialize reads. A new field must be added at the same
            // position in both methods, or older and newer streams stop lining up.
            dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // The one-byte enum encoding here must stay identical to the one in Deserialize, and
            // to the byte payload of CreateClockModeCommand.
            IPrimitiveBinaryFormatter<TestClockMode> testClockModeFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestClockMode>();
            IDbBinaryFormatter testClockModeListFormatter =
                 new DbDataValidListBinaryFormatter<TestClockMode>(m_primitiveFormatterFactory, testClockModeFormatter);
            testClockModeListFormatter.Serialize(testTestOperation.ClockMode, writer, serializationConfiguration, polymorphicFormatter);

            // Save, load, take snapshot, restore snapshot, delete snapshot: this sequence must
            // mirror the Deserialize calls one to one.
            IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dataContainerFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            dataContainerFormatter.Serialize(testTestOperation.SaveTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(testTestOperation.LoadTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(testTestOperation.TakeSnapshotOfCurrentTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(testTestOperation.TryRestoreSnapshotInCurrentTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(testTestOperation.DeleteSnapshotFromCurrentTestOperation, writer, serializationConfiguration, polymorphicFormatter);
        }


        #endregion

        /// <summary>
        /// Creates a serialized command for setting clock mode to this DbObject
        /// </summary>
        /// <param name="clockMode">The clock mode</param>
        /// <returns>A serialized command</returns>
        public Framework.Database.ISerializedCommand CreateClockModeCommand(TestClockMode clockMode)
        {
            // Unlike the other commands, this one takes its command ID from the named constant on
            // HardwareOptimizedAccessStateManipulator.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID,
                                      HardwareOptimizedAccessStateManipulator.TestOperationOperationClockModeCommandID);
            // The payload is the enum cast to one byte. For example, a clock mode whose underlying
            // value is 2 is written as the single byte 0x02.
            writer.Write((byte)clockMode);

            return writer.Command;
        }

        /// <summary>
        /// Creates a serialized command for ResetStatistics to this DbObject
        /// </summary>
        /// <returns>A serialized command</returns>
        public Framework.Database.ISerializedCommand CreateResetStatisticsCommand()
        {
            // The reset statistics, start and stop commands use IDs 101, 102 and 103 and carry no
            // payload: the returned command holds only the object ID and the command ID.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 101u);
            return writer.Command;
        }

        /// <summary>
        /// Creates a serialized command for Start to this DbObject
        /// </summary>
        /// <returns>A serialized command</returns>
        public Framework.Database.ISerializedCommand CreateStartTestCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 102u);
            return writer.Command;
        }

        /// <summary>
        /// Creates a serialized command for Stop to this DbObject
        /// </summary>
        /// <returns>A serialized command</returns>
        public Framework.Database.ISerializedCommand CreateStopTestCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 103u);
            return writer.Command;
        }
    }
}
