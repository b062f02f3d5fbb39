using System;
using System.IO;
using System.Text;

namespace Ralsanex.Otdr.PowerMeter
{
	class StreamBinaryWriter : BinaryWriter
	{
		public StreamBinaryWriter(Stream stream)
			: base(stream, Encoding.Default)
		{ }

		/// <summary>
		/// Writes the bytes followed by a single 0 terminator, with no length prefix, which is the
		/// format StreamBinaryReader.ReadString reads back.
		/// </summary>
		/// <summary>
		/// Writes the bytes of a command one after the other.
		/// </summary>
		public void Write(params Byte[] values)
		{
			base.Write(values);
		}

		public override void Write(String value)
		{
			base.Write(Encoding.Default.GetBytes(value));
			base.Write((Byte)0x00);
		}
	}
}
