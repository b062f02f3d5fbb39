using System;
using System.IO;
using System.Text;

namespace Ralsanex.Otdr.PowerMeter
{
	class StreamBinaryReader : BinaryReader
	{
		public StreamBinaryReader(Stream stream) : base(stream, Encoding.ASCII)
		{}

		/// <summary>
		/// Reads bytes up to a NUL terminator and drops it. The buffer is fixed at 64, so a string
		/// of 64 or more characters without an earlier NUL overflows it and throws.
		/// </summary>
		public override String ReadString()
		{
			byte[] data = new Byte[64];
			int index = 0;
			do
			{
				data[index] = base.ReadByte();
				index++;
			}
			while (data[index - 1] != 0); // NULL character ?

			return Encoding.ASCII.GetString(data, 0, index - 1);
		}
	}
}
