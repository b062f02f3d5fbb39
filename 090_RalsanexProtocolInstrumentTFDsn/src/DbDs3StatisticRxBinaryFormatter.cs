/*
 * Converts a DbDs3StatisticRx to and from a binary stream by chaining smaller formatters: the base
 * statistic fields first, then the Alarms dictionary, then the Errors dictionary. Each dictionary
 * formatter is assembled from a factory-built UInt32 enum formatter for keys and a DbData
 * container formatter for values, which in turn wraps an alarm or error container formatter. No
 * part is located by name, so Deserialize must consume the parts in exactly the order Serialize
 * writes them.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs3StatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs3StatisticRx>
    {
        /// <summary>
        /// Passed only to the base statistic formatter; the alarm and error chains never use it.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of primitive formatters for every chain built in Serialize and Deserialize. Those
        /// chains are rebuilt on each call rather than kept in fields.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// objectID is checked before primitiveFormatterFactory, so when both are null the reported
        /// parameter is objectID.
        /// </summary>
        public DbDs3StatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Both CreateDbObject implementations and CreateObject return a fresh, unfilled
        /// DbDs3StatisticRx; the data arrives only through Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs3StatisticRx();
        }

        #endregion

        #region IDbObjectFormatter<DbDs3StatisticRx> Members

        DbDs3StatisticRx IDbObjectFormatter<DbDs3StatisticRx>.CreateDbObject()
        {
            return new DbDs3StatisticRx();
        }


        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted here; nothing is consumed from the stream until Deserialize
        /// fills the returned object.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs3StatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast yields null for a wrong type, which becomes an InvalidCastException
            // naming the actual type. A null obj instead fails at obj.GetType() with a
            // NullReferenceException.
            DbDs3StatisticRx newObj = obj as DbDs3StatisticRx;

            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3StatisticRx", obj.GetType())));
            }

            // The base statistic part is read into the same object first, matching the position
            // Serialize gives it.
            IDbBinaryFormatter dbBaseStatistic = new Framework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatistic.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmContainerFormatter = new FrameworkTypes.Database.AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbdataAlarmContainer = new DbDataContainerBinaryFormatter<FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            // Alarm keys are read as UInt32 values and converted to Ds3AlarmType, the same width
            // Serialize writes.
            IPrimitiveBinaryFormatter<Ds3AlarmType> alarmEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds3AlarmType>();
            IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<Ds3AlarmType, DbData<FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmEnumFormatter, dbdataAlarmContainer);
            // Alarms is passed as the target, so the existing dictionary is filled in place rather
            // than replaced.
            alarmsFormatter.Deserialize(newObj.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // Errors are read last, after the alarms, mirroring Serialize.
            IDbBinaryFormatter errorContainerFormatter = new FrameworkTypes.Database.ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbdataErrorContainer = new DbDataContainerBinaryFormatter<FrameworkTypes.Database.ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveBinaryFormatter<Ds3ErrorType> errorEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds3ErrorType>();
            IDbBinaryFormatter errorsFormatter = new DictionaryContainerBinaryFormatter<Ds3ErrorType, DbData<FrameworkTypes.Database.ErrorContainer>>(m_primitiveFormatterFactory, errorEnumFormatter, dbdataErrorContainer);
            errorsFormatter.Deserialize(newObj.Errors, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3StatisticRx newObj = obj as DbDs3StatisticRx;

            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3StatisticRx", obj.GetType())));
            }

            // The write order (base statistic, alarms, errors) is what Deserialize reads back.
            // Changing one side alone would misalign every later part.
            IDbBinaryFormatter dbBaseStatistic = new Framework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatistic.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmContainerFormatter = new FrameworkTypes.Database.AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbdataAlarmContainer = new DbDataContainerBinaryFormatter<FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            IPrimitiveBinaryFormatter<Ds3AlarmType> alarmEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds3AlarmType>();
            // Each entry is written with the enum formatter for its key. Its value goes through
            // the DbData wrapper, which delegates to the alarm container formatter.
            IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<Ds3AlarmType, DbData<FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmEnumFormatter, dbdataAlarmContainer); 
            alarmsFormatter.Serialize(newObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter errorContainerFormatter = new FrameworkTypes.Database.ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbdataErrorContainer = new DbDataContainerBinaryFormatter<FrameworkTypes.Database.ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveBinaryFormatter<Ds3ErrorType> errorEnumFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Ds3ErrorType>();
            IDbBinaryFormatter errorsFormatter = new DictionaryContainerBinaryFormatter<Ds3ErrorType, DbData<FrameworkTypes.Database.ErrorContainer>>(m_primitiveFormatterFactory, errorEnumFormatter, dbdataErrorContainer); 
            // The errors dictionary is written through the same kind of chain, with Ds3ErrorType
            // keys and error containers.
            errorsFormatter.Serialize(newObj.Errors, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
