using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Text formatter of an access point identifier: the sections of its string container, read into a new
    /// ApidContainer.
    /// </summary>
    public class ApidContainerTextFormatter : IDbTextFormatter
    {
        private readonly IDbTextFormatter m_stringContainerFormatter;

        public ApidContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            m_stringContainerFormatter = new StringContainerT50TextFormatter(primitiveFormatterFactory);
        }

        public uint Version
        {
            get { return m_stringContainerFormatter.Version; }
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new ApidContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_stringContainerFormatter.Deserialize(obj, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            m_stringContainerFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
