/*
 * Defines a log event container that adds threshold, duration and state members to
 * LogEventContainer, plus a binary formatter and a text formatter for it. Both formatters first
 * hand the whole object to the matching LogEventContainer formatter for the inherited members.
 * They then handle ThresholdValue, ThresholdUnit, ThresholdCrossed, Duration and State, in that
 * order. The binary form is positional, so Deserialize must read exactly the sequence Serialize
 * writes. The text form wraps each member in a named, versioned section and reads back only the
 * sections it finds. All primitive formatters come from the factory given to each formatter's
 * constructor.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// The formatters below build an instance with the parameterless constructor and then set each
    /// member through its public setter.
    /// </summary>
    [Serializable]
    public class LogSdtEventContainer : LogEventContainer, ILogSdtEventContainer
    {
        /// <summary>
        /// These are plain backing fields with no validation: any double, enum value or ulong is
        /// stored as given. Each starts at its type's default until a setter or formatter assigns
        /// it.
        /// </summary>
        private double m_thresholdValue;
        private ThresholdUnit m_thresholdUnit;
        private bool m_thresholdCrossed;
        private ulong m_duration;
        private bool m_state;

        public LogSdtEventContainer()
        {
        }

        public double ThresholdValue
        {
            get { return m_thresholdValue; }
            set { m_thresholdValue = value; }
        }

        public ThresholdUnit ThresholdUnit
        {
            get { return m_thresholdUnit; }
            set { m_thresholdUnit = value; }
        }

        public bool ThresholdCrossed
        {
            get { return m_thresholdCrossed; }
            set { m_thresholdCrossed = value; }
        }

        public ulong Duration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }

        public bool State
        {
            get { return m_state; }
            set { m_state = value; }
        }
    }

    /// <summary>
    /// The binary layout is the parent members, then a double, a ThresholdUnit, a bool, a ulong and
    /// a second bool. No names or markers are stored, so adding, removing or reordering a member
    /// here changes how every later value is read and makes existing data misread.
    /// </summary>
    public class LogSdtEventContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public LogSdtEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Ignores the reader, because the concrete type is fixed here. Deserialize fills the new
        /// object afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new LogSdtEventContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A non-matching object is passed to Guard.Throw with an InvalidCastException naming
            // its runtime type.
            LogSdtEventContainer tyLogSdtEventContainer = obj as LogSdtEventContainer;
            if (tyLogSdtEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogSdtEventContainer", obj.GetType())));
            }

            IDbBinaryFormatter aiLogEventContainerBinaryFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            // The inherited members are read first, from the same reader, because Serialize writes
            // them first. Reading them later would shift every value below.
            aiLogEventContainerBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> aiDoubleBinaryFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            tyLogSdtEventContainer.ThresholdValue = aiDoubleBinaryFormatter.Read(reader);

            // Uses the enum formatter from CreateEnumByteBinaryFormatter, the same one Serialize
            // uses. The text formatter uses CreateEnumTextFormatter instead, so the two forms
            // store the unit differently.
            IPrimitiveBinaryFormatter<ThresholdUnit> aiEnumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
            tyLogSdtEventContainer.ThresholdUnit = aiEnumBinaryFormatter.Read(reader);

            IPrimitiveBinaryFormatter<bool> aiBooleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            tyLogSdtEventContainer.ThresholdCrossed = aiBooleanBinaryFormatter.Read(reader);

            IPrimitiveBinaryFormatter<ulong> aiUInt64BinaryFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            tyLogSdtEventContainer.Duration = aiUInt64BinaryFormatter.Read(reader);

            // State reuses the boolean formatter created for ThresholdCrossed. It is the final
            // value and must stay last to match Serialize.
            tyLogSdtEventContainer.State = aiBooleanBinaryFormatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LogSdtEventContainer tyLogSdtEventContainer = obj as LogSdtEventContainer;
            if (tyLogSdtEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogSdtEventContainer", obj.GetType())));
            }

            IDbBinaryFormatter aiLogEventContainerBinaryFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Writes the inherited members first so the layout starts with them, mirroring the
            // read order in Deserialize.
            aiLogEventContainerBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> aiDoubleBinaryFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            aiDoubleBinaryFormatter.Write(tyLogSdtEventContainer.ThresholdValue, writer);

            IPrimitiveBinaryFormatter<ThresholdUnit> aiEnumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
            aiEnumBinaryFormatter.Write(tyLogSdtEventContainer.ThresholdUnit, writer);

            IPrimitiveBinaryFormatter<bool> aiBooleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            aiBooleanBinaryFormatter.Write(tyLogSdtEventContainer.ThresholdCrossed, writer);

            IPrimitiveBinaryFormatter<ulong> aiUInt64BinaryFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            // Duration is written as a full ulong, with no range check, between ThresholdCrossed
            // and State.
            aiUInt64BinaryFormatter.Write(tyLogSdtEventContainer.Duration, writer);

            aiBooleanBinaryFormatter.Write(tyLogSdtEventContainer.State, writer);
        }
    }

    /// <summary>
    /// The text layout is keyed by section name: "Parent", "ThresholdValue", "ThresholdUnit",
    /// "ThresholdCrossed", "Duration" and "State". Reading looks up each name, so a section missing
    /// from stored text is skipped and that member keeps the value the object already held.
    /// </summary>
    public class LogSdtEventContainerTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public LogSdtEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates an empty container without looking at the text; Deserialize populates it.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new LogSdtEventContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo aiSerializerInfo;
            LogSdtEventContainer tyLogSdtEventContainer = obj as LogSdtEventContainer;
            if (tyLogSdtEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogSdtEventContainer", obj.GetType())));
            }

            IDbTextFormatter aiLogEventContainerTextFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // If there is no "Parent" section, the inherited members are left untouched and
            // reading continues with this type's own members.
            if (reader.FindSerializer("Parent", serializerInfo, out aiSerializerInfo))
            {
                aiLogEventContainerTextFormatter.Deserialize(obj, reader, aiSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<double> aiDoubleTextFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            if (reader.FindSerializer("ThresholdValue", serializerInfo, out aiSerializerInfo))
            {
                tyLogSdtEventContainer.ThresholdValue = aiDoubleTextFormatter.Read(reader, aiSerializerInfo);
            }

            // Enum values go through the text enum formatter here, unlike the byte enum formatter
            // used by the binary form.
            IPrimitiveTextFormatter<ThresholdUnit> aiEnumTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
            if (reader.FindSerializer("ThresholdUnit", serializerInfo, out aiSerializerInfo))
            {
                tyLogSdtEventContainer.ThresholdUnit = aiEnumTextFormatter.Read(reader, aiSerializerInfo);
            }

            IPrimitiveTextFormatter<bool> aiBooleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            if (reader.FindSerializer("ThresholdCrossed", serializerInfo, out aiSerializerInfo))
            {
                tyLogSdtEventContainer.ThresholdCrossed = aiBooleanTextFormatter.Read(reader, aiSerializerInfo);
            }

            IPrimitiveTextFormatter<ulong> aiUInt64TextFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            if (reader.FindSerializer("Duration", serializerInfo, out aiSerializerInfo))
            {
                tyLogSdtEventContainer.Duration = aiUInt64TextFormatter.Read(reader, aiSerializerInfo);
            }

            // State is found by its own section name, so it is read correctly even though it
            // shares a boolean formatter with ThresholdCrossed.
            if (reader.FindSerializer("State", serializerInfo, out aiSerializerInfo))
            {
                tyLogSdtEventContainer.State = aiBooleanTextFormatter.Read(reader, aiSerializerInfo);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LogSdtEventContainer tyLogSdtEventContainer = obj as LogSdtEventContainer;
            if (tyLogSdtEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogSdtEventContainer", obj.GetType())));
            }

            IDbTextFormatter aiLogEventContainerTextFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // The parent formatter writes inside the section opened by this header and closed by
            // the footer below. Each header in this method is closed before the next one opens.
            writer.AddSerializerHeader("Parent", aiLogEventContainerTextFormatter.Version);
            aiLogEventContainerTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<double> aiDoubleTextFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            writer.AddSerializerHeader("ThresholdValue", aiDoubleTextFormatter.Version);
            aiDoubleTextFormatter.Write(tyLogSdtEventContainer.ThresholdValue, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ThresholdUnit> aiEnumTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
            writer.AddSerializerHeader("ThresholdUnit", aiEnumTextFormatter.Version);
            aiEnumTextFormatter.Write(tyLogSdtEventContainer.ThresholdUnit, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> aiBooleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            writer.AddSerializerHeader("ThresholdCrossed", aiBooleanTextFormatter.Version);
            aiBooleanTextFormatter.Write(tyLogSdtEventContainer.ThresholdCrossed, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ulong> aiUInt64TextFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            writer.AddSerializerHeader("Duration", aiUInt64TextFormatter.Version);
            aiUInt64TextFormatter.Write(tyLogSdtEventContainer.Duration, writer);
            writer.AddSerializerFooter();

            // These names must match the ones Deserialize searches for. A mismatched name is not
            // reported; the member is just not restored on read.
            writer.AddSerializerHeader("State", aiBooleanTextFormatter.Version);
            aiBooleanTextFormatter.Write(tyLogSdtEventContainer.State, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Layout version of this text form, exposed for the header an enclosing formatter writes.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
