namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    using System;
    using System.Linq;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

    /// <summary>
    /// This class serializes and deserializes the <see cref="TestOperation"/> class into/from text.
    /// </summary>
    /// <remarks>
    /// The serialization of this class is supposed be done from an unknown test application installer program.
    /// Therefore, the serialization format cannot be guaranteed to be forward compatible. Down compatibility is
    /// however guaranteed as expected.
    /// </remarks>
    public class TestOperationTextFormatter :
        IDbObjectTextFormatter<TestOperation>
    {
        /// <summary>
        /// This object is used to create the primitive type formatters used to help serialize and deserialize base types.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestOperationTextFormatter"/> class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        /// This is the object used to create the primitive type formatters used to help serialize and deserialize base types.
        /// The value cannot be null.
        /// </param>
        public TestOperationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Gets the serializer version.
        /// </summary>
        /// <value>
        /// The serializer version.
        /// </value>
        public uint Version
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Creates the database object that the formatter can serialize and deserialize.
        /// </summary>
        /// <returns>
        /// The newly created database object.
        /// </returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TestOperation();
        }

        /// <summary>
        /// Creates the database object that the formatter can serialize and deserialize.
        /// </summary>
        /// <returns>
        /// The newly created database object.
        /// </returns>
        TestOperation IDbObjectFormatter<TestOperation>.CreateDbObject()
        {
            return new TestOperation();
        }

        /// <summary>
        /// Creates a object of the type corresponding to the database object that the formatter can serialize/deserialize.
        /// </summary>
        /// <param name="reader">
        /// The object representing the xml section for this particular object.
        /// </param>
        /// <param name="serializerInfo">
        /// Serializer Information about this current element.
        /// </param>
        /// <returns>
        /// The <see cref="TestOperation"/> object created.
        /// </returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new TestOperation();
        }

        /// <summary>
        /// This function deserializes <see cref="TestOperation"/> class from text.
        /// </summary>
        /// <param name="obj">
        /// The object to deserialize.
        /// The values cannot be null.
        /// </param>
        /// <param name="reader">
        /// The reader to read the attribute values from.
        /// The values cannot be null.
        /// </param>
        /// <param name="serializerInfo">
        /// Serializer Information about this current element.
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
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object that is not a TestOperation, including one of another formatter's type,
            // fails here instead of having its members read; a null obj would throw from GetType
            // while the message is built.
            TestOperation dbObject = obj as TestOperation;
            if (dbObject == null)
            {
                // Guard.Throw is expected to raise the exception, so the member reads below never
                // run on a null dbObject.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestOperation", obj.GetType())));
            }

            // Setup the base class formatters.
            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // Reused for every member lookup; each FindSerializer call overwrites it before the
            // member is read.
            AttributeReader.SerializerInfo memberSerializerInfo;

            // Deserialize the Parent class.
            if (reader.FindSerializer("Parent", serializerInfo, out memberSerializerInfo))
            {
                // The base DbObject fields are restored first and only when a "Parent" section
                // exists; text without one leaves those fields as CreateObject set them.
                dbObjectFormatter.Deserialize(obj, reader, memberSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Setup the TestOperation's member formatters.
            IDbTextFormatter clockModeFormatter;
            {
                // The enum formatter stores ClockMode by its enum text, so renaming a
                // TestClockMode member changes what older saved text maps to.
                IPrimitiveTextFormatter<TestClockMode> clockModePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestClockMode>();
                // ClockMode is wrapped in a valid-list formatter, so the set of allowed values
                // travels with the value and must be read with the same wrapper that wrote it.
                clockModeFormatter = new DbDataValidListTextFormatter<TestClockMode>(m_primitiveFormatterFactory, clockModePrimitiveFormatter);
            }

            IDbTextFormatter operationStateContainer;
            {
                // One container formatter serves all five operation-state members; they share one
                // format and one version number.
                IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
                operationStateContainer = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            }

            // Deserialize each data member.
            if (reader.FindSerializer("ClockMode", serializerInfo, out memberSerializerInfo))
            {
                // Each member is looked up by its section name rather than by position, so
                // sections may arrive in any order and a missing one leaves that member at its
                // default; this is what lets text from an older writer still load.
                clockModeFormatter.Deserialize(dbObject.ClockMode, reader, memberSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The section names here must match the header names written in Serialize exactly; a
            // renamed section is silently skipped on read.
            if (reader.FindSerializer("SaveTestOperation", serializerInfo, out memberSerializerInfo))
            {
                operationStateContainer.Deserialize(dbObject.SaveTestOperation, reader, memberSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("LoadTestOperation", serializerInfo, out memberSerializerInfo))
            {
                operationStateContainer.Deserialize(dbObject.LoadTestOperation, reader, memberSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The three snapshot operations are separate members even though they share a
            // formatter, so each needs its own section name.
            if (reader.FindSerializer("TakeSnapshotOfCurrentTestOperation", serializerInfo, out memberSerializerInfo))
            {
                operationStateContainer.Deserialize(dbObject.TakeSnapshotOfCurrentTestOperation, reader, memberSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("TryRestoreSnapshotInCurrentTestOperation", serializerInfo, out memberSerializerInfo))
            {
                operationStateContainer.Deserialize(dbObject.TryRestoreSnapshotInCurrentTestOperation, reader, memberSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DeleteSnapshotFromCurrentTestOperation", serializerInfo, out memberSerializerInfo))
            {
                operationStateContainer.Deserialize(dbObject.DeleteSnapshotFromCurrentTestOperation, reader, memberSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// This function serializes <see cref="TestOperation"/> class to text.
        /// </summary>
        /// <param name="obj">
        /// The object to serialize.
        /// The values cannot be null.
        /// </param>
        /// <param name="writer">
        /// The writer to store the attribute values to.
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
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as Deserialize, so only TestOperation instances are ever written.
            TestOperation dbObject = obj as TestOperation;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestOperation", obj.GetType())));
            }

            // Setup the base class formatters.
            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // Serialize the parent class.
            writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
            // The parent section is written first and closed with a footer before any member
            // header, so the reader can find it as its own named section.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Setup the TestOperation's member formatters.
            IDbTextFormatter clockModeFormatter;
            {
                // Must build the same formatter chain as Deserialize; a different wrapper or
                // primitive here would write text the reader cannot match.
                IPrimitiveTextFormatter<TestClockMode> clockModePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestClockMode>();
                clockModeFormatter = new DbDataValidListTextFormatter<TestClockMode>(m_primitiveFormatterFactory, clockModePrimitiveFormatter);
            }

            IDbTextFormatter operationStateContainer;
            {
                IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
                operationStateContainer = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            }

            // Serialize each data member.
            writer.AddSerializerHeader("ClockMode", clockModeFormatter.Version);
            clockModeFormatter.Serialize(dbObject.ClockMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Each header must be paired with a footer; a missing footer would nest the next
            // member inside this section.
            writer.AddSerializerHeader("SaveTestOperation", operationStateContainer.Version);
            operationStateContainer.Serialize(dbObject.SaveTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("LoadTestOperation", operationStateContainer.Version);
            operationStateContainer.Serialize(dbObject.LoadTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("TakeSnapshotOfCurrentTestOperation", operationStateContainer.Version);
            operationStateContainer.Serialize(dbObject.TakeSnapshotOfCurrentTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("TryRestoreSnapshotInCurrentTestOperation", operationStateContainer.Version);
            operationStateContainer.Serialize(dbObject.TryRestoreSnapshotInCurrentTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DeleteSnapshotFromCurrentTestOperation", operationStateContainer.Version);
            operationStateContainer.Serialize(dbObject.DeleteSnapshotFromCurrentTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
}
