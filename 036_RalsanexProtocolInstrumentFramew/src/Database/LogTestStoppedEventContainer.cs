/*
 * Defines a log event container that extends LogEventContainer with a single TestStatus verdict,
 * plus binary and text formatters for it. Each formatter first hands the same object to the
 * matching LogEventContainer formatter for the inherited members, then handles TestStatus. The
 * binary form stores the verdict positionally through the byte enum formatter. The text form
 * stores it in a named "TestStatus" section through the text enum formatter, so a missing section
 * is skipped on read.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Verdict = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.Verdict;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class LogTestStoppedEventContainer : LogEventContainer, ILogTestStoppedEventContainer
    {
        /// <summary>
        /// Holds Verdict's default value until the setter or a formatter assigns it. A text record
        /// without a "TestStatus" section leaves it at that value.
        /// </summary>
        private Verdict m_testStatus;

        public LogTestStoppedEventContainer()
        {
        }

        public Verdict TestStatus
        {
            get { return m_testStatus; }
            set { m_testStatus = value; }
        }
    }

    /// <summary>
    /// The binary layout is the parent members followed by one enum value, with nothing between
    /// them, so Deserialize must read in exactly the order Serialize writes.
    /// </summary>
    public class LogTestStoppedEventContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public LogTestStoppedEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The reader is not consulted; Deserialize fills the new, empty container.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new LogTestStoppedEventContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LogTestStoppedEventContainer tyLogTestStoppedEventContainer = obj as LogTestStoppedEventContainer;
            if (tyLogTestStoppedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogTestStoppedEventContainer", obj.GetType())));
            }

            IDbBinaryFormatter aiLogEventContainerBinaryFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Reads the inherited members first because Serialize writes them first. Swapping the
            // two steps would decode the verdict from the parent's data.
            aiLogEventContainerBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Must use the same byte enum formatter as Serialize so that the stored value decodes
            // to the same Verdict.
            IPrimitiveBinaryFormatter<Verdict> aiEnumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Verdict>();
            tyLogTestStoppedEventContainer.TestStatus = aiEnumBinaryFormatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LogTestStoppedEventContainer tyLogTestStoppedEventContainer = obj as LogTestStoppedEventContainer;
            if (tyLogTestStoppedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogTestStoppedEventContainer", obj.GetType())));
            }

            IDbBinaryFormatter aiLogEventContainerBinaryFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            aiLogEventContainerBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Verdict> aiEnumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Verdict>();
            aiEnumBinaryFormatter.Write(tyLogTestStoppedEventContainer.TestStatus, writer);
        }
    }

    /// <summary>
    /// The text form has two named sections, "Parent" and "TestStatus", each opened by a versioned
    /// header and closed by a footer.
    /// </summary>
    public class LogTestStoppedEventContainerTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public LogTestStoppedEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new LogTestStoppedEventContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo aiSerializerInfo;
            LogTestStoppedEventContainer tyLogTestStoppedEventContainer = obj as LogTestStoppedEventContainer;
            if (tyLogTestStoppedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogTestStoppedEventContainer", obj.GetType())));
            }

            IDbTextFormatter aiLogEventContainerTextFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // A missing "Parent" section means the inherited members are skipped, and reading goes
            // on to TestStatus instead of failing.
            if (reader.FindSerializer("Parent", serializerInfo, out aiSerializerInfo))
            {
                aiLogEventContainerTextFormatter.Deserialize(obj, reader, aiSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<Verdict> aiEnumTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Verdict>();
            // The verdict is restored only when its section exists; otherwise TestStatus keeps its
            // current value.
            if (reader.FindSerializer("TestStatus", serializerInfo, out aiSerializerInfo))
            {
                tyLogTestStoppedEventContainer.TestStatus = aiEnumTextFormatter.Read(reader, aiSerializerInfo);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LogTestStoppedEventContainer tyLogTestStoppedEventContainer = obj as LogTestStoppedEventContainer;
            if (tyLogTestStoppedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogTestStoppedEventContainer", obj.GetType())));
            }

            IDbTextFormatter aiLogEventContainerTextFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // The header carries the parent formatter's Version together with the section name.
            writer.AddSerializerHeader("Parent", aiLogEventContainerTextFormatter.Version);
            aiLogEventContainerTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Verdict> aiEnumTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Verdict>();
            writer.AddSerializerHeader("TestStatus", aiEnumTextFormatter.Version);
            aiEnumTextFormatter.Write(tyLogTestStoppedEventContainer.TestStatus, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Layout version of this text formatter, read by whatever writes its enclosing header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
