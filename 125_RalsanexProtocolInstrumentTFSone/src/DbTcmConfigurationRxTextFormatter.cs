using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Text formatter for DbTcmConfigurationRx, which adds no field to the coupled TCM configuration: its
    /// sections are the coupled ones.
    /// </summary>
    public class DbTcmConfigurationRxTextFormatter : IDbObjectTextFormatter<DbTcmConfigurationRx>
    {
        private readonly IDbTextFormatter m_coupledFormatter;

        public DbTcmConfigurationRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            m_coupledFormatter = new DbTcmConfigurationCoupledTextFormatter(primitiveFormatterFactory);
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTcmConfigurationRx();
        }

        DbTcmConfigurationRx IDbObjectFormatter<DbTcmConfigurationRx>.CreateDbObject()
        {
            return new DbTcmConfigurationRx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbTcmConfigurationRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_coupledFormatter.Deserialize(obj, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_coupledFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }

        public uint Version
        {
            get { return m_coupledFormatter.Version; }
        }
    }
}
