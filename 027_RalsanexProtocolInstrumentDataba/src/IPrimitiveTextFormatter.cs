/*
 * Writes one value of type T as attribute text and reads it back, reporting the text format number
 * through Version.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IPrimitiveTextFormatter<T>
    {
        #region --- Public Methods ---

        T Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo);

        void Write(T value, AttributeWriter writer);

        #endregion

        #region --- Public Properties ---

        uint Version { get; }

        #endregion
    }
}
