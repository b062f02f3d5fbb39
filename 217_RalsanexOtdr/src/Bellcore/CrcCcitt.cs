using System;
using System.Linq;

namespace Ralsanex.Otdr.Bellcore
{
	/// <summary>
	/// Implements a CRC error check algorithm as described in the Bellcore
	/// specification
	/// </summary>
	public class CrcCcitt
	{
		ushort[] lookupTable;
		[CLSCompliant(false)]
		public static ushort FirstRemain { get { return 0XFFFF; } }
		/// <summary>
		/// Ctor
		/// </summary>
		public CrcCcitt ()
		{
			lookupTable = new ushort[256];
			for(ushort i=0; i<256; ++i)
			{
				// 1 byte offset in the lookup table
				ushort value = (ushort)(i<<8);
				// 8 shift bit from the lowest significant bit of an int16
				for(byte bit=8; bit>0; --bit)  
				{
					// if the MSB is one
					if((value & 0x8000) == 0x8000)
						value = (ushort)((value<<1) ^ 0x1021);
					else
						value = (ushort)(value <<1);
				}
				lookupTable[i] = value;
			}
			// test
			byte[] test = new byte[] {(byte)'1',(byte)'2',(byte)'3',(byte)'4',(byte)'5',(byte)'6',(byte)'7',(byte)'8',(byte)'9'};
			// 10673 is the value given by the specification for this sequence
			ushort check = ComputeCrc(test, 0, test.Length);
			if(check != 10673) // test the lookup table
				throw new NotSupportedException();
		}

		[CLSCompliant(false)]
		/// <summary>
		/// Compute the CRC of a chunk of bytes
		/// </summary>
		/// <param name="buffer">Byte buffer</param>
		/// <param name="offset">Offset in the buffer</param>
		/// <param name="count">Number of bytes</param>
		/// <returns>The checksum</returns>
		public ushort ComputeCrc(byte[] buffer, int offset, int count)
		{
			ushort r = ComputeCrc(FirstRemain, buffer, offset, count);
			return GetFinalCrc(r);
		}

		/// <summary>
		/// Compute the CRC of a chunk of bytes
		/// </summary>
		/// <param name="remain">first remain of the computation</param>
		/// <param name="buffer">Byte buffer</param>
		/// <param name="offset">Offset in the buffer</param>
		/// <param name="count">Number of bytes</param>
		/// <returns></returns>
		[CLSCompliant(false)]
		public ushort ComputeCrc(ushort remain, byte[] buffer, int offset, int count)
		{
			for(int index = offset; index < offset + count; ++index)
			{
				// need an intermediate octet to be able to compute the lookup table index
				// and be compatible with the Java algorithm
				byte temp =  (byte)(buffer[index] ^ (remain >> 8));
				// the lookup table is an int16 table 
				remain = (ushort)(lookupTable[temp] ^ (remain << 8));
			}
			return remain;
		}

		[CLSCompliant(false)]
		/// <summary>
		/// Convert the absolute remain to the bellcore checksum value
		/// </summary>
		/// <param name="remain">Computed remain</param>
		/// <returns></returns>
		public static ushort GetFinalCrc(ushort remain)
		{		
			// must be a sizeof(uint16) mask
			return (ushort)(remain ^ 0);
		}
	}
}
