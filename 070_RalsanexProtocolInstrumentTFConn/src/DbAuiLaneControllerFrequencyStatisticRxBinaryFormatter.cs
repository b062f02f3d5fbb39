using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Binary formatter for DbAuiLaneControllerFrequencyStatisticRx: the base statistic, then the alarms keyed by alarm type, in
    /// the order Serialize writes them.
    /// </summary>
    public class DbAuiLaneControllerFrequencyStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLaneControllerFrequencyStatisticRx>
    {
        readonly IDbObjectID m_dbObjectID;
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbAuiLaneControllerFrequencyStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbAuiLaneControllerFrequencyStatisticRx> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticRx();
        }

        DbAuiLaneControllerFrequencyStatisticRx IDbObjectFormatter<DbAuiLaneControllerFrequencyStatisticRx>.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticRx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbAuiLaneControllerFrequencyStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyStatisticRx implObj = obj as DbAuiLaneControllerFrequencyStatisticRx;
            if (implObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticRx", obj.GetType())));
            IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            AlarmsFormatter().Deserialize(implObj.Alarms, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyStatisticRx implObj = obj as DbAuiLaneControllerFrequencyStatisticRx;
            if (implObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticRx", obj.GetType())));
            IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            AlarmsFormatter().Serialize(implObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        private IDbBinaryFormatter AlarmsFormatter()
        {
            IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter alarmContainerDataFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            IPrimitiveBinaryFormatter<AuiLaneControllerFrequencyAlarmType> keyFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<AuiLaneControllerFrequencyAlarmType>();
            return new DictionaryContainerBinaryFormatter<AuiLaneControllerFrequencyAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, keyFormatter, alarmContainerDataFormatter);
        }
    }
}
