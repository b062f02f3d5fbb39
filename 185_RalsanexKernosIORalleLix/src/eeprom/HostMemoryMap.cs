using System;

using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.IO.RalleLix.eeprom;

namespace Ralsanex.Kernos.IO.RalleLix.eeprom
{
	/// <summary>
	/// Host Memory Map
	/// </summary>
	static class HostMemoryMap
	{
		/// <summary>
		/// Each register ADDRESS is this base plus the register's offset.
		/// </summary>
		const int HOST_BASE_ADDRESS = 0x300;


		/// <summary>
		/// The Fifo Data register Class.
		/// </summary>
		internal class FIFO_DATA : RegisterBitMapping
		{
			internal const int ADDRESS = HOST_BASE_ADDRESS + 0x004;

			/// <summary>
			/// Initializes a new instance of the <see cref="FIFO_DATA"/> record class.
			/// </summary>
			public FIFO_DATA() : base(ADDRESS, 1)
			{
				// Every bit of this one-byte register is in the Data field, so a write needs no
				// read of the current value first.
				Data = CreateBitData(7, 0, AccessMode.RW);
			}
			public RegisterBitMapping.BitData Data;
		}


		/// <summary>
		/// The Fifo Reset register Class.
		/// </summary>
		internal class FIFO_RESET : RegisterBitMapping
		{
			internal const int ADDRESS = HOST_BASE_ADDRESS + 0x007;

			/// <summary>
			/// Initializes a new instance of the <see cref="FIFO_RESET"/> record class.
			/// </summary>
			public FIFO_RESET() : base(ADDRESS, 1)
			{
				// Write-only reset bits sit in the same byte as read-write mode bits, so a partial
				// write reads the byte and writes it back.
				Reserved		 = CreateBitData(7, 7, AccessMode.RO);
				DirectFlashMult  = CreateBitData(6, 6, AccessMode.RW);
				DirectFlashMode  = CreateBitData(5, 5, AccessMode.RW);
				DirectMode		 = CreateBitData(4, 4, AccessMode.RW);
				DirectEnable	 = CreateBitData(3, 3, AccessMode.RW);
				DirectR_WRn		 = CreateBitData(2, 2, AccessMode.RW);
				// A value set here stays in the object and is written again on the next Write of
				// the same instance.
				H2mFifoReset	 = CreateBitData(1, 1, AccessMode.WO);				
				M2hFifoReset	 = CreateBitData(0, 0, AccessMode.WO);				
			}
			public RegisterBitMapping.BitData Reserved;
			public RegisterBitMapping.BitData DirectFlashMult;
			public RegisterBitMapping.BitData DirectFlashMode;
			public RegisterBitMapping.BitData DirectMode;
			public RegisterBitMapping.BitData DirectEnable;
			public RegisterBitMapping.BitData DirectR_WRn;
			public RegisterBitMapping.BitData H2mFifoReset;
			public RegisterBitMapping.BitData M2hFifoReset;
		}


		/// <summary>
		/// Eeprom Data
		/// </summary>
		internal class EPROM_DATA : RegisterBitMapping
		{
			internal const int ADDRESS = HOST_BASE_ADDRESS + 0x009;

			/// <summary>
			/// Initializes a new instance of the <see cref="EPROM_DATA"/> record class.
			/// </summary>
			public EPROM_DATA()	: base(ADDRESS, 1)
			{
				Data = CreateBitData(7, 0, AccessMode.RW);
			}
			public RegisterBitMapping.BitData Data;
		}

		/// <summary>
		/// Eeprom Control
		/// </summary>
		internal class EPROM_CTRL : RegisterBitMapping
		{
			internal const int ADDRESS = HOST_BASE_ADDRESS + 0x00A;

			/// <summary>
			/// Initializes a new instance of the <see cref="EPROM_CTRL"/> record class.
			/// </summary>
			public EPROM_CTRL() : base(ADDRESS, 1)
			{
				Error		  = CreateBitData(7, 7, AccessMode.RO);
				// Should not be used anymore!
				WriteProtected = CreateBitData(6, 6, AccessMode.WO);
				ReadWrite	  = CreateBitData(5, 5, AccessMode.WO);
				// ReqBusy = Request|Busy
				ReqBusy		  = CreateBitData(4, 4, AccessMode.RW);
				// These are the top 4 bits of the 12-bit EEPROM address; the low 8 bits go in
				// EPROM_ADDRESS_LSB.
				AddressMSB	  = CreateBitData(3, 0, AccessMode.WO);
			}
			public RegisterBitMapping.BitData Error;
			public RegisterBitMapping.BitData WriteProtected;
			public RegisterBitMapping.BitData ReadWrite;
			public RegisterBitMapping.BitData ReqBusy;
			public RegisterBitMapping.BitData AddressMSB;
		}

		/// <summary>
		/// Eeprom Address LSB
		/// </summary>
		internal class EPROM_ADDRESS_LSB : RegisterBitMapping
		{
			internal const int ADDRESS = HOST_BASE_ADDRESS + 0x00B;

			/// <summary>
			/// Initializes a new instance of the <see cref="EPROM_ADDRESS_LSB"/> record class.
			/// </summary>
			public EPROM_ADDRESS_LSB() : base(ADDRESS, 1)
			{
				AddressLSB = CreateBitData(7, 0, AccessMode.WO);
			}
			public RegisterBitMapping.BitData AddressLSB;
		}

		/// <summary>
		/// The Scratch Pad register Class.
		/// </summary>
		internal class SCRATCH_PAD : RegisterBitMapping
		{
			internal const int ADDRESS = HOST_BASE_ADDRESS + 0x00E;

			/// <summary>
			/// Initializes a new instance of the <see cref="SCRATCH_PAD"/> record class.
			/// </summary>
			public SCRATCH_PAD() : base(ADDRESS, 1)
			{
				ScratchPad = CreateBitData(7, 0, AccessMode.WO);
			}
			public RegisterBitMapping.BitData ScratchPad;
		}
	}
}
