/*
 * Text contract for a container: Serialize writes obj through an AttributeWriter, Deserialize
 * reads into obj from an AttributeReader, CreateObject builds an instance from reader input, and
 * Version reports the format number.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbTextFormatter
    {
        #region --- Public Methods ---

        void Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter);
        void Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter);

        object CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo);

        #endregion

        #region --- Public Properties ---

        uint Version { get; }

        #endregion
    }
}
