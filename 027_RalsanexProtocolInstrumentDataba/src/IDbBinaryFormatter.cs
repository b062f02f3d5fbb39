namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// IDbBinaryFormatter is an interface that contains virtual methods that specific Container factories must implement.  Data
    /// gets passed in via an object which will be downcast.
    /// </summary>
    public interface IDbBinaryFormatter
    {
        #region --- Public Methods ---

        /// <summary>
        /// Deserialize fills an object already made, typically by CreateObject, from the same
        /// reader.
        /// </summary>
        void Deserialize(object data, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter);
        void Serialize(object data, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter);

        /// <summary>
        /// Reads enough from the stream to decide which object to build before Deserialize fills
        /// it.
        /// </summary>
        object CreateObject(IDbBinaryReader reader);

        #endregion
    }
}
