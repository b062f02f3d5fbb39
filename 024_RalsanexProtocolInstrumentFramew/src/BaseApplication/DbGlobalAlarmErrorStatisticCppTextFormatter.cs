/*
 * Converts a DbGlobalAlarmErrorStatisticCpp to and from the attribute-based text format, one named
 * section at a time. Serialize writes the base DbObject data under "Parent", then each alarm,
 * flag, condition and name member, in a fixed order. Every section is wrapped in a header that
 * holds the section name and the nested formatter's Version, followed by a footer. Deserialize
 * looks each section up by that same name and fills the matching member of an existing object.
 * Member formatters are built per call from the injected primitive formatter factory, which is the
 * only state the instance keeps.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbGlobalAlarmErrorStatisticCppTextFormatter : IDbObjectTextFormatter<DbGlobalAlarmErrorStatisticCpp>
    {
        /// <summary>
        /// Factory shared by every nested formatter this class builds; set once in the constructor
        /// and never replaced.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbGlobalAlarmErrorStatisticCppTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so every later call can use
            // m_primitiveFormatterFactory without checking it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation entry points return a new, empty DbGlobalAlarmErrorStatisticCpp whose
        /// members are filled afterwards by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbGlobalAlarmErrorStatisticCpp();
        }

        DbGlobalAlarmErrorStatisticCpp IDbObjectFormatter<DbGlobalAlarmErrorStatisticCpp>.CreateDbObject()
        {
            return new DbGlobalAlarmErrorStatisticCpp();
        }

        /// <summary>
        /// The reader and serializerInfo are ignored, so the instance is created before any section
        /// is read.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbGlobalAlarmErrorStatisticCpp();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // One out variable is reused for every section lookup; each successful FindSerializer
            // overwrites it before it is used.
            AttributeReader.SerializerInfo deserializerInfoParent;
            var realObj = obj as DbGlobalAlarmErrorStatisticCpp;
            // Any object that is not a DbGlobalAlarmErrorStatisticCpp is rejected before any
            // section is read.
            if (realObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbGlobalAlarmErrorStatisticCpp", obj.GetType())));
            }

            // The base DbObject data is read first and is given obj itself, not a member, because
            // the parent formatter fills the inherited part of the same object.
            IDbTextFormatter parentSerializer = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // When a section name is not found, its read is skipped and that member keeps whatever
            // value it already had, as with a freshly created object.
            if (reader.FindSerializer("Parent", serializerInfo, out deserializerInfoParent))
            {
                parentSerializer.Deserialize(obj, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter alarmContainerSerializer = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            // The alarm formatter is wrapped in a data-container formatter, and this one wrapper
            // is reused for all three alarm members.
            IDbTextFormatter dataAlarmContainerSerializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerSerializer);
            if (reader.FindSerializer("LossOfClock", serializerInfo, out deserializerInfoParent))
            {
                // The member object itself is handed to the formatter and filled in place; nothing
                // is assigned back to realObj.
                dataAlarmContainerSerializer.Deserialize(realObj.LossOfClock, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("LossOfClockLiveStatus", serializerInfo, out deserializerInfoParent))
            {
                dataAlarmContainerSerializer.Deserialize(realObj.LossOfClockLiveStatus, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("LogFull", serializerInfo, out deserializerInfoParent))
            {
                dataAlarmContainerSerializer.Deserialize(realObj.LogFull, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            var booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // The bare boolean formatter is wrapped so that the data member, not a plain bool, is
            // read.
            IDbTextFormatter dataBooleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            if (reader.FindSerializer("HistoryPresent", serializerInfo, out deserializerInfoParent))
            {
                dataBooleanFormatter.Deserialize(realObj.HistoryPresent, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            // The enum formatter is created for GlobalAlarmErrorConditionType, so the stored text
            // must match one of that enum's values.
            var globalAlarmErrorCondtionTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalAlarmErrorConditionType>();
            IDbTextFormatter dataGlobalAlarmErrorConditionTypeFormatter = new DbDataTextFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, globalAlarmErrorCondtionTypeFormatter);
            if (reader.FindSerializer("ConditionType", serializerInfo, out deserializerInfoParent))
            {
                dataGlobalAlarmErrorConditionTypeFormatter.Deserialize(realObj.ConditionType, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            var stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            // This string formatter serves two sections: ConditionEnumTypeAsString here and
            // DetectedOnfullObjectName at the end.
            IDbTextFormatter dataStringFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            if (reader.FindSerializer("ConditionEnumTypeAsString", serializerInfo, out deserializerInfoParent))
            {
                dataStringFormatter.Deserialize(realObj.ConditionEnumTypeAsString, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            var int32Formatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            IDbTextFormatter dataInt32Formatter = new DbDataTextFormatter<int>(m_primitiveFormatterFactory, int32Formatter);
            if (reader.FindSerializer("ConditionEnumValue", serializerInfo, out deserializerInfoParent))
            {
                dataInt32Formatter.Deserialize(realObj.ConditionEnumValue, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DetectedOnfullObjectName", serializerInfo, out deserializerInfoParent))
            {
                dataStringFormatter.Deserialize(realObj.DetectedOnfullObjectName, reader, deserializerInfoParent, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes nine sections in a fixed order. The names used here must match the names
        /// Deserialize looks up, or those members are skipped when read back.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var realObj = obj as DbGlobalAlarmErrorStatisticCpp;
            if (realObj == null)
            {
                // The type check matches the one in Deserialize, so both directions accept the
                // same objects.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbGlobalAlarmErrorStatisticCpp", obj.GetType())));
            }

            IDbTextFormatter dbObjectSerializer = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header records the nested formatter's Version next to the section name, and
            // AddSerializerFooter closes the section before the next header is written.
            writer.AddSerializerHeader("Parent", dbObjectSerializer.Version);
            // Like Deserialize, the parent formatter receives obj so that it writes the inherited
            // DbObject part.
            dbObjectSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter alarmContainerSerializer = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            // Built again here rather than shared with Deserialize, because every call builds its
            // own formatters from the factory.
            IDbTextFormatter dataAlarmContainerSerializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerSerializer);
            writer.AddSerializerHeader("LossOfClock", dataAlarmContainerSerializer.Version);
            dataAlarmContainerSerializer.Serialize(realObj.LossOfClock, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Each alarm section gets its own header and footer even though the same formatter
            // writes all three.
            writer.AddSerializerHeader("LossOfClockLiveStatus", dataAlarmContainerSerializer.Version);
            dataAlarmContainerSerializer.Serialize(realObj.LossOfClockLiveStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("LogFull", dataAlarmContainerSerializer.Version);
            dataAlarmContainerSerializer.Serialize(realObj.LogFull, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dataBooleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            writer.AddSerializerHeader("HistoryPresent", dataBooleanFormatter.Version);
            dataBooleanFormatter.Serialize(realObj.HistoryPresent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var globalAlarmErrorCondtionTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalAlarmErrorConditionType>();
            IDbTextFormatter dataGlobalAlarmErrorConditionTypeFormatter = new DbDataTextFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, globalAlarmErrorCondtionTypeFormatter);
            // The header takes its Version from the enum data wrapper, not from the bare enum
            // formatter.
            writer.AddSerializerHeader("ConditionType", dataGlobalAlarmErrorConditionTypeFormatter.Version);
            dataGlobalAlarmErrorConditionTypeFormatter.Serialize(realObj.ConditionType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            IDbTextFormatter dataStringFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            writer.AddSerializerHeader("ConditionEnumTypeAsString", dataStringFormatter.Version);
            dataStringFormatter.Serialize(realObj.ConditionEnumTypeAsString, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var int32Formatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            IDbTextFormatter dataInt32Formatter = new DbDataTextFormatter<int>(m_primitiveFormatterFactory, int32Formatter);
            writer.AddSerializerHeader("ConditionEnumValue", dataInt32Formatter.Version);
            dataInt32Formatter.Serialize(realObj.ConditionEnumValue, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Reuses the string formatter built for ConditionEnumTypeAsString, so both string
            // sections carry the same Version in their headers.
            writer.AddSerializerHeader("DetectedOnfullObjectName", dataStringFormatter.Version);
            dataStringFormatter.Serialize(realObj.DetectedOnfullObjectName, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Constant format version of this formatter; the enclosing formatter can record it in the
        /// header it writes around this object.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
