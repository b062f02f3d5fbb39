/*
 * Holds two alarm states and an unsigned count, and converts that container to and from binary and
 * text database forms. Both formatters follow the same sequence: CreateObject makes an empty
 * container, then Deserialize fills it from the reader. The binary form writes History, Current
 * and Second one after another with no names, so it depends on reading in exactly the order of
 * writing. The text form wraps each field in a named header and footer section that carries the
 * primitive formatter's version. On reading it looks each section up by name and leaves the field
 * at its default when the section is absent.
 */
#region

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Database container holding history and current alarm states
    /// </summary>
    [Serializable()]
    public class AlarmContainer : IAlarmContainer
    {
        /// <summary>
        /// Stays at the enum's zero value until set, which is also what the text formatter leaves
        /// here when no History section is found.
        /// </summary>
        private AlarmState m_history;
        private AlarmState m_current;
        /// <summary>
        /// Unsigned 32-bit count, stored through the factory's UInt32 formatter in both the binary
        /// and text forms.
        /// </summary>
        private uint m_second;

        /// <summary>
        /// Parameterless so both CreateObject methods can build an empty instance for Deserialize
        /// to fill.
        /// </summary>
        public AlarmContainer()
        {
        }

        public AlarmState History
        {
            get { return m_history; }
            set { m_history = value; }
        }

        public AlarmState Current
        {
            get { return m_current; }
            set { m_current = value; }
        }

        public uint Second
        {
            get { return m_second; }
            set { m_second = value; }
        }
    }

    /// <summary>
    /// Writes the container as a fixed sequence of History, Current, Second with no field names or
    /// per-field version.
    /// </summary>
    public class AlarmContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public AlarmContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here at construction rather than on the first Serialize or
            // Deserialize call.
            Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        /// <summary>
        /// Ignores the reader and consumes nothing from it; all field values are read later by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new AlarmContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast yields null for any other type, which Guard turns into an
            // InvalidCastException naming the actual type.
            var typed = obj as AlarmContainer;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into AlarmContainer", obj.GetType())));

            IPrimitiveBinaryFormatter<AlarmState> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<AlarmState>();
            // History must be read before Current because Serialize writes them in that order;
            // both share a type, so swapping the order would silently exchange the two values.
            typed.History = alarmStateFormatter.Read(reader);
            typed.Current = alarmStateFormatter.Read(reader);

            IPrimitiveBinaryFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // Second comes last, after both alarm-state values.
            typed.Second = uint32Formatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as AlarmContainer;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into AlarmContainer", obj.GetType())));

            IPrimitiveBinaryFormatter<AlarmState> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<AlarmState>();
            // Write order here defines the stored layout that Deserialize reads back.
            alarmStateFormatter.Write(typed.History, writer);
            alarmStateFormatter.Write(typed.Current, writer);

            IPrimitiveBinaryFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            uint32Formatter.Write(typed.Second, writer);
        }

        #endregion
    }

    /// <summary>
    /// Stores each field under its own named section, so fields can be found by name instead of by
    /// position.
    /// </summary>
    public class AlarmContainerTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public AlarmContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new AlarmContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo localSerializerInfo;

            var typed = obj as AlarmContainer;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into AlarmContainer", obj.GetType())));

            IPrimitiveTextFormatter<AlarmState> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<AlarmState>();
            // FindSerializer locates the named section under the caller's serializerInfo; if it is
            // missing, History keeps whatever value the new container already had.
            if (reader.FindSerializer("History", serializerInfo, out localSerializerInfo))
                typed.History = alarmStateFormatter.Read(reader, localSerializerInfo);
            if (reader.FindSerializer("Current", serializerInfo, out localSerializerInfo))
                typed.Current = alarmStateFormatter.Read(reader, localSerializerInfo);

            IPrimitiveTextFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            if (reader.FindSerializer("Second", serializerInfo, out localSerializerInfo))
                typed.Second = uint32Formatter.Read(reader, localSerializerInfo);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as AlarmContainer;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into AlarmContainer", obj.GetType())));

            IPrimitiveTextFormatter<AlarmState> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<AlarmState>();
            // The section name must match the name Deserialize looks up, and the header records
            // the enum formatter's own version alongside it.
            writer.AddSerializerHeader("History", alarmStateFormatter.Version);
            alarmStateFormatter.Write(typed.History, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Current", alarmStateFormatter.Version);
            alarmStateFormatter.Write(typed.Current, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            writer.AddSerializerHeader("Second", uint32Formatter.Version);
            uint32Formatter.Write(typed.Second, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1; an enclosing formatter can pass this value to AddSerializerHeader, as the
        /// Eth text formatter does with its base formatter's Version.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
