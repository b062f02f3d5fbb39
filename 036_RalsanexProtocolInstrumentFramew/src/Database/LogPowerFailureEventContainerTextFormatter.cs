/*
 * Converts a LogPowerFailureEventContainer to and from the attribute-based text format. The
 * inherited LogEventContainer fields are nested under a Parent entry and handled by a
 * LogEventContainerTextFormatter built from the same factory. Count and Duration follow as
 * separate named entries. Deserialize looks up each entry by name and sets only what it finds, so
 * text without Parent leaves every base field at its default. Serialize always emits Parent, Count
 * and Duration, in that order.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class LogPowerFailureEventContainerTextFormatter : IDbTextFormatter
    {
        #region Constructor

        /// <summary>
        /// Guard rejects a null factory, because the factory is also handed to the base text
        /// formatter on every call.
        /// </summary>
        public LogPowerFailureEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Returns an empty LogPowerFailureEventContainer and ignores the reader. Its base
            // fields, Count and Duration keep their defaults until Deserialize finds the matching
            // entries.
            return new LogPowerFailureEventContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dest = obj as LogPowerFailureEventContainer;
            if (dest == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogPowerFailureEventContainer", obj.GetType())));
            }
            AttributeReader.SerializerInfo child;
            // The base formatter is created before the lookup but used only when a Parent entry
            // exists. It receives the Parent child node rather than the outer node, so the base
            // field names are resolved inside that nested entry.
            IDbTextFormatter inherited = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out child))
            {
                inherited.Deserialize(obj, reader, child, serializationConfiguration, polymorphicFormatter);
            }
            // Count and Duration are looked up on the outer node, alongside Parent, not inside it.
            if (reader.FindSerializer("Count", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
                dest.Count = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("Duration", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                dest.Duration = formatter.Read(reader, child);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var src = obj as LogPowerFailureEventContainer;
            if (src == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogPowerFailureEventContainer", obj.GetType())));
            }
            IDbTextFormatter inherited = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // The Parent header records the base formatter's Version of 1, and the footer closes
            // the nested block. The resulting layout is Parent holding Identifier, Time, EventType
            // and IsUpdateEvent, then Count, then Duration.
            writer.AddSerializerHeader("Parent", inherited.Version);
            inherited.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            {
                IPrimitiveTextFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
                writer.AddSerializerHeader("Count", formatter.Version);
                formatter.Write(src.Count, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                writer.AddSerializerHeader("Duration", formatter.Version);
                formatter.Write(src.Duration, writer);
                writer.AddSerializerFooter();
            }
        }

        /// <summary>
        /// Constant 1 for this formatter's own layout. It is separate from the base formatter's
        /// Version, which is written into the Parent header.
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
