/*
 * Converts a LogEventContainerCpp to and from the attribute-based text database format, with one
 * named entry per property. Serialize writes all eighteen properties in a fixed order. Each
 * property is wrapped in a header that carries the entry name and the primitive formatter's
 * version, and then closed by a footer. Deserialize looks each property up under the supplied
 * serializer node by the same name and assigns it only when the entry is found. The injected
 * primitive formatter factory is the only state, and each call asks it for a new primitive
 * formatter for every property.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Implements the IDbTextFormatter members explicitly, so CreateObject, Deserialize and
    /// Serialize can be reached only through an IDbTextFormatter reference, while Version stays
    /// public on the class.
    /// </summary>
    public class LogEventContainerCppTextFormatter : IDbTextFormatter
    {
        #region Constructor

        /// <summary>
        /// Rejects a null factory at construction through Guard, so every later
        /// Create...TextFormatter call can rely on the field being set.
        /// </summary>
        public LogEventContainerCppTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Ignores both the reader and the serializer node and returns a new LogEventContainerCpp
        /// with its constructor defaults. Deserialize then fills that object, and any entry absent
        /// from the stored text leaves the matching property at its default.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new LogEventContainerCpp();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The cast uses as, so a LogEventContainerCpp or any subclass is accepted. Any other
            // object type ends in an InvalidCastException raised through Guard.
            var dest = obj as LogEventContainerCpp;
            if (dest == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainerCpp", obj.GetType())));
            }
            // Reused for every lookup: each successful FindSerializer call points it at that
            // entry's child node, which is then passed to the primitive formatter to parse.
            AttributeReader.SerializerInfo child;
            // Every property is optional on read. A missing entry leaves the property unchanged
            // rather than resetting it. For example, text written without a Rate entry leaves
            // dest.Rate at the value the object from CreateObject already held.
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
            if (reader.FindSerializer("Type", serializerInfo, out child))
            {
                // Type and G3Type further down both use the LoggerEventType enum formatter but are
                // stored under separate entry names. If one name is changed only in Serialize,
                // that property silently keeps its prior value on read.
                IPrimitiveTextFormatter<LoggerEventType> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoggerEventType>();
                dest.Type = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("Source", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                dest.Source = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("Event", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                dest.Event = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("State", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                dest.State = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("TotalPeriodCount", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
                dest.TotalPeriodCount = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("Duration", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                dest.Duration = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("Rate", serializerInfo, out child))
            {
                // Rate and ThresholdValue both go through the double text formatter, so their text
                // form is whatever that formatter produces for a double.
                IPrimitiveTextFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
                dest.Rate = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("CSharpEventIdentifier", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                dest.CSharpEventIdentifier = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("ThresholdValue", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
                dest.ThresholdValue = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("ThresholdUnit", serializerInfo, out child))
            {
                // ThresholdUnit has its own enum type, so the enum formatter is created for
                // ThresholdUnit rather than for LoggerEventType.
                IPrimitiveTextFormatter<ThresholdUnit> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
                dest.ThresholdUnit = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("TotalCount", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
                dest.TotalCount = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("IsUpdateEvent", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                dest.IsUpdateEvent = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("G3Type", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<LoggerEventType> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoggerEventType>();
                dest.G3Type = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("ThresholdCrossed", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                dest.ThresholdCrossed = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("EventObjectName", serializerInfo, out child))
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                dest.EventObjectName = formatter.Read(reader, child);
            }
            if (reader.FindSerializer("GlobalVerdict", serializerInfo, out child))
            {
                // GlobalVerdict is read with an enum formatter for BaseApplication.Verdict. This
                // is the last lookup, matching the last block Serialize writes.
                IPrimitiveTextFormatter<BaseApplication.Verdict> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BaseApplication.Verdict>();
                dest.GlobalVerdict = formatter.Read(reader, child);
            }
        }

        /// <summary>
        /// Writes every property unconditionally, default values included, in the same order that
        /// Deserialize checks them. The entry names written here are the keys Deserialize searches
        /// for, so the two lists must change together.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The same as-cast rule applies as in Deserialize: a non-LogEventContainerCpp object
            // is rejected before anything is written.
            var src = obj as LogEventContainerCpp;
            if (src == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainerCpp", obj.GetType())));
            }
            {
                // Every block follows the same framing: a header with the entry name and this
                // primitive formatter's Version, then the value, then a footer. Each header and
                // its footer bracket exactly one value.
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
                writer.AddSerializerHeader("Type", formatter.Version);
                formatter.Write(src.Type, writer);
                writer.AddSerializerFooter();
            }
            {
                // Source, Event, CSharpEventIdentifier and EventObjectName all go through the
                // string text formatter, each with its own header and footer.
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                writer.AddSerializerHeader("Source", formatter.Version);
                formatter.Write(src.Source, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                writer.AddSerializerHeader("Event", formatter.Version);
                formatter.Write(src.Event, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                writer.AddSerializerHeader("State", formatter.Version);
                formatter.Write(src.State, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
                writer.AddSerializerHeader("TotalPeriodCount", formatter.Version);
                formatter.Write(src.TotalPeriodCount, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                writer.AddSerializerHeader("Duration", formatter.Version);
                formatter.Write(src.Duration, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
                writer.AddSerializerHeader("Rate", formatter.Version);
                formatter.Write(src.Rate, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                writer.AddSerializerHeader("CSharpEventIdentifier", formatter.Version);
                formatter.Write(src.CSharpEventIdentifier, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
                writer.AddSerializerHeader("ThresholdValue", formatter.Version);
                formatter.Write(src.ThresholdValue, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<ThresholdUnit> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
                writer.AddSerializerHeader("ThresholdUnit", formatter.Version);
                formatter.Write(src.ThresholdUnit, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
                writer.AddSerializerHeader("TotalCount", formatter.Version);
                formatter.Write(src.TotalCount, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                writer.AddSerializerHeader("IsUpdateEvent", formatter.Version);
                formatter.Write(src.IsUpdateEvent, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<LoggerEventType> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoggerEventType>();
                writer.AddSerializerHeader("G3Type", formatter.Version);
                formatter.Write(src.G3Type, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<bool> formatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                writer.AddSerializerHeader("ThresholdCrossed", formatter.Version);
                formatter.Write(src.ThresholdCrossed, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                writer.AddSerializerHeader("EventObjectName", formatter.Version);
                formatter.Write(src.EventObjectName, writer);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<BaseApplication.Verdict> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BaseApplication.Verdict>();
                writer.AddSerializerHeader("GlobalVerdict", formatter.Version);
                formatter.Write(src.GlobalVerdict, writer);
                writer.AddSerializerFooter();
            }
        }

        /// <summary>
        /// Fixed at 1 and exposed through the interface so a caller can record it, for example in a
        /// header it writes. Deserialize here does not check it.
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

        /// <summary>
        /// Shared by every Serialize and Deserialize call. Primitive formatters are created from it
        /// for each property rather than being cached.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
