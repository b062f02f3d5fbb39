/*
 * Converts a DbOpConnStatisticRx to and from the named-section text format that AttributeWriter
 * and AttributeReader handle. Serialize writes the base statistic members as a "Parent" section,
 * then one section per member, each wrapped in a header (name plus the child formatter's Version)
 * and a footer. Deserialize looks each section up by name with FindSerializer and fills the
 * matching member of an existing object in place. A section that is not found is skipped, and that
 * member keeps the value it already had. Child formatters are rebuilt from the shared primitive
 * factory on every call, and each section name must use the same formatter kind in both methods.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Stateless apart from the factory, so one instance can format any number of
    /// DbOpConnStatisticRx objects; the result of CreateObject or CreateDbObject is meant to be
    /// handed to Deserialize afterwards.
    /// </summary>
    public class DbOpConnStatisticRxTextFormatter : IDbObjectTextFormatter<DbOpConnStatisticRx>
    {
        /// <summary>
        /// Source of every primitive formatter (bool, UInt64, double, enum) that Serialize and
        /// Deserialize wrap in DbData formatters; it is also passed down to the parent and
        /// container formatters.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbOpConnStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Checked here so that a missing factory fails at construction rather than partway
            // through writing or reading a section.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter Members

        /// <summary>
        /// Both CreateDbObject overloads and CreateObject return a fresh, unfilled
        /// DbOpConnStatisticRx; the non-generic and generic interfaces get the same kind of object.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnStatisticRx();
        }

        DbOpConnStatisticRx IDbObjectFormatter<DbOpConnStatisticRx>.CreateDbObject()
        {
            return new DbOpConnStatisticRx();
        }
        

        /// <summary>
        /// The reader and serializerInfo are not consulted; the object's contents come only from
        /// the later Deserialize call.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbOpConnStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childInfo;

            // The caller passes the target as object, so it is cast once and the typed reference
            // is used for every member below.
            var item = obj as DbOpConnStatisticRx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnStatisticRx", obj.GetType())));
            }

            // The base statistic formatter reads into the same obj, so base members and the
            // members below end up on one object.
            IDbTextFormatter parent = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // FindSerializer sets childInfo only for the named section; each later lookup reuses
            // childInfo and starts again from the outer serializerInfo.
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                parent.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Builds the alarm chain from the inside out: an AlarmContainer formatter, wrapped as
            // DbData<AlarmContainer>, used as the value formatter of a dictionary keyed by the
            // OpticalAlarmTypeRx enum. Serialize builds the same chain, and the two must stay
            // alike for written alarms to read back.
            IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter alarmDbDataContainerFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            var alarmsStatusTypePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalAlarmTypeRx>();
            IDbTextFormatter alarmsDataFormatter = new DictionaryContainerTextFormatter<OpticalAlarmTypeRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmsStatusTypePrimitiveFormatter, alarmDbDataContainerFormatter);
            if (reader.FindSerializer("Alarms", serializerInfo, out childInfo))
            {                 
                // Deserialize returns nothing, so item.Alarms must already exist; its entries are
                // filled in place rather than replaced.
                alarmsDataFormatter.Deserialize(item.Alarms, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            var tempInputStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // This bool DbData formatter is used for both InputStatus and PowerThresholdValidity.
            IDbTextFormatter tempInput = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, tempInputStatusPrimitiveFormatter);
            
            //inputstatus
            if (reader.FindSerializer("InputStatus", serializerInfo, out childInfo))
            {
                tempInput.Deserialize(item.InputStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }


            var tempFrequencyPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            // One UInt64 DbData formatter is shared by Frequency, LiveFrequency and
            // NominalFrequency, which are read one after another.
            IDbTextFormatter tempFrequency = new DbDataTextFormatter<UInt64>(m_primitiveFormatterFactory, tempFrequencyPrimitiveFormatter);

            if (reader.FindSerializer("Frequency", serializerInfo, out childInfo))
            {
                tempFrequency.Deserialize(item.Frequency, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            //liveFrequency
            if (reader.FindSerializer("LiveFrequency", serializerInfo, out childInfo))
            {
                tempFrequency.Deserialize(item.LiveFrequency, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            if (reader.FindSerializer("NominalFrequency", serializerInfo, out childInfo))
            {
                tempFrequency.Deserialize(item.NominalFrequency, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            //powerstatus
            var tempPowerStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalPowerStatus>();
            IDbTextFormatter tempPowerStatus = new DbDataTextFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, tempPowerStatusPrimitiveFormatter);
            if (reader.FindSerializer("PowerStatus", serializerInfo, out childInfo))
            {
                tempPowerStatus.Deserialize(item.PowerStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            //powerlevel
            var tempPowerDoublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            // PowerLevel and LivePowerLevel use the valid-range wrapper, while the alarm and
            // warning levels below wrap the same double primitive in a plain DbData formatter;
            // moving a member between the two groups changes how its section must be read.
            IDbTextFormatter tempPowerDouble = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, tempPowerDoublePrimitiveFormatter);
         
            if (reader.FindSerializer("PowerLevel", serializerInfo, out childInfo))
            {
                tempPowerDouble.Deserialize(item.PowerLevel, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("LivePowerLevel", serializerInfo, out childInfo))
            {
                tempPowerDouble.Deserialize(item.LivePowerLevel, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            //power alarms
            IDbTextFormatter tempPowerDataDoubleContainer = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, tempPowerDoublePrimitiveFormatter);
            // Three threshold levels are read here (high alarm, high warning, low warning), each
            // from its own optional section.
            if (reader.FindSerializer("PowerHighAlarmLevel", serializerInfo, out childInfo))
            {
                tempPowerDataDoubleContainer.Deserialize(item.PowerHighAlarmLevel, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PowerHighWarningLevel", serializerInfo, out childInfo))
            {
                tempPowerDataDoubleContainer.Deserialize(item.PowerHighWarningLevel, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PowerLowWarningLevel", serializerInfo, out childInfo))
            {
                tempPowerDataDoubleContainer.Deserialize(item.PowerLowWarningLevel, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter tempFrequencyOffsetContainerFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
            // FrequencyOffsetContainer values are wrapped as DbData containers; this single
            // formatter serves all six offset sections below.
            IDbTextFormatter tempDbFrequencyOffsetContainer = new DbDataContainerTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, tempFrequencyOffsetContainerFormatter);
                        
            if (reader.FindSerializer("FrequencyOffset", serializerInfo, out childInfo))
            {
                tempDbFrequencyOffsetContainer.Deserialize(item.FrequencyOffset, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            if (reader.FindSerializer("LiveFrequencyOffset", serializerInfo, out childInfo))
            {
                tempDbFrequencyOffsetContainer.Deserialize(item.LiveFrequencyOffset, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("FrequencyPositiveOffset", serializerInfo, out childInfo))
            {
                tempDbFrequencyOffsetContainer.Deserialize(item.FrequencyPositiveOffset, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("FrequencyNegativeOffset", serializerInfo, out childInfo))
            {
                tempDbFrequencyOffsetContainer.Deserialize(item.FrequencyNegativeOffset, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            //PowerThreshold
            if (reader.FindSerializer("PowerThresholdValidity", serializerInfo, out childInfo))
            {
                // Reuses the bool formatter built for InputStatus, matching the formatter
                // Serialize uses for this section.
                tempInput.Deserialize(item.PowerThresholdValidity, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("FrequencyOffsetAboveThreshold", serializerInfo, out childInfo))
            {
                // The above and below threshold offsets share the offset container formatter with
                // the four offset sections read earlier.
                tempDbFrequencyOffsetContainer.Deserialize(item.FrequencyOffsetAboveThreshold, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("FrequencyOffsetBelowThreshold", serializerInfo, out childInfo))
            {
                tempDbFrequencyOffsetContainer.Deserialize(item.FrequencyOffsetBelowThreshold, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Every section is written unconditionally and in a fixed order, so output always holds
        /// all of them; the order here only needs to match what readers expect when they look
        /// sections up by name.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var item = obj as DbOpConnStatisticRx;
            if (item == null)
            {
                // Same cast check as Deserialize: a non-DbOpConnStatisticRx argument is rejected
                // before anything is written.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnStatisticRx", obj.GetType())));
            }

            IDbTextFormatter parent = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The header records the parent formatter's own Version, separate from this
            // formatter's Version below.
            writer.AddSerializerHeader("Parent", parent.Version);
            // The parent receives the whole obj and writes only its base statistic members inside
            // the "Parent" section.
            parent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Every AddSerializerHeader here is closed by AddSerializerFooter before the next
            // header, so sections never nest at this level.
            writer.AddSerializerFooter();

            IDbTextFormatter alarmFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter alarmDbDataFormatterContainer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);
            var alarmsTypePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalAlarmTypeRx>();
            IDbTextFormatter alarmsDataFormatter = new DictionaryContainerTextFormatter<OpticalAlarmTypeRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmsTypePrimitiveFormatter, alarmDbDataFormatterContainer);
            
            // The dictionary formatter writes each OpticalAlarmTypeRx key with its
            // DbData<AlarmContainer> value inside this one section.
            writer.AddSerializerHeader("Alarms", alarmsDataFormatter.Version);
            alarmsDataFormatter.Serialize(item.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var tempInputStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // Shared by InputStatus and, near the end, PowerThresholdValidity.
            IDbTextFormatter tempInputStatusDataContainer = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, tempInputStatusPrimitiveFormatter);
            
            //inputstatus
            writer.AddSerializerHeader("InputStatus", tempInputStatusDataContainer.Version);
            // The header takes the child formatter's Version so the reading side can match the
            // section's format.
            tempInputStatusDataContainer.Serialize(item.InputStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var tempFrequencyPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            IDbTextFormatter tempFrequencyDataContainer = new DbDataTextFormatter<UInt64>(m_primitiveFormatterFactory, tempFrequencyPrimitiveFormatter);

            // Frequency, LiveFrequency and NominalFrequency are written with one UInt64 formatter,
            // each in its own section.
            writer.AddSerializerHeader("Frequency", tempFrequencyDataContainer.Version);
            tempFrequencyDataContainer.Serialize(item.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //liveFrequency
            writer.AddSerializerHeader("LiveFrequency", tempFrequencyDataContainer.Version);
            tempFrequencyDataContainer.Serialize(item.LiveFrequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
            writer.AddSerializerHeader("NominalFrequency", tempFrequencyDataContainer.Version);
            tempFrequencyDataContainer.Serialize(item.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //powerstatus
            var tempPowerStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalPowerStatus>();
            IDbTextFormatter tempPowerStatusDataContainer = new DbDataTextFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, tempPowerStatusPrimitiveFormatter);

            writer.AddSerializerHeader("PowerStatus", tempPowerStatusDataContainer.Version);
            // The enum primitive formatter writes the OpticalPowerStatus value inside the DbData
            // wrapper.
            tempPowerStatusDataContainer.Serialize(item.PowerStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //powerlevel
            var tempPowerDoublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            // Valid-range wrapper for the measured levels; it must match the formatter Deserialize
            // uses for PowerLevel and LivePowerLevel.
            IDbTextFormatter tempPowerDoubleRangeDataContainer = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, tempPowerDoublePrimitiveFormatter);

            writer.AddSerializerHeader("PowerLevel", tempPowerDoubleRangeDataContainer.Version);
            tempPowerDoubleRangeDataContainer.Serialize(item.PowerLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("LivePowerLevel", tempPowerDoubleRangeDataContainer.Version);
            tempPowerDoubleRangeDataContainer.Serialize(item.LivePowerLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                        
            //power alarms
            IDbTextFormatter tempPowerDataDoubleContainer = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, tempPowerDoublePrimitiveFormatter);
            writer.AddSerializerHeader("PowerHighAlarmLevel", tempPowerDataDoubleContainer.Version);
            tempPowerDataDoubleContainer.Serialize(item.PowerHighAlarmLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("PowerHighWarningLevel", tempPowerDataDoubleContainer.Version);
            tempPowerDataDoubleContainer.Serialize(item.PowerHighWarningLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("PowerLowWarningLevel", tempPowerDataDoubleContainer.Version);
            tempPowerDataDoubleContainer.Serialize(item.PowerLowWarningLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //Frequency Offset
            IDbTextFormatter tempFrequencyOffsetContainerFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
            // One offset container formatter writes all six FrequencyOffsetContainer sections.
            IDbTextFormatter tempFrequencyOffsetContainer = new DbDataContainerTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, tempFrequencyOffsetContainerFormatter);

            writer.AddSerializerHeader("FrequencyOffset", tempFrequencyOffsetContainer.Version);
            tempFrequencyOffsetContainer.Serialize(item.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("LiveFrequencyOffset", tempFrequencyOffsetContainer.Version);
            tempFrequencyOffsetContainer.Serialize(item.LiveFrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("FrequencyPositiveOffset", tempFrequencyOffsetContainer.Version);
            tempFrequencyOffsetContainer.Serialize(item.FrequencyPositiveOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // Written directly after the positive offset footer, so the two offset sections sit
            // back to back.
            writer.AddSerializerHeader("FrequencyNegativeOffset", tempFrequencyOffsetContainer.Version);
            tempFrequencyOffsetContainer.Serialize(item.FrequencyNegativeOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //PowerThreshold            
            writer.AddSerializerHeader("PowerThresholdValidity", tempInputStatusDataContainer.Version);
            // Written with the bool formatter, like InputStatus.
            tempInputStatusDataContainer.Serialize(item.PowerThresholdValidity, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("FrequencyOffsetAboveThreshold", tempFrequencyOffsetContainer.Version);
            tempFrequencyOffsetContainer.Serialize(item.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("FrequencyOffsetBelowThreshold", tempFrequencyOffsetContainer.Version);
            tempFrequencyOffsetContainer.Serialize(item.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1 for this formatter; callers that nest it use this value in the section
        /// header, as this class does with its own child formatters.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
