using System;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Reads the values of an object delivered by the instrument in sequence, as a query object deserializes
	/// itself (QueryBaseObject.Deserialize).
	/// </summary>
	public interface IObjectDeliveryReader
	{
		byte ReadByte();
		bool ReadBool();
		ushort ReadUInt16();
		short ReadInt16();
		uint ReadUInt32();
		int ReadInt32();
		ulong ReadUInt64();
		long ReadInt64();
		double ReadDouble();
		string ReadString();
		Guid ReadGuid();
		void SkipBytes(int nbBytesToSkip);
		void SetMarker();
		int GetNumberOfBytesReadSinceMarker();
	}
}
