/*
 * Reads and writes the four base LogEventContainer properties, Identifier, Time, EventType and
 * IsUpdateEvent, in the attribute-based text format. Each property is a named entry framed by a
 * header with the primitive formatter's version and a footer. Deserialize looks the entries up by
 * name and sets only those present, while Serialize always writes all four. The injected primitive
 * formatter factory is the only state, and a new primitive formatter is made from it for each
 * property. The text formatter for LogPowerFailureEventContainer builds an instance of this class
 * and calls it for its inherited fields.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class LogEventContainerTextFormatter : IDbTextFormatter
    {
        #region Constructor

        /// <summary>
        /// A null factory is rejected here through Guard, so Deserialize and Serialize never see an
        /// unset field.
        /// </summary>
        public LogEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Returns a LogEventContainer with constructor defaults and ignores the reader and node.
        /// Entries missing from the text leave those defaults in place.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new LogEventContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast accepts subclasses, which is how the power-failure formatter can pass
            // its own derived object here. Only the four base fields are filled, and the caller
            // handles the rest.
            var dest = obj as LogEventContainer;
            if (dest == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainer", obj.GetType())));
            }
            AttributeReader.SerializerInfo child;
            if (reader.FindSerializer("Identifier", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                dest.Identifier = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("Time", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<int> formatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
                dest.Time = formatter.Read(reader, child);
            }
            // Stored under the name EventType, whereas the Cpp container's formatter stores its
            // LoggerEventType field as Type. The two text layouts therefore do not share that
            // entry name.
            if (reader.FindSerializer("EventType", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<LoggerEventType> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoggerEventType>();
                dest.EventType = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("IsUpdateEvent", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                dest.IsUpdateEvent = formatter.Read(reader, child);
            }
        }

        /// <summary>
        /// Writes the four entries in a fixed order with no enclosing header of its own. A caller
        /// that nests this output, as the power-failure formatter does under Parent, supplies the
        /// surrounding header and footer.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var src = obj as LogEventContainer;
            if (src == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainer", obj.GetType())));
            }
            {
                IPrimitiveTextFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                writer.AddSerializerHeader("Identifier", formatter.Version);
                formatter.Write(src.Identifier, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<int> formatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
                writer.AddSerializerHeader("Time", formatter.Version);
                formatter.Write(src.Time, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<LoggerEventType> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoggerEventType>();
                writer.AddSerializerHeader("EventType", formatter.Version);
                formatter.Write(src.EventType, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                writer.AddSerializerHeader("IsUpdateEvent", formatter.Version);
                formatter.Write(src.IsUpdateEvent, writer);
                writer.AddSerializerFooter();
            }
        }

        /// <summary>
        /// Constant 1. The power-failure text formatter writes this value into the header of its
        /// Parent entry.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }

        #endregion

        #region Private Members

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
