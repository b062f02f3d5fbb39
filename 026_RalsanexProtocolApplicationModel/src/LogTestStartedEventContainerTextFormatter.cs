/*
 * Reads and writes a LogTestStartedEventContainer in the attribute-based text format. It uses two
 * named sections, in this order. "Parent" is handled by a new LogEventContainerTextFormatter for
 * the base-event state, and "StartTime" is an Int32 produced by the primitive formatter factory.
 * CreateObject supplies an empty container that Deserialize then fills. A section missing from the
 * input is skipped, leaving that state at its default.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class LogTestStartedEventContainerTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public LogTestStartedEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is needed for both sections and for building the parent formatter, so
            // null is refused up front.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object IDbTextFormatter.CreateObject(
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo)
        {
            // Returned empty; its parent fields and StartTime keep their defaults until
            // Deserialize fills them.
            return new LogTestStartedEventContainer();
        }

        void IDbTextFormatter.Deserialize(
            object obj, 
            AttributeReader reader, 
            AttributeReader.SerializerInfo serializerInfo, 
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var logTestStartedEventContainer = obj as LogTestStartedEventContainer;
            // Any object that is not a LogTestStartedEventContainer is refused, since StartTime is
            // set through that type.
            if (logTestStartedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LogTestStartedEventContainer", obj.GetType())));
            }

            // The same instance is passed to the parent formatter, which fills the inherited
            // fields in place rather than building a second object.
            IDbTextFormatter parentFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentSerializerInfo;
            // If the "Parent" section is absent, the base fields keep the values they had after
            // CreateObject.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<int> startTimeTextFormatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            AttributeReader.SerializerInfo startTimeSerializerInfo;
            // The section name must match the one Serialize writes; when it is absent, StartTime
            // stays at its default.
            if (reader.FindSerializer("StartTime", serializerInfo, out startTimeSerializerInfo))
            {
                logTestStartedEventContainer.StartTime = startTimeTextFormatter.Read(reader, startTimeSerializerInfo);
            }
        }

        void IDbTextFormatter.Serialize(
            object obj, 
            AttributeWriter writer, 
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var logTestStartedEventContainer = obj as LogTestStartedEventContainer;
            if (logTestStartedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LogTestStartedEventContainer", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // Each section is framed by a header carrying its name and that formatter's version,
            // and closed by a footer. Deserialize looks sections up by these same names.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // StartTime is written after Parent, mirroring the order Deserialize reads them.
            IPrimitiveTextFormatter<int> startTimeTextFormatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            writer.AddSerializerHeader("StartTime", startTimeTextFormatter.Version);
            startTimeTextFormatter.Write(logTestStartedEventContainer.StartTime, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// This is the version of this formatter alone; the parent and Int32 versions travel
        /// separately in their own section headers.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
