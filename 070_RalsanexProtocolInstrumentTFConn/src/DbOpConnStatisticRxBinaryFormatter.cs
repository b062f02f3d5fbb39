/*
 * Converts a DbOpConnStatisticRx to and from the database binary stream, writing and reading its
 * fields in one fixed sequence. Serialize and Deserialize each first hand the whole object to
 * DbBaseStatisticBinaryFormatter. They then walk the same list: the alarm dictionary, input
 * status, three frequencies, power status, two power levels, three power thresholds, four
 * frequency offsets, the threshold-validity flag and two more offsets. Each value is read back
 * from the position where it was written, so both methods must keep that order and those
 * formatters identical. The only shared state is the factory and object ID given at construction,
 * and every nested formatter is built afresh in each call.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// All members are explicit interface implementations, so they are reachable only through
    /// IDbObjectFormatter or IDbBinaryFormatter references, not through the class type itself.
    /// </summary>
    public class DbOpConnStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbOpConnStatisticRx>
    {
        /// <summary>
        /// Object ID passed on to DbBaseStatisticBinaryFormatter in both directions; this class
        /// does not use it in any other way.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of the primitive formatters for each value type, and also handed to every nested
        /// formatter created inside Serialize and Deserialize.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked with Guard.ThrowIfParamNull before being stored, objectID
        /// first, so a null objectID is the one reported when both are null.
        /// </summary>
        public DbOpConnStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region Implementation of IDbObjectFormatter

        /// <summary>
        /// Returns a fresh, empty instance; the typed overload below does the same but spares
        /// callers a cast.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnStatisticRx();
        }


        DbOpConnStatisticRx IDbObjectFormatter<DbOpConnStatisticRx>.CreateDbObject()
        {
            return new DbOpConnStatisticRx();
        }
        #endregion

        #region Implementation of IDbBinaryFormatter

        /// <summary>
        /// The reader is not consumed here: only an empty object is created, and Deserialize later
        /// fills it from the same stream position.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpConnStatisticRx();
        }

        /// <summary>
        /// Fills an existing object in place rather than returning one, so it is paired with
        /// CreateObject. A non-DbOpConnStatisticRx argument is passed to Guard.Throw as an
        /// InvalidCastException.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbOpConnStatisticRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnStatisticRx", obj.GetType())));
            }

            // The base statistic portion is read first and receives the whole object, so it
            // occupies the start of the record, ahead of the alarms.
            IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Each alarm value is a DbData holding an AlarmContainer, so the container formatter
            // is wrapped again by DbDataContainerBinaryFormatter on the next line.
            IDbBinaryFormatter alarmFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter alarmContainerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);

            // Alarms
            IPrimitiveBinaryFormatter<OpticalAlarmTypeRx> opticalAlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticalAlarmTypeRx>();
            // Dictionary keys go through a UInt32 enum formatter; the key width must match the one
            // chosen in Serialize or every later field is misread.
            IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<OpticalAlarmTypeRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, opticalAlarmTypeFormatter, alarmContainerFormatter);
            // Reads into the existing Alarms dictionary, so that property must already hold an
            // instance after CreateObject.
            alarmsFormatter.Deserialize(dbObj.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // Common
            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This bool formatter is reused later for PowerThresholdValidity, near the end of the
            // record.
            IDbBinaryFormatter dbDataBoolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            dbDataBoolFormatter.Deserialize(dbObj.InputStatus, reader, serializationConfiguration, polymorphicFormatter);

            // Frequency
            IPrimitiveBinaryFormatter<ulong> frequencyFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            IDbBinaryFormatter dbDataFreqFormatter = new DbDataBinaryFormatter<ulong>(m_primitiveFormatterFactory, frequencyFormatter);
            // Frequency, LiveFrequency and NominalFrequency share one type, so swapping their
            // order would pass without error but put values in the wrong fields.
            dbDataFreqFormatter.Deserialize(dbObj.Frequency, reader, serializationConfiguration, polymorphicFormatter);
            dbDataFreqFormatter.Deserialize(dbObj.LiveFrequency, reader, serializationConfiguration, polymorphicFormatter);
            dbDataFreqFormatter.Deserialize(dbObj.NominalFrequency, reader, serializationConfiguration, polymorphicFormatter);

            // Power
            IPrimitiveBinaryFormatter<OpticalPowerStatus> powerStatusFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalPowerStatus>();
            // Power status uses the byte-sized enum formatter, unlike the UInt32 width used for
            // the alarm keys.
            IDbBinaryFormatter dbDataPowerStatusFormatter = new DbDataBinaryFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, powerStatusFormatter);
            dbDataPowerStatusFormatter.Deserialize(dbObj.PowerStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> powerFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            // PowerLevel and LivePowerLevel go through DbDataValidRangeBinaryFormatter, while the
            // three thresholds below use plain DbDataBinaryFormatter over the same double
            // formatter; moving a field between the groups changes how it is encoded.
            IDbBinaryFormatter dbDataPowerFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, powerFormatter);
            dbDataPowerFormatter.Deserialize(dbObj.PowerLevel, reader, serializationConfiguration, polymorphicFormatter);
            dbDataPowerFormatter.Deserialize(dbObj.LivePowerLevel, reader, serializationConfiguration, polymorphicFormatter);

            // Reuses powerFormatter from the step above, wrapped without the valid-range handling.
            IDbBinaryFormatter dbDataPowerRaDbmFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, powerFormatter);
            dbDataPowerRaDbmFormatter.Deserialize(dbObj.PowerHighAlarmLevel, reader, serializationConfiguration, polymorphicFormatter);
            dbDataPowerRaDbmFormatter.Deserialize(dbObj.PowerHighWarningLevel, reader, serializationConfiguration, polymorphicFormatter);
            dbDataPowerRaDbmFormatter.Deserialize(dbObj.PowerLowWarningLevel, reader, serializationConfiguration, polymorphicFormatter);

            // Frequency Offset
            IDbBinaryFormatter freqOffsetFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            // One FrequencyOffsetContainer formatter serves all six offset fields: four in a row
            // here and two after the validity flag.
            IDbBinaryFormatter dbDataFreqOffsetFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, freqOffsetFormatter);
            dbDataFreqOffsetFormatter.Deserialize(dbObj.FrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Deserialize(dbObj.LiveFrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Deserialize(dbObj.FrequencyPositiveOffset, reader, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Deserialize(dbObj.FrequencyNegativeOffset, reader, serializationConfiguration, polymorphicFormatter);

            // The validity flag sits between the two offset groups, so it must be read before
            // FrequencyOffsetAboveThreshold and FrequencyOffsetBelowThreshold.
            dbDataBoolFormatter.Deserialize(dbObj.PowerThresholdValidity, reader, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Deserialize(dbObj.FrequencyOffsetAboveThreshold, reader, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Deserialize(dbObj.FrequencyOffsetBelowThreshold, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirror of Deserialize: each write below must keep the same position and formatter as its
        /// read counterpart for a record to round-trip.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbOpConnStatisticRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnStatisticRx", obj.GetType())));
            }
            // Base statistic data is written first, before any field specific to this type,
            // matching the read order.
            IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter alarmContainerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);

            // Alarms
            IPrimitiveBinaryFormatter<OpticalAlarmTypeRx> opticalAlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticalAlarmTypeRx>();
            // The UInt32 key width and the DbData-wrapped alarm container formatter must match the
            // ones built in Deserialize.
            IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<OpticalAlarmTypeRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory,
                opticalAlarmTypeFormatter, alarmContainerFormatter);
            alarmsFormatter.Serialize(dbObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            
            // Common
            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbDataBoolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            // InputStatus is the first value after the alarms, and the bool formatter is reused
            // for PowerThresholdValidity further down.
            dbDataBoolFormatter.Serialize(dbObj.InputStatus, writer, serializationConfiguration, polymorphicFormatter);

            // Frequency
            IPrimitiveBinaryFormatter<ulong> frequencyFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            IDbBinaryFormatter dbDataFreqFormatter = new DbDataBinaryFormatter<ulong>(m_primitiveFormatterFactory, frequencyFormatter);
            // Written in the same Frequency, LiveFrequency, NominalFrequency order that
            // Deserialize expects.
            dbDataFreqFormatter.Serialize(dbObj.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            dbDataFreqFormatter.Serialize(dbObj.LiveFrequency, writer, serializationConfiguration, polymorphicFormatter);
            dbDataFreqFormatter.Serialize(dbObj.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);

            // Power
            IPrimitiveBinaryFormatter<OpticalPowerStatus> powerStatusFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalPowerStatus>();
            // Byte-sized enum encoding, matching the read side.
            IDbBinaryFormatter dbDataPowerStatus = new DbDataBinaryFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, powerStatusFormatter);
            dbDataPowerStatus.Serialize(dbObj.PowerStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> powerFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            // The valid-range wrapper applies only to PowerLevel and LivePowerLevel, as in
            // Deserialize.
            IDbBinaryFormatter dbDataPowerFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, powerFormatter);
            dbDataPowerFormatter.Serialize(dbObj.PowerLevel, writer, serializationConfiguration, polymorphicFormatter);
            dbDataPowerFormatter.Serialize(dbObj.LivePowerLevel, writer, serializationConfiguration, polymorphicFormatter);

            // The thresholds use the plain DbData wrapper around the same double formatter.
            IDbBinaryFormatter dbDataPowerRaDbmFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, powerFormatter);
            dbDataPowerRaDbmFormatter.Serialize(dbObj.PowerHighAlarmLevel, writer, serializationConfiguration, polymorphicFormatter);
            dbDataPowerRaDbmFormatter.Serialize(dbObj.PowerHighWarningLevel, writer, serializationConfiguration, polymorphicFormatter);
            dbDataPowerRaDbmFormatter.Serialize(dbObj.PowerLowWarningLevel, writer, serializationConfiguration, polymorphicFormatter);

            // Frequency Offset
            IDbBinaryFormatter freqOffsetFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Covers the four consecutive offsets and the two written after the validity flag.
            IDbBinaryFormatter dbDataFreqOffsetFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, freqOffsetFormatter);
            dbDataFreqOffsetFormatter.Serialize(dbObj.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Serialize(dbObj.LiveFrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Serialize(dbObj.FrequencyPositiveOffset, writer, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Serialize(dbObj.FrequencyNegativeOffset, writer, serializationConfiguration, polymorphicFormatter);

            // Written between the offset groups so its position matches the read in Deserialize.
            dbDataBoolFormatter.Serialize(dbObj.PowerThresholdValidity, writer, serializationConfiguration, polymorphicFormatter);
            dbDataFreqOffsetFormatter.Serialize(dbObj.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
            // Last field of the record; any new field has to be added at the same point in both
            // methods.
            dbDataFreqOffsetFormatter.Serialize(dbObj.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
