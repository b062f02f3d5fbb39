/*
 * Converts a DbPatternStatisticRx to and from the database binary stream by chaining framework
 * formatters. The base statistic part comes first, then the alarm dictionary keyed by
 * PatternAlarmType, then the error dictionary keyed by PatternErrorType, and last the IsInfoValid
 * flag. Serialize and Deserialize build the same formatter chain and visit the fields in the same
 * order, so a change to one must be mirrored in the other to keep the layout matching. Apart from
 * the two constructor fields, no state is kept: every formatter is created fresh inside each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFPattern 
{
    /// <summary>
    /// This class implements the serialization and deserialization of DbPatternStatisticRx
    /// via the database binary serialzation framework.
    /// </summary>
    public class DbPatternStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbPatternStatisticRx>
    {
        /// <summary>
        /// Passed only to the base statistic formatter, which handles the object's identifying
        /// part.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Supplies the primitive formatters and is also handed to every composite formatter built
        /// in the two methods.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked for null before either field is set, so a half-initialised
        /// formatter cannot exist.
        /// </summary>
        public DbPatternStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation entry points return a new empty instance; the fields are filled in
        /// afterwards by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPatternStatisticRx();
        }
        DbPatternStatisticRx IDbObjectFormatter<DbPatternStatisticRx>.CreateDbObject()
        {
            return new DbPatternStatisticRx();
        }
        /// <summary>
        /// The reader is not consulted here, so creating the object consumes nothing from the
        /// stream.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbPatternStatisticRx();
        }
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The 'as' cast yields null for an object of another type, which is then reported as
            // an InvalidCastException naming the actual type.
            DbPatternStatisticRx stat = obj as DbPatternStatisticRx;
            if (stat == null)
            {
                Guard.Throw(
                    new InvalidCastException(
                        string.Format("Could not cast {0} into DbPatternStatisticRx", obj.GetType())));
            }

            IDbBinaryFormatter dbBaseStatisticFormatter =
                new Framework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            // The base statistic data is read first into the same object, because it comes first
            // in the stream.
            dbBaseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
            // Builds the value formatter in two layers: the alarm container formatter, wrapped by
            // DbDataContainerBinaryFormatter so each value is handled as a DbData<AlarmContainer>.
            IDbBinaryFormatter alarmContainerFormatter =
                new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbAlarmContainerFormatter =
                new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            // Dictionary keys are handled by an enum formatter using a 32-bit unsigned encoding.
            IPrimitiveBinaryFormatter<PatternAlarmType> dbPatternAlarmTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternAlarmType>();
            IDbBinaryFormatter dbAlarmContainerDictionaryFormatter =
                new DictionaryContainerBinaryFormatter<PatternAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory,
                    dbPatternAlarmTypeFormatter, dbAlarmContainerFormatter);
            // The existing stat.Alarms instance is passed in and filled in place rather than
            // replaced.
            dbAlarmContainerDictionaryFormatter.Deserialize(stat.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // The error dictionary repeats the alarm pattern with ErrorContainer values and
            // PatternErrorType keys, also encoded as 32-bit unsigned values.
            IDbBinaryFormatter errorContainerFormatter =
                new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbErrorContainerFormatter =
                new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveBinaryFormatter<PatternErrorType> dbPatternErrorTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternErrorType>();
            IDbBinaryFormatter dbErrorContainerDictionaryFormatter =
                new DictionaryContainerBinaryFormatter<PatternErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory,
                    dbPatternErrorTypeFormatter, dbErrorContainerFormatter);
            dbErrorContainerDictionaryFormatter.Deserialize(stat.Errors, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // The flag goes through the valid-range wrapper rather than the plain data formatter
            // used for booleans elsewhere, so its encoding may differ from a plain DbData<bool>.
            IDbBinaryFormatter booleanValidBinaryFormatter = new DbDataValidRangeBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            // Read last, matching its position in Serialize.
            booleanValidBinaryFormatter.Deserialize(stat.IsInfoValid, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as in Deserialize, with the same exception on mismatch.
            DbPatternStatisticRx stat = obj as DbPatternStatisticRx;
            if (stat == null)
            {
                Guard.Throw(
                    new InvalidCastException(
                        string.Format("Could not cast {0} into DbPatternStatisticRx", obj.GetType())));
            }

            IDbBinaryFormatter dbBaseStatisticFormatter =
                new Framework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            // Writes the base statistic part first so that Deserialize, which reads it first,
            // lines up with the stream.
            dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmContainerFormatter =
                new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbAlarmContainerFormatter =
                new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            IPrimitiveBinaryFormatter<PatternAlarmType> dbPatternAlarmTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternAlarmType>();
            IDbBinaryFormatter dbAlarmContainerDictionaryFormatter =
                new DictionaryContainerBinaryFormatter<PatternAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory,
                    dbPatternAlarmTypeFormatter, dbAlarmContainerFormatter);
            // Alarms follow the base statistic data, with the same key and value formatters as on
            // the read side.
            dbAlarmContainerDictionaryFormatter.Serialize(stat.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter errorContainerFormatter =
                new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbErrorContainerFormatter =
                new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveBinaryFormatter<PatternErrorType> dbPatternErrorTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternErrorType>();
            IDbBinaryFormatter dbErrorContainerDictionaryFormatter =
                new DictionaryContainerBinaryFormatter<PatternErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory,
                    dbPatternErrorTypeFormatter, dbErrorContainerFormatter);
            // Errors come after alarms, which is the order Deserialize expects.
            dbErrorContainerDictionaryFormatter.Serialize(stat.Errors, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanValidBinaryFormatter = new DbDataValidRangeBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            // The validity flag closes the record, after both dictionaries.
            booleanValidBinaryFormatter.Serialize(stat.IsInfoValid, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
