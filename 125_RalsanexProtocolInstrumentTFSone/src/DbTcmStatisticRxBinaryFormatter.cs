/*
 * Reads and writes a DbTcmStatisticRx in binary form by chaining smaller formatters: the base
 * statistic part first, then the Alarms dictionary, then the Errors dictionary, then the
 * ReceivedApid container. Serialize and Deserialize build the same formatter trees on every call
 * from the shared primitive formatter factory, and walk the parts in the same fixed order, which
 * is what lets a written record be read back. The object ID given to the constructor is passed on
 * only to the base statistic formatter. Each creation method returns a new DbTcmStatisticRx for
 * Deserialize to fill.
 */
using System;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// @ingroup TFSonetSdh
    public class DbTcmStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbTcmStatisticRx>
    {
        /// <summary>
        /// Handed to DbBaseStatisticBinaryFormatter on each Serialize and Deserialize; no other
        /// step in this class uses it.
        /// </summary>
        readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of the enum key formatters, and passed to every nested formatter built in
        /// Serialize and Deserialize.
        /// </summary>
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbTcmStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments go through Guard before either readonly field is assigned.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #region IDbObjectBinaryFormatter<DbTcmStatisticRx> Members

        /// <summary>
        /// The non-generic and generic CreateDbObject, and CreateObject below, each return a
        /// separate new instance; as explicit interface implementations they are reachable only
        /// through the interface types.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTcmStatisticRx();
        }

        DbTcmStatisticRx IDbObjectFormatter<DbTcmStatisticRx>.CreateDbObject()
        {
            return new DbTcmStatisticRx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted here: the instance is created first and filled afterwards by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTcmStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The base formatter below receives obj itself, but the cast result is needed to reach
            // Alarms, Errors and ReceivedApid.
            DbTcmStatisticRx dbTcmStat = obj as DbTcmStatisticRx;
            if (dbTcmStat == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmStatisticRx", obj.GetType())));
            }

            // The base statistic fields are read first, mirroring Serialize. No section names are
            // written on this binary path, so the reads depend only on this order matching the
            // write order; moving any block in one method without the other would misalign the
            // parts.
            IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            // Each alarm value is wrapped twice: AlarmContainerBinaryFormatter handles the
            // container itself and DbDataContainerBinaryFormatter the DbData wrapper around it.
            IDbBinaryFormatter dbAlarmContainerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);
            // Dictionary keys are TcmAlarmType values encoded through the factory's UInt32 enum
            // formatter.
            IPrimitiveBinaryFormatter<TcmAlarmType> tcmAlarmFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<TcmAlarmType>();
            IDbBinaryFormatter dbTcmAlarmsFormatter = new DictionaryContainerBinaryFormatter<TcmAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, tcmAlarmFormatter, dbAlarmContainerFormatter);
            // Fills the existing Alarms object in place rather than assigning a new one to the
            // property.
            dbTcmAlarmsFormatter.Deserialize(dbTcmStat.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter errorFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbErrorContainerFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            // Error keys use the same UInt32 enum encoding as the alarm keys, with ErrorContainer
            // values wrapped in DbData.
            IPrimitiveBinaryFormatter<TcmErrorType> tcmErrorFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<TcmErrorType>();
            IDbBinaryFormatter dbTcmErrorsFormatter = new DictionaryContainerBinaryFormatter<TcmErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, tcmErrorFormatter, dbErrorContainerFormatter);
            dbTcmErrorsFormatter.Deserialize(dbTcmStat.Errors, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter apidContainerFormatter = new ApidContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbApidContainerFormatter = new DbDataContainerBinaryFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
            // ReceivedApid is a single DbData<ApidContainer>, not a dictionary, so it needs no key
            // formatter.
            dbApidContainerFormatter.Deserialize(dbTcmStat.ReceivedApid, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmStatisticRx dbTcmStat = obj as DbTcmStatisticRx;
            if (dbTcmStat == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmStatisticRx", obj.GetType())));
            }

            // Serialize builds the same formatter chains as Deserialize and writes the parts in
            // the same order: base statistic, Alarms, Errors, ReceivedApid.
            IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbAlarmContainerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);
            IPrimitiveBinaryFormatter<TcmAlarmType> tcmAlarmFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<TcmAlarmType>();
            IDbBinaryFormatter dbTcmAlarmsFormatter = new DictionaryContainerBinaryFormatter<TcmAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, tcmAlarmFormatter, dbAlarmContainerFormatter);
            dbTcmAlarmsFormatter.Serialize(dbTcmStat.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter errorFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbErrorContainerFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            IPrimitiveBinaryFormatter<TcmErrorType> tcmErrorFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<TcmErrorType>();
            IDbBinaryFormatter dbTcmErrorsFormatter = new DictionaryContainerBinaryFormatter<TcmErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, tcmErrorFormatter, dbErrorContainerFormatter);
            dbTcmErrorsFormatter.Serialize(dbTcmStat.Errors, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter apidContainerFormatter = new ApidContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbApidContainerFormatter = new DbDataContainerBinaryFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
            dbApidContainerFormatter.Serialize(dbTcmStat.ReceivedApid, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
