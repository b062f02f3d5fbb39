using System;
using System.Runtime.Serialization;

namespace Ralsanex.Platform.Definitions.Serialization
{
    /// <summary>
    /// Implemented by the definition classes that write their fields to an
    /// <see cref="ISerializationInfo"/> store. Each one is read back through its
    /// (ISerializationInfo, StreamingContext) constructor, with the same field names.
    /// </summary>
    public interface ISerializableInfo
    {
        /// <summary>
        /// Writes the fields of the object into <paramref name="info"/>.
        /// </summary>
        void GetObjectData(ISerializationInfo info, StreamingContext context);
    }
}
