using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Binary formatter for DbAuiLaneControllerFrequencyStatisticTx: the base statistic, then the alarms keyed by alarm type and the frequency, in
    /// the order Serialize writes them.
    /// </summary>
    public class DbAuiLaneControllerFrequencyStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLaneControllerFrequencyStatisticTx>
    {
        readonly IDbObjectID m_dbObjectID;
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbAuiLaneControllerFrequencyStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbAuiLaneControllerFrequencyStatisticTx> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticTx();
        }

        DbAuiLaneControllerFrequencyStatisticTx IDbObjectFormatter<DbAuiLaneControllerFrequencyStatisticTx>.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticTx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbAuiLaneControllerFrequencyStatisticTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyStatisticTx implObj = obj as DbAuiLaneControllerFrequencyStatisticTx;
            if (implObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticTx", obj.GetType())));
            IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            AlarmsFormatter().Deserialize(implObj.Alarms, reader, serializationConfiguration, polymorphicFormatter);
                IPrimitiveBinaryFormatter<double> valueFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                IDbBinaryFormatter dataValueFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, valueFormatter);
                dataValueFormatter.Deserialize(implObj.Frequency, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyStatisticTx implObj = obj as DbAuiLaneControllerFrequencyStatisticTx;
            if (implObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticTx", obj.GetType())));
            IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            AlarmsFormatter().Serialize(implObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);
                IPrimitiveBinaryFormatter<double> valueFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                IDbBinaryFormatter dataValueFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, valueFormatter);
                dataValueFormatter.Serialize(implObj.Frequency, writer, serializationConfiguration, polymorphicFormatter);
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
