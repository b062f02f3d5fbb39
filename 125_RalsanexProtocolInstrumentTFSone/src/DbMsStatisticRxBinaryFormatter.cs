using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Binary formatter for DbMsStatisticRx: the base statistic fields, then the alarm and the error
    /// dictionaries, each keyed by its layer enum written as four bytes.
    /// </summary>
    public class DbMsStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbMsStatisticRx>
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbMsStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMsStatisticRx();
        }

        DbMsStatisticRx IDbObjectFormatter<DbMsStatisticRx>.CreateDbObject()
        {
            return new DbMsStatisticRx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbMsStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbMsStatisticRx stat = Cast(obj);
            ((IDbBinaryFormatter)new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            AlarmsFormatter().Deserialize(stat.Alarms, reader, serializationConfiguration, polymorphicFormatter);
            ErrorsFormatter().Deserialize(stat.Errors, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbMsStatisticRx stat = Cast(obj);
            ((IDbBinaryFormatter)new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            AlarmsFormatter().Serialize(stat.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            ErrorsFormatter().Serialize(stat.Errors, writer, serializationConfiguration, polymorphicFormatter);
        }

        private static DbMsStatisticRx Cast(object obj)
        {
            DbMsStatisticRx stat = obj as DbMsStatisticRx;
            if (stat == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsStatisticRx", obj.GetType())));
            return stat;
        }

        private IDbBinaryFormatter AlarmsFormatter()
        {
            IDbBinaryFormatter alarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory));
            return new DictionaryContainerBinaryFormatter<SdhMsLayerAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory,
                m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhMsLayerAlarmType>(), alarmFormatter);
        }

        private IDbBinaryFormatter ErrorsFormatter()
        {
            IDbBinaryFormatter errorFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory));
            return new DictionaryContainerBinaryFormatter<SdhMsLayerErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory,
                m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhMsLayerErrorType>(), errorFormatter);
        }
    }
}
