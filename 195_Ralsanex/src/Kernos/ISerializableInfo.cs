using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos {
	/// <summary>
	/// Implemented by classes that write themselves to an <see cref="ISerializationInfo"/> store
	/// (a SerializationInfo through <see cref="SerializationInfoWrapper"/>, SerializeLight, a registry
	/// file...). Such a class is read back through its (ISerializationInfo, StreamingContext) constructor.
	/// </summary>
	public interface ISerializableInfo {
		void GetObjectData(ISerializationInfo info, StreamingContext context);
	}
}
