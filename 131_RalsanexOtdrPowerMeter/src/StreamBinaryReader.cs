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
		/// Reads bytes up to a NUL terminator and drops it. The buffer starts at 64 and grows
		/// as needed for longer strings.
		/// </summary>
		public override String ReadString()
		{
			byte[] data = new Byte[64];
			int index = 0;
			do
			{
				if (index == data.Length)
					Array.Resize(ref data, data.Length * 2);
				data[index] = base.ReadByte();
				index++;
			}
			while (data[index - 1] != 0); // NULL character ?

			return Encoding.ASCII.GetString(data, 0, index - 1);
		}
	}
}
