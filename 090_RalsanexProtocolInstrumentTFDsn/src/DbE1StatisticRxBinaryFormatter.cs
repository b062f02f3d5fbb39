/*
 * Converts a DbE1StatisticRx record to and from binary by running a fixed sequence of
 * sub-formatters over it. The sequence is: the shared statistic fields through
 * DbBaseStatisticBinaryFormatter, then the alarm dictionary keyed by E1AlarmType, then the error
 * dictionary keyed by E1ErrorType, then sixteen byte-valued valid-range fields. Serialize and
 * Deserialize build the same formatter chains and visit the fields in the same order, so bytes
 * written by one can be read back by the other. Any field added, removed or reordered in one
 * method must be changed identically in the other. The object ID and primitive factory supplied at
 * construction are handed to the sub-formatters created on each call.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Every interface member is implemented explicitly, so callers reach this formatter only
    /// through an interface reference such as IDbBinaryFormatter or
    /// IDbObjectBinaryFormatter&lt;DbE1StatisticRx&gt;.
    /// </summary>
    public class DbE1StatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbE1StatisticRx>
    {
        /// <summary>
        /// Used here only to build the base statistic formatter in Serialize and Deserialize.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are required, and Guard throws on null. Because objectID is checked
        /// first, passing two nulls reports objectID.
        /// </summary>
        public DbE1StatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Returns a new empty record each time; this formatter keeps no instances and no
        /// per-object state.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE1StatisticRx();
        }

        DbE1StatisticRx IDbObjectFormatter<DbE1StatisticRx>.CreateDbObject()
        {
            return new DbE1StatisticRx();
        }

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted. The returned object is empty and gets its contents only
        /// when Deserialize is called on it afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE1StatisticRx();
        }

        /// <summary>
        /// Fills the given object in place, reading in this order: base statistic, alarms, errors,
        /// spare-bit pairs. An object of any other type raises InvalidCastException through Guard
        /// before anything is read.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1StatisticRx e1StatisticRx = obj as DbE1StatisticRx;
            if (e1StatisticRx == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbE1StatisticRx", obj.GetType())));

            // Receives the whole object rather than a member, so the shared statistic fields come
            // first in the stream and must be read before the E1-specific fields.
            IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Builds the alarm dictionary formatter from the inside out: AlarmContainer content,
            // wrapped as DbData<AlarmContainer>, used as the dictionary value, with the key
            // written as a UInt32 enum. The existing Alarms object is passed in to be populated.
            IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbAlarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            IPrimitiveBinaryFormatter<E1AlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E1AlarmType>();
            IDbBinaryFormatter dbAlarmContainer = new DictionaryContainerBinaryFormatter<E1AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeFormatter, dbAlarmFormatter);
            dbAlarmContainer.Deserialize(e1StatisticRx.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // Mirrors the alarm chain with ErrorContainer values and E1ErrorType keys. It must
            // follow the alarms because the two dictionaries sit back to back in the stream.
            IDbBinaryFormatter errorContainerFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbErrorFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveBinaryFormatter<E1ErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E1ErrorType>();
            IDbBinaryFormatter dbErrorContainer = new DictionaryContainerBinaryFormatter<E1ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeFormatter, dbErrorFormatter);
            dbErrorContainer.Deserialize(e1StatisticRx.Errors, reader, serializationConfiguration, polymorphicFormatter);

            // A single range formatter over bytes is reused for all sixteen spare-bit fields,
            // since it holds only the factory and byte formatter. Each value is immediately
            // followed by its mask: Si0, Si1, Sa4 to Sa8, then Ts16.
            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter dbValidRangeFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSi0, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSi0Mask, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSi1, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSi1Mask, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa4, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa4Mask, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa5, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa5Mask, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa6, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa6Mask, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa7, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa7Mask, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa8, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitSa8Mask, reader, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitTs16, reader, serializationConfiguration, polymorphicFormatter);
            // The Ts16 mask is the final field read. Anything appended after it must also be
            // written after the Ts16 mask at the end of Serialize.
            dbValidRangeFormatter.Deserialize(e1StatisticRx.SpareBitTs16Mask, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the same sections as Deserialize in the same order. A type check guards the cast
        /// before any bytes are written, so a wrong object type leaves the writer untouched.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1StatisticRx e1StatisticRx = obj as DbE1StatisticRx;
            if (e1StatisticRx == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbE1StatisticRx", obj.GetType())));

            // The base statistic section goes first, matching the position Deserialize reads it
            // from.
            IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Alarm dictionary: each entry is a UInt32-encoded E1AlarmType key followed by its
            // DbData<AlarmContainer> value as handled by the wrapped container formatters.
            IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbAlarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            IPrimitiveBinaryFormatter<E1AlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E1AlarmType>();
            IDbBinaryFormatter dbAlarmContainer = new DictionaryContainerBinaryFormatter<E1AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeFormatter, dbAlarmFormatter);
            dbAlarmContainer.Serialize(e1StatisticRx.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            // Errors are written after alarms, using the same dictionary layout with E1ErrorType
            // keys and ErrorContainer values.
            IDbBinaryFormatter errorContainerFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbErrorFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveBinaryFormatter<E1ErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E1ErrorType>();
            IDbBinaryFormatter dbErrorContainer = new DictionaryContainerBinaryFormatter<E1ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeFormatter, dbErrorFormatter);
            dbErrorContainer.Serialize(e1StatisticRx.Errors, writer, serializationConfiguration, polymorphicFormatter);

            // Sixteen byte range fields are written as value and mask pairs, following the same
            // order as the Deserialize list.
            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter dbValidRangeFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSi0, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSi0Mask, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSi1, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSi1Mask, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa4, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa4Mask, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa5, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa5Mask, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa6, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa6Mask, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa7, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa7Mask, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa8, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitSa8Mask, writer, serializationConfiguration, polymorphicFormatter);
            // Ts16 and its mask close the record. Keeping this order identical to the Deserialize
            // list is what keeps both directions compatible.
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitTs16, writer, serializationConfiguration, polymorphicFormatter);
            dbValidRangeFormatter.Serialize(e1StatisticRx.SpareBitTs16Mask, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
