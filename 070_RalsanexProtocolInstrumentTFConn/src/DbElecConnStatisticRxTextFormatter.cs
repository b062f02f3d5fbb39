/*
 * Converts a DbElecConnStatisticRx to and from named text sections through AttributeReader and
 * AttributeWriter. Base fields are handled by DbBaseStatisticTextFormatter under "Parent". Alarms
 * and Errors are dictionaries keyed by enum values. InputStatus is a boolean, three frequencies
 * are 64-bit unsigned values, and four power and amplitude fields are doubles. Six
 * frequency-offset fields are containers. Each method builds its child formatters from the shared
 * primitive factory at call time, and the section names in Serialize and Deserialize must stay
 * paired one to one.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbElecConnStatisticRxTextFormatter : IDbObjectTextFormatter<DbElecConnStatisticRx>
    {
        /// <summary>
        /// Supplies the enum, boolean, UInt64 and double primitive formatters that every nested
        /// formatter below is built from.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbElecConnStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnStatisticRx();
        }
        DbElecConnStatisticRx IDbObjectFormatter<DbElecConnStatisticRx>.CreateDbObject()
        {
            return new DbElecConnStatisticRx();
        }
        /// <summary>
        /// The version written into a containing section header for this formatter; it is a
        /// constant 1, unaffected by the object's contents.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        /// <summary>
        /// Neither the reader nor the section info is consulted; the object is always created empty
        /// and is filled afterwards by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbElecConnStatisticRx();
        }

        /// <summary>
        /// Each field is looked up by its section name, so the order of sections in the text does
        /// not decide which field gets which data. A stream that lacks, say, "LiveAmplitude" leaves
        /// that member as the new object created it, while the sections that are present are still
        /// read.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbElecConnStatisticRx;
            if (dbObject == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnStatisticRx", obj.GetType())));

            AttributeReader.SerializerInfo childSerializerInfo;

            // Base-class fields are read into the same obj before the fields of this type, through
            // the parent's own formatter.
            IDbTextFormatter parentSerializer = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
                parentSerializer.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // Alarms is built in layers. The dictionary keys are ElectricalAlarmTypeRx values
            // written by the enum primitive formatter. Each value is a DbData<AlarmContainer>
            // handled by DbDataContainerTextFormatter, which wraps AlarmContainerTextFormatter.
            IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter alarmContainerSerializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            var electricalAlarmTypePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalAlarmTypeRx>();
            IDbTextFormatter electricalAlarmTypeContainerSerializer = new DictionaryContainerTextFormatter<ElectricalAlarmTypeRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, electricalAlarmTypePrimitiveFormatter, alarmContainerSerializer);
            if (reader.FindSerializer("Alarms", serializerInfo, out childSerializerInfo))
                electricalAlarmTypeContainerSerializer.Deserialize(dbObject.Alarms, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // Errors mirrors Alarms, with ElectricalErrorTypeRx keys and ErrorContainer values
            // wrapped by ErrorContainerTextFormatter.
            IDbTextFormatter errorContainerFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter errorContainerSerializer = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            var electricalErrorTypeContainerPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalErrorTypeRx>();
            IDbTextFormatter electricalErrorTypeContainerSerializer = new DictionaryContainerTextFormatter<ElectricalErrorTypeRx, DbData<ErrorContainer>>(m_primitiveFormatterFactory, electricalErrorTypeContainerPrimitiveFormatter, errorContainerSerializer);
            if (reader.FindSerializer("Errors", serializerInfo, out childSerializerInfo))
                electricalErrorTypeContainerSerializer.Deserialize(dbObject.Errors, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // InputStatus uses DbDataTextFormatter<bool>, a different wrapper from the
            // DbDataValidRangeTextFormatter used for the numeric fields below. Changing either
            // side means changing its Serialize twin as well.
            var boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolSerializer = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveFormatter);
            if (reader.FindSerializer("InputStatus", serializerInfo, out childSerializerInfo))
                boolSerializer.Deserialize(dbObject.InputStatus, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // A single UInt64 formatter is built once and reused for all three frequency sections;
            // it keeps no per-field settings here, so only the section name tells the fields
            // apart.
            var uint64PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            IDbTextFormatter uint64DataSerializer = new DbDataValidRangeTextFormatter<ulong>(m_primitiveFormatterFactory, uint64PrimitiveFormatter);
            if (reader.FindSerializer("Frequency", serializerInfo, out childSerializerInfo))
                uint64DataSerializer.Deserialize(dbObject.Frequency, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("LiveFrequency", serializerInfo, out childSerializerInfo))
                uint64DataSerializer.Deserialize(dbObject.LiveFrequency, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("NominalFrequency", serializerInfo, out childSerializerInfo))
                uint64DataSerializer.Deserialize(dbObject.NominalFrequency, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // Likewise, one double formatter serves PowerLevel, LivePowerLevel, Amplitude and
            // LiveAmplitude, each found by its own section name.
            var doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter doubleDataSerializer = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doublePrimitiveFormatter);
            if (reader.FindSerializer("PowerLevel", serializerInfo, out childSerializerInfo))
                doubleDataSerializer.Deserialize(dbObject.PowerLevel, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("LivePowerLevel", serializerInfo, out childSerializerInfo))
                doubleDataSerializer.Deserialize(dbObject.LivePowerLevel, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("Amplitude", serializerInfo, out childSerializerInfo))
                doubleDataSerializer.Deserialize(dbObject.Amplitude, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("LiveAmplitude", serializerInfo, out childSerializerInfo))
                doubleDataSerializer.Deserialize(dbObject.LiveAmplitude, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // One container formatter serves all six frequency-offset fields. The inner
            // FrequencyOffsetContainerTextFormatter is wrapped by DbDataContainerTextFormatter,
            // matching how these sections are written.
            IDbTextFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter frequencyOffsetContainerSerializer = new DbDataContainerTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            if (reader.FindSerializer("FrequencyOffsetAboveThreshold", serializerInfo, out childSerializerInfo))
                frequencyOffsetContainerSerializer.Deserialize(dbObject.FrequencyOffsetAboveThreshold, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("FrequencyOffsetBelowThreshold", serializerInfo, out childSerializerInfo))
                frequencyOffsetContainerSerializer.Deserialize(dbObject.FrequencyOffsetBelowThreshold, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("FrequencyOffset", serializerInfo, out childSerializerInfo))
                frequencyOffsetContainerSerializer.Deserialize(dbObject.FrequencyOffset, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("LiveFrequencyOffset", serializerInfo, out childSerializerInfo))
                frequencyOffsetContainerSerializer.Deserialize(dbObject.LiveFrequencyOffset, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("FrequencyPositiveOffset", serializerInfo, out childSerializerInfo))
                frequencyOffsetContainerSerializer.Deserialize(dbObject.FrequencyPositiveOffset, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("FrequencyNegativeOffset", serializerInfo, out childSerializerInfo))
                frequencyOffsetContainerSerializer.Deserialize(dbObject.FrequencyNegativeOffset, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes 17 sections unconditionally, in this order: Parent, Alarms, Errors, InputStatus,
        /// three frequencies, four power and amplitude values, and six frequency offsets. Each is
        /// wrapped by a header carrying the child formatter's Version and a closing footer.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbElecConnStatisticRx;
            if (dbObject == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnStatisticRx", obj.GetType())));

            // The parent section comes first and holds the base-class fields of the same obj.
            IDbTextFormatter parentSerializer = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentSerializer.Version);
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Each footer closes the section its header opened; a header without its footer would
            // leave the next section nested inside it.
            writer.AddSerializerFooter();

            // The formatter layers must match those in Deserialize exactly: enum keys, a
            // DbDataContainerTextFormatter for the values, and AlarmContainerTextFormatter inside
            // it.
            IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter alarmContainerSerializer = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            var electricalAlarmTypePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalAlarmTypeRx>();
            IDbTextFormatter electricalAlarmTypeContainerSerializer = new DictionaryContainerTextFormatter<ElectricalAlarmTypeRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, electricalAlarmTypePrimitiveFormatter, alarmContainerSerializer);
            writer.AddSerializerHeader("Alarms", electricalAlarmTypeContainerSerializer.Version);
            electricalAlarmTypeContainerSerializer.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Errors is built the same way as Alarms, with ElectricalErrorTypeRx keys and
            // ErrorContainer values.
            IDbTextFormatter errorContainerFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter errorContainerSerializer = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            var electricalErrorTypeContainerPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalErrorTypeRx>();
            IDbTextFormatter electricalErrorTypeContainerSerializer = new DictionaryContainerTextFormatter<ElectricalErrorTypeRx, DbData<ErrorContainer>>(m_primitiveFormatterFactory, electricalErrorTypeContainerPrimitiveFormatter, errorContainerSerializer);
            writer.AddSerializerHeader("Errors", electricalErrorTypeContainerSerializer.Version);
            electricalErrorTypeContainerSerializer.Serialize(dbObject.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // InputStatus is written with DbDataTextFormatter<bool>, the same wrapper Deserialize
            // uses to read it back.
            var boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolSerializer = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveFormatter);
            writer.AddSerializerHeader("InputStatus", boolSerializer.Version);
            boolSerializer.Serialize(dbObject.InputStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The shared UInt64 formatter writes Frequency, LiveFrequency and NominalFrequency as
            // three separate sections, each with its own header.
            var uint64PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            IDbTextFormatter uint64DataSerializer = new DbDataValidRangeTextFormatter<ulong>(m_primitiveFormatterFactory, uint64PrimitiveFormatter);
            writer.AddSerializerHeader("Frequency", uint64DataSerializer.Version);
            uint64DataSerializer.Serialize(dbObject.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LiveFrequency", uint64DataSerializer.Version);
            uint64DataSerializer.Serialize(dbObject.LiveFrequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("NominalFrequency", uint64DataSerializer.Version);
            uint64DataSerializer.Serialize(dbObject.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The shared double formatter writes the four power and amplitude sections under the
            // same names Deserialize looks up.
            var doublePrimitiveFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter doubleDataSerializer = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doublePrimitiveFormatter);
            writer.AddSerializerHeader("PowerLevel", doubleDataSerializer.Version);
            doubleDataSerializer.Serialize(dbObject.PowerLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LivePowerLevel", doubleDataSerializer.Version);
            doubleDataSerializer.Serialize(dbObject.LivePowerLevel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Amplitude", doubleDataSerializer.Version);
            doubleDataSerializer.Serialize(dbObject.Amplitude, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LiveAmplitude", doubleDataSerializer.Version);
            doubleDataSerializer.Serialize(dbObject.LiveAmplitude, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The six offset sections share one container formatter; the names written here, from
            // FrequencyOffsetAboveThreshold to FrequencyNegativeOffset, must equal those searched
            // for on read.
            IDbTextFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter frequencyOffsetContainerSerializer = new DbDataContainerTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            writer.AddSerializerHeader("FrequencyOffsetAboveThreshold", frequencyOffsetContainerSerializer.Version);
            frequencyOffsetContainerSerializer.Serialize(dbObject.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("FrequencyOffsetBelowThreshold", frequencyOffsetContainerSerializer.Version);
            frequencyOffsetContainerSerializer.Serialize(dbObject.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("FrequencyOffset", frequencyOffsetContainerSerializer.Version);
            frequencyOffsetContainerSerializer.Serialize(dbObject.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LiveFrequencyOffset", frequencyOffsetContainerSerializer.Version);
            frequencyOffsetContainerSerializer.Serialize(dbObject.LiveFrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("FrequencyPositiveOffset", frequencyOffsetContainerSerializer.Version);
            frequencyOffsetContainerSerializer.Serialize(dbObject.FrequencyPositiveOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("FrequencyNegativeOffset", frequencyOffsetContainerSerializer.Version);
            frequencyOffsetContainerSerializer.Serialize(dbObject.FrequencyNegativeOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
}
