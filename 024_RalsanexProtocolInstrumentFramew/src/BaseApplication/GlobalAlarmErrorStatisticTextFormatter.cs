/*
 * Converts a GlobalAlarmErrorStatistic to and from the attribute-based text form as a sequence of
 * named sections: Parent, HistoryPresent, ConditionType, ConditionEnumTypeAsString,
 * ConditionEnumValueAsString, Position, LossOfClock, LossOfClockLiveStatus and LogFull. Serialize
 * wraps each member in AddSerializerHeader, carrying the name and the nested formatter's Version,
 * and AddSerializerFooter. Deserialize searches for each section by the same name through
 * FindSerializer and reads only those found, leaving the rest as the fresh instance holds them.
 * Members of the same type share one formatter instance: the two strings, and the three alarm
 * containers. The parent part is delegated to DbObjectTextFormatter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class GlobalAlarmErrorStatisticTextFormatter : IDbObjectTextFormatter<GlobalAlarmErrorStatistic>
    {
        /// <summary>
        /// Source of every primitive formatter built in Serialize and Deserialize. It is also
        /// passed on to the nested data, container and parent formatters.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Rejects a null factory here, so neither Serialize nor Deserialize has to check it.
        /// </summary>
        public GlobalAlarmErrorStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new GlobalAlarmErrorStatistic();
        }

        GlobalAlarmErrorStatistic IDbObjectFormatter<GlobalAlarmErrorStatistic>.CreateDbObject()
        {
            return new GlobalAlarmErrorStatistic();
        }

        /// <summary>
        /// The reader and serializer info are not used; the empty instance gets its content when
        /// Deserialize runs on it.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new GlobalAlarmErrorStatistic();
        }

        /// <summary>
        /// Each block pairs a formatter with one FindSerializer lookup. Members are read in place
        /// from the section found, and the result of a lookup only decides whether the read
        /// happens.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            GlobalAlarmErrorStatistic theObject = obj as GlobalAlarmErrorStatistic;
            // A non-null obj of another type is rejected with an InvalidCastException before any
            // reading starts, so no member is half filled.
            if (theObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into GlobalAlarmErrorStatistic", obj.GetType())));
            }

            IDbTextFormatter serializedDbObjectParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentSerializerInfo;
            // Without a Parent section, the inherited object data are left untouched and reading
            // carries on with the members below.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                serializedDbObjectParent.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<Boolean> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // Primitive values such as this flag are wrapped by DbDataTextFormatter around a
            // factory-made primitive formatter. Composite values further down use
            // DbDataContainerTextFormatter instead.
            IDbTextFormatter historyPresentSerializerUsed = new DbDataTextFormatter<Boolean>(m_primitiveFormatterFactory, booleanFormatter);
            AttributeReader.SerializerInfo historyPresentDataSerializerInfo;
            if (reader.FindSerializer("HistoryPresent", serializerInfo, out historyPresentDataSerializerInfo))
            {
                historyPresentSerializerUsed.Deserialize(theObject.HistoryPresent, reader, historyPresentDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            // The enum formatter is created for GlobalAlarmErrorConditionType specifically, and
            // its wrapper reads ConditionType.
            IPrimitiveTextFormatter<GlobalAlarmErrorConditionType> conditionTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalAlarmErrorConditionType>();
            IDbTextFormatter conditionTypeSerializerUsed = new DbDataTextFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, conditionTypeFormatter);
            AttributeReader.SerializerInfo conditionTypeDataSerializerInfo;
            if (reader.FindSerializer("ConditionType", serializerInfo, out conditionTypeDataSerializerInfo))
            {
                conditionTypeSerializerUsed.Deserialize(theObject.ConditionType, reader, conditionTypeDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<String> stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            // This string formatter is reused for ConditionEnumValueAsString below, since both
            // members are strings.
            IDbTextFormatter conditionEnumTypeAsStringSerializerUsed = new DbDataTextFormatter<String>(m_primitiveFormatterFactory, stringFormatter);
            AttributeReader.SerializerInfo conditionEnumTypeAsStringDataSerializerInfo;
            if (reader.FindSerializer("ConditionEnumTypeAsString", serializerInfo, out conditionEnumTypeAsStringDataSerializerInfo))
            {
                conditionEnumTypeAsStringSerializerUsed.Deserialize(theObject.ConditionEnumTypeAsString, reader, conditionEnumTypeAsStringDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            // Same formatter as the type string; only the section name and the target member
            // differ.
            AttributeReader.SerializerInfo conditionEnumValueAsStringDataSerializerInfo;
            if (reader.FindSerializer("ConditionEnumValueAsString", serializerInfo, out conditionEnumValueAsStringDataSerializerInfo))
            {
                conditionEnumTypeAsStringSerializerUsed.Deserialize(theObject.ConditionEnumValueAsString, reader, conditionEnumValueAsStringDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IDbTextFormatter positionSerializer = new PositionContainerTextFormatter(m_primitiveFormatterFactory);
            // Position is a container, so its own PositionContainerTextFormatter is wrapped in the
            // generic container formatter rather than a primitive one.
            IDbTextFormatter positionSerializerUsed = new DbDataContainerTextFormatter<PositionContainer>(m_primitiveFormatterFactory, positionSerializer);
            AttributeReader.SerializerInfo positionDataSerializerInfo;
            if (reader.FindSerializer("Position", serializerInfo, out positionDataSerializerInfo))
            {
                positionSerializerUsed.Deserialize(theObject.Position, reader, positionDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IDbTextFormatter lossOfClockSerializerContainer = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            // One AlarmContainer formatter serves LossOfClock, LossOfClockLiveStatus and LogFull;
            // only the section name and the member passed differ between the three reads.
            IDbTextFormatter lossOfClockdDataContainerDeserializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, lossOfClockSerializerContainer);
            AttributeReader.SerializerInfo lossOfClockDataSerializerInfo;
            if (reader.FindSerializer("LossOfClock", serializerInfo, out lossOfClockDataSerializerInfo))
            {
                lossOfClockdDataContainerDeserializer.Deserialize(theObject.LossOfClock, reader, lossOfClockDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            AttributeReader.SerializerInfo lossOfClockLiveStatusDataSerializerInfo;
            if (reader.FindSerializer("LossOfClockLiveStatus", serializerInfo, out lossOfClockLiveStatusDataSerializerInfo))
            {
                lossOfClockdDataContainerDeserializer.Deserialize(theObject.LossOfClockLiveStatus, reader, lossOfClockLiveStatusDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            // LogFull also goes through the formatter named for loss of clock, since it is an
            // AlarmContainer as well.
            AttributeReader.SerializerInfo logFullDataSerializerInfo;
            if (reader.FindSerializer("LogFull", serializerInfo, out logFullDataSerializerInfo))
            {
                lossOfClockdDataContainerDeserializer.Deserialize(theObject.LogFull, reader, logFullDataSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes the sections in a fixed order. Deserialize finds them by name, so each header
        /// name here has to match the one it searches for, or that member is skipped on reading
        /// without an error from this code.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            GlobalAlarmErrorStatistic theObject = obj as GlobalAlarmErrorStatistic;
            if (theObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into GlobalAlarmErrorStatistic", obj.GetType())));
            }

            IDbTextFormatter serializedDbObjectParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header records the parent formatter's Version before its content. The footer
            // must follow every nested Serialize call, so each section is closed before the next
            // header opens.
            writer.AddSerializerHeader("Parent", serializedDbObjectParent.Version);
            serializedDbObjectParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<Boolean> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter historyPresentSerializerUsed = new DbDataTextFormatter<Boolean>(m_primitiveFormatterFactory, booleanFormatter);
            // Each section header carries the Version of the formatter that writes its content.
            writer.AddSerializerHeader("HistoryPresent", historyPresentSerializerUsed.Version);
            historyPresentSerializerUsed.Serialize(theObject.HistoryPresent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<GlobalAlarmErrorConditionType> conditionTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalAlarmErrorConditionType>();
            IDbTextFormatter conditionTypeSerializerUsed = new DbDataTextFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, conditionTypeFormatter);
            writer.AddSerializerHeader("ConditionType", conditionTypeSerializerUsed.Version);
            conditionTypeSerializerUsed.Serialize(theObject.ConditionType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<String> stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            IDbTextFormatter conditionEnumTypeAsStringSerializerUsed = new DbDataTextFormatter<String>(m_primitiveFormatterFactory, stringFormatter);
            // Both string members use the one formatter, so their headers show the same Version.
            writer.AddSerializerHeader("ConditionEnumTypeAsString", conditionEnumTypeAsStringSerializerUsed.Version);
            conditionEnumTypeAsStringSerializerUsed.Serialize(theObject.ConditionEnumTypeAsString, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // ConditionEnumValueAsString is written by the formatter created for the type string
            // above.
            writer.AddSerializerHeader("ConditionEnumValueAsString", conditionEnumTypeAsStringSerializerUsed.Version);
            conditionEnumTypeAsStringSerializerUsed.Serialize(theObject.ConditionEnumValueAsString, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter positionSerializer = new PositionContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter positionSerializerUsed = new DbDataContainerTextFormatter<PositionContainer>(m_primitiveFormatterFactory, positionSerializer);
            // Position's header gets the version of the container wrapper, not of
            // PositionContainerTextFormatter itself.
            writer.AddSerializerHeader("Position", positionSerializerUsed.Version);
            positionSerializerUsed.Serialize(theObject.Position, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter lossOfClockSerializerContainer = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter lossOfClockdDataContainerSerializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, lossOfClockSerializerContainer);
            // The three alarm sections below all reuse this container formatter and so share its
            // Version.
            writer.AddSerializerHeader("LossOfClock", lossOfClockdDataContainerSerializer.Version);
            lossOfClockdDataContainerSerializer.Serialize(theObject.LossOfClock, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LossOfClockLiveStatus", lossOfClockdDataContainerSerializer.Version);
            lossOfClockdDataContainerSerializer.Serialize(theObject.LossOfClockLiveStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LogFull", lossOfClockdDataContainerSerializer.Version);
            lossOfClockdDataContainerSerializer.Serialize(theObject.LogFull, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed layout version of this formatter, read the same way Serialize reads the Version of
        /// each nested formatter for its headers.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
