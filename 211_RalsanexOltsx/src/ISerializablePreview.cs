using System.Runtime.Serialization;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Serialization of the part of an object a file preview reads (OltsStorage's surrogate uses it in preview mode
    /// instead of the full ISerializableInfo data).
    /// </summary>
    public interface ISerializablePreview
    {
        void GetObjectData(SerializationInfo info, StreamingContext context);

        void SetObjectData(SerializationInfo info, StreamingContext context);
    }
}
