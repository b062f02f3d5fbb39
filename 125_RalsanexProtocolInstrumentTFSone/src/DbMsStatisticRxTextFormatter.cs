using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Text formatter for DbMsStatisticRx: the base statistic under "Parent", then "Alarms" and "Errors".
    /// </summary>
    public class DbMsStatisticRxTextFormatter : IDbObjectTextFormatter<DbMsStatisticRx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbMsStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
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

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbMsStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo versionInfo;
            DbMsStatisticRx stat = Cast(obj);
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out versionInfo))
                parentFormatter.Deserialize(obj, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("Alarms", serializerInfo, out versionInfo))
                AlarmsFormatter().Deserialize(stat.Alarms, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("Errors", serializerInfo, out versionInfo))
                ErrorsFormatter().Deserialize(stat.Errors, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbMsStatisticRx stat = Cast(obj);
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter alarmsFormatter = AlarmsFormatter();
            writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
            alarmsFormatter.Serialize(stat.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter errorsFormatter = ErrorsFormatter();
            writer.AddSerializerHeader("Errors", errorsFormatter.Version);
            errorsFormatter.Serialize(stat.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get { return 1; }
        }

        private static DbMsStatisticRx Cast(object obj)
        {
            DbMsStatisticRx stat = obj as DbMsStatisticRx;
            if (stat == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsStatisticRx", obj.GetType())));
            return stat;
        }

        private IDbTextFormatter AlarmsFormatter()
        {
            IDbTextFormatter alarmFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, new AlarmContainerTextFormatter(m_primitiveFormatterFactory));
            return new DictionaryContainerTextFormatter<SdhMsLayerAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory,
                m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhMsLayerAlarmType>(), alarmFormatter);
        }

        private IDbTextFormatter ErrorsFormatter()
        {
            IDbTextFormatter errorFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, new ErrorContainerTextFormatter(m_primitiveFormatterFactory));
            return new DictionaryContainerTextFormatter<SdhMsLayerErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory,
                m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhMsLayerErrorType>(), errorFormatter);
        }
    }
}
