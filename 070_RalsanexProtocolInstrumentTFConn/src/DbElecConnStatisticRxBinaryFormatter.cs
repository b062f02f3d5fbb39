/*
 * Converts a DbElecConnStatisticRx to and from a binary stream through the framework's database
 * formatter interfaces. Both directions first pass the whole object to the base statistic
 * formatter, then visit a fixed sequence: the alarm and error dictionaries, input status, three
 * unsigned frequency values, four double power and amplitude values, and six frequency-offset
 * containers. Every nested formatter is built anew on each call from the stored primitive factory,
 * and only that factory and the object ID persist between calls. The read order mirrors the write
 * order, so a field added, removed or moved must change both methods alike.
 */
using System;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using CommonFramework = Ralsanex.Protocol.Instrument.Framework;
using CommonFrameworkTypes = Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Stateless apart from its two constructor arguments, so one instance can serve repeated
    /// Serialize and Deserialize calls.
    /// </summary>
    public class DbElecConnStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbElecConnStatisticRx>
    {
        #region Member Variables

        /// <summary>
        /// Handed only to the base statistic formatter; the nested field formatters never receive
        /// it.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of every primitive encoder used below, and also passed to each composite
        /// formatter built from them.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Both arguments are required; a null for either throws here rather than on the first
        /// Serialize or Deserialize call.
        /// </summary>
        public DbElecConnStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull(objectID, "objectID");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion


        #region IDbObjectFormatter

        /// <summary>
        /// The untyped and typed CreateDbObject both return a new, empty statistic whose fields are
        /// filled only by a later Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnStatisticRx();
        }

        DbElecConnStatisticRx IDbObjectFormatter<DbElecConnStatisticRx>.CreateDbObject()
        {
            return new DbElecConnStatisticRx();
        }

        #endregion

        #region IDbBinaryFormatter

        /// <summary>
        /// The reader is ignored, so creating the object consumes nothing from the stream and
        /// Deserialize starts at the same position.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbElecConnStatisticRx();
        }

        /// <summary>
        /// Fills an object that already exists, normally one from CreateObject, by reading its
        /// parts in exactly the order Serialize writes them.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The cast yields null for a foreign type, and the guard then raises
            // InvalidCastException before any bytes are read.
            DbElecConnStatisticRx statistic = obj as DbElecConnStatisticRx;
            if (statistic == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnStatisticRx", obj.GetType())));

            // Deserialize all DbObject parent of this object
            IDbBinaryFormatter dbBaseStatisticFormatter = new CommonFramework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base statistic part comes first in the stream, so it must be read before any
            // Rx-specific field.
            dbBaseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Receiving Alarms
            IDbBinaryFormatter alarmFormatter = new CommonFrameworkTypes.Database.AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Wraps the alarm container formatter in the DbData container formatter, giving the
            // value encoder for each dictionary entry.
            IDbBinaryFormatter alarmDataFormatter = new DbDataContainerBinaryFormatter<CommonFrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);
            // Dictionary keys are ElectricalAlarmTypeRx values encoded as 32-bit unsigned
            // integers.
            IPrimitiveBinaryFormatter<ElectricalAlarmTypeRx> alarmEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<ElectricalAlarmTypeRx>();
            // Combines the key encoder and the value encoder into one formatter for the whole
            // alarm dictionary.
            IDbBinaryFormatter dictAlarmFormatter = new DictionaryContainerBinaryFormatter<ElectricalAlarmTypeRx, DbData<CommonFrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmEnumFormatter, alarmDataFormatter);
            // Reads into the Alarms object the statistic already holds; the property itself is not
            // reassigned here.
            dictAlarmFormatter.Deserialize(statistic.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // Receiving Errors
            IDbBinaryFormatter errorFormatter = new CommonFrameworkTypes.Database.ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter errorDataFormatter = new DbDataContainerBinaryFormatter<CommonFrameworkTypes.Database.ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            IPrimitiveBinaryFormatter<ElectricalErrorTypeRx> errorEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<ElectricalErrorTypeRx>();
            IDbBinaryFormatter dictErrorFormatter = new DictionaryContainerBinaryFormatter<ElectricalErrorTypeRx, DbData<CommonFrameworkTypes.Database.ErrorContainer>>(m_primitiveFormatterFactory, errorEnumFormatter, errorDataFormatter);
            dictErrorFormatter.Deserialize(statistic.Errors, reader, serializationConfiguration, polymorphicFormatter);

            // Common Rx data
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // InputStatus uses the plain DbData wrapper, while the numeric fields below use the
            // valid-range wrapper, so their encodings differ.
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            boolDataFormatter.Deserialize(statistic.InputStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ulong> ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            // One valid-range formatter is reused for all three ulong fields, because each call
            // reads one whole value from the current stream position.
            IDbBinaryFormatter ulongDataFormatter = new DbDataValidRangeBinaryFormatter<ulong>(m_primitiveFormatterFactory, ulongFormatter);
            // Frequency, LiveFrequency and NominalFrequency are read in that order, matching the
            // Serialize sequence.
            ulongDataFormatter.Deserialize(statistic.Frequency, reader, serializationConfiguration, polymorphicFormatter);
            ulongDataFormatter.Deserialize(statistic.LiveFrequency, reader, serializationConfiguration, polymorphicFormatter);
            ulongDataFormatter.Deserialize(statistic.NominalFrequency, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter doubleDataFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            // PowerLevel, LivePowerLevel, Amplitude and LiveAmplitude follow in that order through
            // one shared double formatter.
            doubleDataFormatter.Deserialize(statistic.PowerLevel, reader, serializationConfiguration, polymorphicFormatter);
            doubleDataFormatter.Deserialize(statistic.LivePowerLevel, reader, serializationConfiguration, polymorphicFormatter);
            doubleDataFormatter.Deserialize(statistic.Amplitude, reader, serializationConfiguration, polymorphicFormatter);
            doubleDataFormatter.Deserialize(statistic.LiveAmplitude, reader, serializationConfiguration, polymorphicFormatter);

            // Receiving Frequency Offset.
            IDbBinaryFormatter freqOffsetFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Same wrapping pattern as the alarm values: the FrequencyOffsetContainer formatter
            // inside a DbData container formatter, shared by the six offset fields.
            IDbBinaryFormatter freqOffsetDataFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, freqOffsetFormatter);
            // The six offset fields end the Rx record; anything read after the last of them lies
            // beyond this object.
            freqOffsetDataFormatter.Deserialize(statistic.FrequencyOffsetAboveThreshold, reader, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Deserialize(statistic.FrequencyOffsetBelowThreshold, reader, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Deserialize(statistic.FrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Deserialize(statistic.LiveFrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Deserialize(statistic.FrequencyPositiveOffset, reader, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Deserialize(statistic.FrequencyNegativeOffset, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the record in the same layout Deserialize reads: base statistic, alarms, errors,
        /// input status, frequencies, levels, then offsets.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A foreign type yields null here, and the guard throws before anything is written, so
            // the writer is not left with a partial record.
            var statistic = obj as DbElecConnStatisticRx;
            if (statistic == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnStatisticRx", obj.GetType())));

            // Serialize the DbBaseStatistic information
            IDbBinaryFormatter dbBaseStatisticFormatter = new CommonFramework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base statistic part is written first, ahead of the Rx fields, and receives the
            // stored object ID.
            dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Serializing Alarms
            IDbBinaryFormatter alarmFormatter = new CommonFrameworkTypes.Database.AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter alarmDataFormatter = new DbDataContainerBinaryFormatter<CommonFrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);
            IPrimitiveBinaryFormatter<ElectricalAlarmTypeRx> alarmEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<ElectricalAlarmTypeRx>();
            IDbBinaryFormatter dictAlarmFormatter = new DictionaryContainerBinaryFormatter<ElectricalAlarmTypeRx, DbData<CommonFrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmEnumFormatter, alarmDataFormatter);
            // Key and value encoders match the deserialize side exactly; changing either one
            // breaks round-tripping of stored data.
            dictAlarmFormatter.Serialize(statistic.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            // Serializing Errors
            IDbBinaryFormatter errorFormatter = new CommonFrameworkTypes.Database.ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter errorDataFormatter = new DbDataContainerBinaryFormatter<CommonFrameworkTypes.Database.ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            IPrimitiveBinaryFormatter<ElectricalErrorTypeRx> errorEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<ElectricalErrorTypeRx>();
            IDbBinaryFormatter dictErrorFormatter = new DictionaryContainerBinaryFormatter<ElectricalErrorTypeRx, DbData<CommonFrameworkTypes.Database.ErrorContainer>>(m_primitiveFormatterFactory, errorEnumFormatter, errorDataFormatter);
            dictErrorFormatter.Serialize(statistic.Errors, writer, serializationConfiguration, polymorphicFormatter);

            // Common Rx data
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // Must stay directly after the errors dictionary and before the frequencies, the
            // position where Deserialize reads it.
            boolDataFormatter.Serialize(statistic.InputStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ulong> ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            IDbBinaryFormatter ulongDataFormatter = new DbDataValidRangeBinaryFormatter<ulong>(m_primitiveFormatterFactory, ulongFormatter);
            // Frequency values go through the valid-range wrapper, which the Tx formatter does not
            // use for its own Frequency field.
            ulongDataFormatter.Serialize(statistic.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            ulongDataFormatter.Serialize(statistic.LiveFrequency, writer, serializationConfiguration, polymorphicFormatter);
            ulongDataFormatter.Serialize(statistic.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter doubleDataFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            doubleDataFormatter.Serialize(statistic.PowerLevel, writer, serializationConfiguration, polymorphicFormatter);
            doubleDataFormatter.Serialize(statistic.LivePowerLevel, writer, serializationConfiguration, polymorphicFormatter);
            doubleDataFormatter.Serialize(statistic.Amplitude, writer, serializationConfiguration, polymorphicFormatter);
            doubleDataFormatter.Serialize(statistic.LiveAmplitude, writer, serializationConfiguration, polymorphicFormatter);

            // Sending Frequency Offset data
            IDbBinaryFormatter freqOffsetFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter freqOffsetDataFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, freqOffsetFormatter);
            // Offset containers are written above-threshold, below-threshold, current, live,
            // positive, negative; Deserialize reads them in that same order.
            freqOffsetDataFormatter.Serialize(statistic.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Serialize(statistic.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Serialize(statistic.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Serialize(statistic.LiveFrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Serialize(statistic.FrequencyPositiveOffset, writer, serializationConfiguration, polymorphicFormatter);
            freqOffsetDataFormatter.Serialize(statistic.FrequencyNegativeOffset, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
