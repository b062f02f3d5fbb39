/*
 * Computes a 16-bit CRC over the first length bytes of a buffer; length must not exceed the buffer
 * size. Each input byte is reflected before a left-shifting loop, and the final remainder is
 * reflected too.
 */
using System;

namespace Ralsanex.Otdr.PowerMeter
{
	public static class Crc16 
	{
		const ushort Polynomial = 0x8005; // 0x18005を16bitにして、最上位ビットを0にしたもの
		const ushort InitialRemainder = 0xffff;
		const ushort FinalXor = 0;

		[CLSCompliant(false)]
		public static ushort CalculateCrc(byte[] buffer, long length) 
		{
			ushort remainder = InitialRemainder;
			for (long i=0;i<length;++i)
			{
				ushort data = GetReflection(buffer[i], 8);

				for (ushort bit = 1 << 7; bit > 0; bit >>= 1) // 左シフトだから最大で8bit
				{
					// The feedback bit is the remainder's top bit XOR the current data bit; when
					// it is set, the polynomial is folded in after the shift.
					ushort flag = (ushort)(remainder & (ushort)(1 << 15));
					remainder <<= 1;
					if (0 != (data & bit)) 
					{
						flag ^= 1 << 15;
					}

					if (0 != flag)
					{
						remainder ^= Polynomial;
					}
				}
			}
			remainder = GetReflection(remainder, 16);
			return remainder;
		}

		/// <summary>
		/// Reverses the low numberOfBits bits; for example, 0x01 over 8 bits gives 0x80.
		/// </summary>
		static ushort GetReflection(ushort startValue, int numberOfBits)
		{
			ushort result = 0;
			for (ushort i= 1; i < numberOfBits + 1; i++) 
			{
				if ((startValue & 1 ) != 0) 
				{
					result |= (ushort)(1 << (numberOfBits - i));
				}
				startValue >>= 1;
			}
			return result;
		}       
	}
}
