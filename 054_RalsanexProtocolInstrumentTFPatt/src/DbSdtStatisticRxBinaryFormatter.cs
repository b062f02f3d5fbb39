using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Binary formatter for DbSdtStatisticRx: the base statistic fields, the alarm dictionary, the shortest,
    /// longest and last disruption times (valid-range data), then the average, total time and count.
    /// </summary>
    public class DbSdtStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbSdtStatisticRx>
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbSdtStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSdtStatisticRx();
        }

        DbSdtStatisticRx IDbObjectFormatter<DbSdtStatisticRx>.CreateDbObject()
        {
            return new DbSdtStatisticRx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbSdtStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbSdtStatisticRx stat = Cast(obj);
            ((IDbBinaryFormatter)new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            AlarmsFormatter().Deserialize(stat.Alarms, reader, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter validRange = ValidRangeFormatter();
            validRange.Deserialize(stat.ShortestDisruptionTime, reader, serializationConfiguration, polymorphicFormatter);
            validRange.Deserialize(stat.LongestDisruptionTime, reader, serializationConfiguration, polymorphicFormatter);
            validRange.Deserialize(stat.LastDisruptionTime, reader, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter plain = PlainFormatter();
            plain.Deserialize(stat.AverageDisruptionTime, reader, serializationConfiguration, polymorphicFormatter);
            plain.Deserialize(stat.TotalDisruptionTime, reader, serializationConfiguration, polymorphicFormatter);
            plain.Deserialize(stat.TotalDisruptionCount, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbSdtStatisticRx stat = Cast(obj);
            ((IDbBinaryFormatter)new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            AlarmsFormatter().Serialize(stat.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter validRange = ValidRangeFormatter();
            validRange.Serialize(stat.ShortestDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
            validRange.Serialize(stat.LongestDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
            validRange.Serialize(stat.LastDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter plain = PlainFormatter();
            plain.Serialize(stat.AverageDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
            plain.Serialize(stat.TotalDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
            plain.Serialize(stat.TotalDisruptionCount, writer, serializationConfiguration, polymorphicFormatter);
        }

        private static DbSdtStatisticRx Cast(object obj)
        {
            DbSdtStatisticRx stat = obj as DbSdtStatisticRx;
            if (stat == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSdtStatisticRx", obj.GetType())));
            return stat;
        }

        private IDbBinaryFormatter AlarmsFormatter()
        {
            IDbBinaryFormatter alarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory));
            return new DictionaryContainerBinaryFormatter<SdtAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory,
                m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdtAlarmType>(), alarmFormatter);
        }

        private IDbBinaryFormatter ValidRangeFormatter()
        {
            return new DbDataValidRangeBinaryFormatter<ulong>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateUInt64BinaryFormatter());
        }

        private IDbBinaryFormatter PlainFormatter()
        {
            return new DbDataBinaryFormatter<ulong>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateUInt64BinaryFormatter());
        }
    }
}
