using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Text formatter for DbAuiLaneControllerFrequencyStatisticRx: the base statistic under "Parent"
    /// and the alarms keyed by alarm type under "Alarms"; a missing section is skipped on read.
    /// </summary>
    public class DbAuiLaneControllerFrequencyStatisticRxTextFormatter : IDbObjectTextFormatter<DbAuiLaneControllerFrequencyStatisticRx>
    {
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbAuiLaneControllerFrequencyStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter<DbAuiLaneControllerFrequencyStatisticRx> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticRx();
        }

        DbAuiLaneControllerFrequencyStatisticRx IDbObjectFormatter<DbAuiLaneControllerFrequencyStatisticRx>.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticRx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbAuiLaneControllerFrequencyStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo sInfo;
            DbAuiLaneControllerFrequencyStatisticRx implObj = obj as DbAuiLaneControllerFrequencyStatisticRx;
            if (implObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticRx", obj.GetType())));
            IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out sInfo))
                baseFormatter.Deserialize(obj, reader, sInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("Alarms", serializerInfo, out sInfo))
                AlarmsFormatter().Deserialize(implObj.Alarms, reader, sInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyStatisticRx implObj = obj as DbAuiLaneControllerFrequencyStatisticRx;
            if (implObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticRx", obj.GetType())));
            IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter alarmsFormatter = AlarmsFormatter();
            writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
            alarmsFormatter.Serialize(implObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get { return 1; }
        }

        #endregion

        private IDbTextFormatter AlarmsFormatter()
        {
            IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter alarmContainerDataFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            IPrimitiveTextFormatter<AuiLaneControllerFrequencyAlarmType> keyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<AuiLaneControllerFrequencyAlarmType>();
            return new DictionaryContainerTextFormatter<AuiLaneControllerFrequencyAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, keyFormatter, alarmContainerDataFormatter);
        }
    }
}
