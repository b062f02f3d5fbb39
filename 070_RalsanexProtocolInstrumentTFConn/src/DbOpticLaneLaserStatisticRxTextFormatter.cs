/*
 * Converts a DbOpticLaneLaserStatisticRx to and from a text form made of named sections. Serialize
 * wraps the inherited statistic fields, the alarm dictionary, each double value and the power
 * status in a header carrying the section name and the nested formatter's Version, followed by a
 * footer. Deserialize looks each section up by that same name within the enclosing serializerInfo
 * and reads only the sections it finds, so a missing section leaves the matching member as it
 * already was. The section names are the contract between the two methods; renaming one on one
 * side only drops that value on load without an error.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;
using AlarmContainerTextFormatter = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainerTextFormatter;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Text counterpart of the binary formatter for the same type; unlike that one it needs no
    /// object ID and has no command builder.
    /// </summary>
    public class DbOpticLaneLaserStatisticRxTextFormatter : IDbObjectTextFormatter<DbOpticLaneLaserStatisticRx>
    {
        #region Fields

        /// <summary>
        /// Supplies the text encoders for doubles and enums that each nested formatter is built
        /// from.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The factory is the only dependency, and a null factory is rejected here.
        /// </summary>
        public DbOpticLaneLaserStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion Constructor

        #region IDbObjectTextFormatter implementation

        /// <summary>
        /// Fixed layout version of this formatter, reported as 1.
        /// </summary>
        public uint Version { get { return 1; } }

        /// <summary>
        /// Each creation member returns a new default object; CreateObject inspects neither its
        /// reader nor its serializerInfo.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticRx();
        }

        DbOpticLaneLaserStatisticRx IDbObjectFormatter<DbOpticLaneLaserStatisticRx>.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticRx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbOpticLaneLaserStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of another type yields null from the as-cast and is reported as an
            // InvalidCastException through Guard.Throw.
            DbOpticLaneLaserStatisticRx dbObject = obj as DbOpticLaneLaserStatisticRx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticRx", obj.GetType())));
            }

            // The parent formatter gets its own scope: FindSerializer resolves the "Parent"
            // section inside the current serializerInfo, and the parent reads only within
            // serializerInfo_Parent.
            IDbTextFormatter parentSerializer = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo serializerInfo_Parent;
            // If no Parent section exists, the inherited statistic fields are skipped and keep
            // their current values; no error is raised.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfo_Parent))
            {
                parentSerializer.Deserialize(obj, reader, serializerInfo_Parent, serializationConfiguration, polymorphicFormatter);
            }

            // Alarm keys are read as enum text here, where the binary formatter uses 32-bit
            // numbers, and each value is a DbData wrapper around an AlarmContainer; entries go
            // into the existing Alarms object.
            IDbTextFormatter alarmDataSerializer = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter alarmValueSerializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmDataSerializer);
            IPrimitiveTextFormatter<OpticLaneLaserAlarmType> alarmTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticLaneLaserAlarmType>();
            IDbTextFormatter alarmsSerializer = new DictionaryContainerTextFormatter<OpticLaneLaserAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeSerializer, alarmValueSerializer);
            AttributeReader.SerializerInfo serializerInfo_Alarms;
            if (reader.FindSerializer("Alarms", serializerInfo, out serializerInfo_Alarms))
            {
                alarmsSerializer.Deserialize(dbObject.Alarms, reader, serializerInfo_Alarms, serializationConfiguration, polymorphicFormatter);
            }

            // A single double formatter is reused for every double member; each section is looked
            // up by its own name, so the order of these blocks does not decide which value lands
            // in which member.
            IPrimitiveTextFormatter<double> doubleSerializer = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter doubleValueSerializer = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, doubleSerializer);
            AttributeReader.SerializerInfo serializerInfo_LaserPower;
            if (reader.FindSerializer("LaserPower", serializerInfo, out serializerInfo_LaserPower))
            {
                doubleValueSerializer.Deserialize(dbObject.LaserPower, reader, serializerInfo_LaserPower, serializationConfiguration, polymorphicFormatter);
            }
            AttributeReader.SerializerInfo serializerInfo_PowerHighAlarmLevel;
            if (reader.FindSerializer("PowerHighAlarmLevel", serializerInfo, out serializerInfo_PowerHighAlarmLevel))
            {
                doubleValueSerializer.Deserialize(dbObject.PowerHighAlarmLevel, reader, serializerInfo_PowerHighAlarmLevel, serializationConfiguration, polymorphicFormatter);
            }
            AttributeReader.SerializerInfo serializerInfo_PowerLowAlarmLevel;
            if (reader.FindSerializer("PowerLowAlarmLevel", serializerInfo, out serializerInfo_PowerLowAlarmLevel))
            {
                doubleValueSerializer.Deserialize(dbObject.PowerLowAlarmLevel, reader, serializerInfo_PowerLowAlarmLevel, serializationConfiguration, polymorphicFormatter);
            }
            AttributeReader.SerializerInfo serializerInfo_PowerHighWarningLevel;
            if (reader.FindSerializer("PowerHighWarningLevel", serializerInfo, out serializerInfo_PowerHighWarningLevel))
            {
                doubleValueSerializer.Deserialize(dbObject.PowerHighWarningLevel, reader, serializerInfo_PowerHighWarningLevel, serializationConfiguration, polymorphicFormatter);
            }
            AttributeReader.SerializerInfo serializerInfo_PowerLowWarningLevel;
            if (reader.FindSerializer("PowerLowWarningLevel", serializerInfo, out serializerInfo_PowerLowWarningLevel))
            {
                doubleValueSerializer.Deserialize(dbObject.PowerLowWarningLevel, reader, serializerInfo_PowerLowWarningLevel, serializationConfiguration, polymorphicFormatter);
            }

            // The power status is read with an enum text formatter, the same kind used for the
            // alarm keys, wrapped in DbData like the doubles.
            IPrimitiveTextFormatter<OpticalPowerStatus> opticalPowerStatusSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalPowerStatus>();
            IDbTextFormatter opticalPowerStatusValueSerializer = new DbDataTextFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, opticalPowerStatusSerializer);
            AttributeReader.SerializerInfo serializerInfo_PowerStatus;
            if (reader.FindSerializer("PowerStatus", serializerInfo, out serializerInfo_PowerStatus))
            {
                opticalPowerStatusValueSerializer.Deserialize(dbObject.PowerStatus, reader, serializerInfo_PowerStatus, serializationConfiguration, polymorphicFormatter);
            }

            // Minimum and maximum power are found by name like the rest, so text lacking these two
            // sections still loads with the other members filled.
            AttributeReader.SerializerInfo serializerInfo_LaserPowerMin;
            if (reader.FindSerializer("LaserPowerMin", serializerInfo, out serializerInfo_LaserPowerMin))
            {
                doubleValueSerializer.Deserialize(dbObject.LaserPowerMin, reader, serializerInfo_LaserPowerMin, serializationConfiguration, polymorphicFormatter);
            }
            AttributeReader.SerializerInfo serializerInfo_LaserPowerMax;
            if (reader.FindSerializer("LaserPowerMax", serializerInfo, out serializerInfo_LaserPowerMax))
            {
                doubleValueSerializer.Deserialize(dbObject.LaserPowerMax, reader, serializerInfo_LaserPowerMax, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as Deserialize: a mismatched object raises InvalidCastException
            // through Guard.Throw before anything is written.
            DbOpticLaneLaserStatisticRx dbObject = obj as DbOpticLaneLaserStatisticRx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticRx", obj.GetType())));
            }

            // Each section is written as a header naming it and recording the nested formatter's
            // Version, then the nested content, then AddSerializerFooter; the names used here must
            // equal those searched for in Deserialize.
            IDbTextFormatter parentSerializer = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentSerializer.Version);
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The alarm dictionary uses the same key and value formatters as Deserialize, so what
            // is written here is what that method expects to read back.
            IDbTextFormatter alarmDataSerializer = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter alarmValueSerializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmDataSerializer);
            IPrimitiveTextFormatter<OpticLaneLaserAlarmType> alarmTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticLaneLaserAlarmType>();
            IDbTextFormatter alarmsSerializer = new DictionaryContainerTextFormatter<OpticLaneLaserAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeSerializer, alarmValueSerializer);
            writer.AddSerializerHeader("Alarms", alarmsSerializer.Version);
            alarmsSerializer.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Each double header records doubleValueSerializer.Version, not this formatter's own
            // Version.
            IPrimitiveTextFormatter<double> doubleSerializer = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter doubleValueSerializer = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, doubleSerializer);
            writer.AddSerializerHeader("LaserPower", doubleValueSerializer.Version);
            doubleValueSerializer.Serialize(dbObject.LaserPower, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PowerHighAlarmLevel", doubleValueSerializer.Version);
            doubleValueSerializer.Serialize(dbObject.PowerHighAlarmLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PowerLowAlarmLevel", doubleValueSerializer.Version);
            doubleValueSerializer.Serialize(dbObject.PowerLowAlarmLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PowerHighWarningLevel", doubleValueSerializer.Version);
            doubleValueSerializer.Serialize(dbObject.PowerHighWarningLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PowerLowWarningLevel", doubleValueSerializer.Version);
            doubleValueSerializer.Serialize(dbObject.PowerLowWarningLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The power status section sits between the warning levels and the minimum power;
            // because Deserialize finds sections by name, this position shapes only the written
            // layout, not how it is read back.
            IPrimitiveTextFormatter<OpticalPowerStatus> opticalPowerStatusSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalPowerStatus>();
            IDbTextFormatter opticalPowerStatusValueSerializer = new DbDataTextFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, opticalPowerStatusSerializer);
            writer.AddSerializerHeader("PowerStatus", opticalPowerStatusValueSerializer.Version);
            opticalPowerStatusValueSerializer.Serialize(dbObject.PowerStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The last two sections complete the layout; a member added to
            // DbOpticLaneLaserStatisticRx needs its own header, Serialize call and footer here,
            // plus a matching FindSerializer block in Deserialize.
            writer.AddSerializerHeader("LaserPowerMin", doubleValueSerializer.Version);
            doubleValueSerializer.Serialize(dbObject.LaserPowerMin, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LaserPowerMax", doubleValueSerializer.Version);
            doubleValueSerializer.Serialize(dbObject.LaserPowerMax, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion IDbObjectTextFormatter implementation
    }
}
