using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Binary formatter for DbTcmConfigurationTx, which adds no field to the coupled TCM configuration: its
    /// stream is the coupled one.
    /// </summary>
    public class DbTcmConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbTcmConfigurationTx>
    {
        private readonly IDbBinaryFormatter m_coupledFormatter;

        public DbTcmConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            m_coupledFormatter = new DbTcmConfigurationCoupledBinaryFormatter(primitiveFormatterFactory, objectID);
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTcmConfigurationTx();
        }

        DbTcmConfigurationTx IDbObjectFormatter<DbTcmConfigurationTx>.CreateDbObject()
        {
            return new DbTcmConfigurationTx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTcmConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_coupledFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_coupledFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
