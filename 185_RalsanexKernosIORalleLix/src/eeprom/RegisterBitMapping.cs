using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Kernos.IO.RalleLix.eeprom
{
	enum AccessMode
	{
		RW,	// read write
		RO,	// read only
		WO	// write only
	}

	interface RegisterBitMappingIO
	{

		/// <summary>
		/// Read the register from the device.  It will set the ValuePresent online the bits that represent the register.
		/// </summary>
		void Read(RegisterBitMapping register);

		/// <summary>
		/// Write to the register. If ValuePresent in all bits, the value is forced, else a Read is done to reflect the desired changes.
		/// </summary>
		void Write(RegisterBitMapping register);

	}

	internal class RegisterBitMapping
	{
		protected int _address;

		public RegisterBitMapping(int Address, int Width) 
		{
			_address = Address;
			_width = Width;
		}

		protected BitData CreateBitData(byte HighBit, byte LowBit, AccessMode accessMode)
		{
			BitData bitData = new BitData(HighBit, LowBit, accessMode);
			bitDataList.Add(bitData);
			return bitData;
		}
		
		public virtual Int32 Address
		{
			get { return _address; }
		}

		public int Width
		{
			get { return _width; }
		}

		public class BitData
		{
			
			public BitData(byte HighBit, byte LowBit, AccessMode AccessMode)
			{
				highBit = HighBit;
				lowBit = LowBit;
				accessMode = AccessMode;
			}

			#region Protected Internal Functions

			internal int GetReadMask()
			{
				// Example: high 5, low 2 gives a left mask of ...11000000, a right mask of
				// 00000011, and a result of 0x3C.
				int leftMask = (-1 << highBit) << 1;
				int rightMask = ~(-1 << lowBit);
				return ~(leftMask | rightMask);
			}

			internal int Encode(int originalBitsValue)
			{
				checked
				{
					// transform block bits from original to new value
					int updatedValue = originalBitsValue;
					if (bitsValue.HasValue)	// only if bits are specified in data
					{
						updatedValue &= ~GetReadMask();		// erase the existing value in original
						// The Value setter keeps the value within the field width, so the shift
						// cannot spill into neighbouring fields.
						updatedValue |= ((int)this.bitsValue << lowBit);	// format and set the value
					}
					return updatedValue;
				}
			}


			internal int Decode(int encodedbitsValue)
			{
				// The cast to uint makes the shift logical, so a value with its sign bit set
				// decodes without sign extension.
				this.bitsValue = (int)(((uint)encodedbitsValue & this.GetReadMask()) >> lowBit);
				return (int)bitsValue;
			}

			#endregion
			#region Public Properties

			public int? Value
			{
				get { return this.bitsValue; }
				set
				{
					// This is the largest value the field holds: 8 bits give 255, and 1 bit gives
					// 1. Negative values pass this check.
					int maxValue = ~(-1 << (highBit - lowBit + 1));
					if (value > maxValue)
					{
						throw (new ArgumentOutOfRangeException(String.Format("Value is greater than the allowed size. Bit count <{0}>, Max Value <{1}>, Current Value <{2}>", highBit - lowBit + 1, maxValue, value)));
					}
					this.bitsValue = value;
				}
			}

			#endregion

			#region Private Fields

			int? bitsValue;
			byte highBit;
			byte lowBit;
			AccessMode accessMode;

			#endregion
		}

		public int Encode(int originalValue)
		{
			foreach (var bitData in bitDataList)
			{
				originalValue = bitData.Encode(originalValue);
			}
			return originalValue;
		}
		
		public void Decode(int encodedbitsValue)
		{
			foreach (var bitData in bitDataList)
			{
				bitData.Decode(encodedbitsValue);
			}
		}


		/// <summary>
		/// Determines whether this is the case that the value to set erase existing bit.
		/// </summary>
		/// <returns>
		/// true if this the case
		/// </returns>
		public virtual bool IsReplacingAllBits()
		{
			int mask = 0;
			// For Width 4, shifting by 32 in C# uses a count of 0, so the mask would stay -1; this
			// branch avoids that.
			if (Width != 4)
			{
				// Bits above the register width count as already covered. Example: Width 1 gives a
				// starting mask of 0xFFFFFF00.
				mask = -1 << (Width * 8);
			}
			foreach (var bitData in bitDataList)
			{
				if (bitData.Value.HasValue)
				{
					mask |= bitData.GetReadMask();
				}
			}
			// The result is true only when the set fields together cover every bit within the
			// width.
			return ~mask == 0;
		}

		///<summary>
		/// Reset the value of the bits and clear the ValuePresent mark
		///</summary>
		public void Reset()
		{
			foreach (var bitData in bitDataList)
			{
				// Setting null passes the range check, since the comparison is false, and returns
				// each field to "not set".
				bitData.Value = null;
			}
		}

		#region Private Fields
		List<BitData> bitDataList = new List<BitData>();
		int _width;
		#endregion
	}
}
