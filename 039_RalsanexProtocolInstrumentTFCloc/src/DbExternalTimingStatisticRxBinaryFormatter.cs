/*
 * Writes a DbExternalTimingStatisticRx to a binary stream and reads it back, as one flat sequence
 * with no field names or section markers. The base statistic part comes first, handled by
 * DbBaseStatisticBinaryFormatter with the injected object ID. Then come the Alarms dictionary,
 * Frequency, NominalFrequency and three frequency-offset containers. The data has no labels, so
 * Deserialize must read fields in exactly the order Serialize writes them, and any field added,
 * removed or moved must change both methods the same way. Nested formatters are built fresh from
 * the factory on each call.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync {

    /// <summary>
    /// Binary formatter for DbExternalTimingStatisticRx.
    /// </summary>
    public class DbExternalTimingStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbExternalTimingStatisticRx> {
        /// <summary>
        /// This ID is used only to build the parent statistic formatter. The fields declared on
        /// this class never use it.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Factory for primitive formatters.</param>
        /// <param name="objectID">The object ID.</param>
        public DbExternalTimingStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked when the formatter is built, the object ID first, so
            // later calls never receive a null.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter Members

        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        /// <returns>The DbObject.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns an empty statistic. Its Alarms, Frequency and offset members are filled in
            // place by Deserialize.
            return new DbExternalTimingStatisticRx();
        }

        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        /// <returns>The DbObject.</returns>
        DbExternalTimingStatisticRx IDbObjectFormatter<DbExternalTimingStatisticRx>.CreateDbObject()
        {
            return new DbExternalTimingStatisticRx();
        }

        /// <summary>
        /// Creates an instance of the object and populates it with the data contained in the given
        /// reader.
        /// </summary>
        /// <param name="reader">Binary reader that holds the contents of the object.</param>
        /// <returns>The created object.</returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Ignores the reader and consumes no bytes from it. All reading happens in
            // Deserialize.
            return new DbExternalTimingStatisticRx();
        }

        /// <summary>
        /// Populates the data for the given object using the given reader.
        /// </summary>
        /// <param name="obj">Object to populate.</param>
        /// <param name="reader">Binary reader that holds the contents of the object.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">A formatter that understands how to format 
        /// deriving classes for the base object.</param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbExternalTimingStatisticRx dbExternalTimingStatisticRx = obj as DbExternalTimingStatisticRx;

            // A wrong object type is passed to Guard.Throw before any bytes are read.
            if (dbExternalTimingStatisticRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingStatisticRx", obj.GetType())));
            }

            // The base statistic fields sit at the front of the stream, so they must be consumed
            // first or every later field would be read from the wrong offset.
            IDbBinaryFormatter formatParent = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatParent.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            


            // A three-layer formatter for Alarms: each AlarmContainer value is wrapped by a DbData
            // container formatter, and each key is a ClockAlarmRx enum written as a UInt32.
            IDbBinaryFormatter m_alarms_valueFormatter0 = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter m_alarms_dataFormatter0 = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, m_alarms_valueFormatter0);
            IPrimitiveBinaryFormatter<TFClockSyncTypes.ClockAlarmRx> m_alarms_keyFormatter0 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<TFClockSyncTypes.ClockAlarmRx>();
            IDbBinaryFormatter alarmsFormatter0 = new DictionaryContainerBinaryFormatter<TFClockSyncTypes.ClockAlarmRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, m_alarms_keyFormatter0, m_alarms_dataFormatter0);
            // Fills the existing Alarms dictionary held on the object rather than replacing it.
            alarmsFormatter0.Deserialize(dbExternalTimingStatisticRx.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ulong> m_frequency_valueFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            // A single valid-range formatter for ulong values is reused for both Frequency and
            // NominalFrequency, which have the same wire layout.
            IDbBinaryFormatter frequencyFormatter = new DbDataValidRangeBinaryFormatter<ulong>(m_primitiveFormatterFactory, m_frequency_valueFormatter);
            frequencyFormatter.Deserialize(dbExternalTimingStatisticRx.Frequency, reader, serializationConfiguration, polymorphicFormatter);

            // NominalFrequency comes directly after Frequency. Swapping these two lines would
            // exchange the two values without any error.
            frequencyFormatter.Deserialize(dbExternalTimingStatisticRx.NominalFrequency, reader, serializationConfiguration, polymorphicFormatter);



            IDbBinaryFormatter m_frequencyOffset_valueFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            // One container formatter handles all three frequency-offset fields, read in the order
            // above-threshold, below-threshold, then the plain offset.
            IDbBinaryFormatter frequencyOffsetFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, m_frequencyOffset_valueFormatter);
            frequencyOffsetFormatter.Deserialize(dbExternalTimingStatisticRx.FrequencyOffsetAboveThreshold, reader, serializationConfiguration, polymorphicFormatter);
            frequencyOffsetFormatter.Deserialize(dbExternalTimingStatisticRx.FrequencyOffsetBelowThreshold, reader, serializationConfiguration, polymorphicFormatter);
            frequencyOffsetFormatter.Deserialize(dbExternalTimingStatisticRx.FrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);

        }

        /// <summary>
        /// Populates the given writer with the data from the given object.
        /// </summary>
        /// <param name="obj">The object to populate the writer with.</param>
        /// <param name="writer">Binary writer that will represent the serialized object.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">A formatter that understands how to format 
        /// deriving classes for the base object.</param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbExternalTimingStatisticRx dbExternalTimingStatisticRx = obj as DbExternalTimingStatisticRx;

            if (dbExternalTimingStatisticRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingStatisticRx", obj.GetType())));
            }
            // Writes the base statistic fields first, matching the position where Deserialize
            // expects them.
            IDbBinaryFormatter formatParent = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);


            IDbBinaryFormatter m_alarms_valueFormatter0 = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter m_alarms_dataFormatter0 = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, m_alarms_valueFormatter0);
            // Alarm keys are written as a UInt32 enum encoding, the same format Deserialize uses
            // to read them back.
            IPrimitiveBinaryFormatter<TFClockSyncTypes.ClockAlarmRx> m_alarms_keyFormatter0 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<TFClockSyncTypes.ClockAlarmRx>();
            IDbBinaryFormatter alarmsFormatter0 = new DictionaryContainerBinaryFormatter<TFClockSyncTypes.ClockAlarmRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, m_alarms_keyFormatter0, m_alarms_dataFormatter0);
            alarmsFormatter0.Serialize(dbExternalTimingStatisticRx.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ulong> m_frequency_valueFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            IDbBinaryFormatter frequencyFormatter = new DbDataValidRangeBinaryFormatter<ulong>(m_primitiveFormatterFactory, m_frequency_valueFormatter);
            frequencyFormatter.Serialize(dbExternalTimingStatisticRx.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            // Frequency and NominalFrequency are written with the same formatter and in the same
            // order as they are read.
            frequencyFormatter.Serialize(dbExternalTimingStatisticRx.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);



            IDbBinaryFormatter m_frequencyOffset_valueFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter frequencyOffsetFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, m_frequencyOffset_valueFormatter);
            // The three offsets are written above-threshold, below-threshold, then the plain
            // offset, which must match the read order in Deserialize.
            frequencyOffsetFormatter.Serialize(dbExternalTimingStatisticRx.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
            frequencyOffsetFormatter.Serialize(dbExternalTimingStatisticRx.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
            frequencyOffsetFormatter.Serialize(dbExternalTimingStatisticRx.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);

        }
        #endregion

    }
}
