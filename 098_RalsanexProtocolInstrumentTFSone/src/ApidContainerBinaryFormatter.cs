using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Binary formatter of an access point identifier: the layout of its string container, read into a new
    /// ApidContainer.
    /// </summary>
    public class ApidContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IDbBinaryFormatter m_stringContainerFormatter;

        public ApidContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            m_stringContainerFormatter = new StringContainerT50BinaryFormatter(primitiveFormatterFactory);
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new ApidContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_stringContainerFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_stringContainerFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
