using System;
using System.IO;
using System.Threading;

namespace Ralsanex.Kernos.IO.RalleLix.eeprom
{
	/// <summary>
	/// Provides methods to manage the internal Eeprom.
	/// </summary>
	internal class Eeprom
	{
		internal const int MAX_EEPROM_SIZE = 4096;
		const int BUSY_FLAG_MAX_WAIT_TIME = 500;

		RegisterBitMappingIO _io;

		/// <summary>
		/// Mode of eeprom acces (ie. read or write)
		/// </summary>
		enum AccessMode
		{
			write = 0,
			read = 1
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Eeprom"/> class.
		/// </summary>
		/// <param name="ioInterface">The io interface.</param>
		public Eeprom(RegisterBitMappingIO ioInterface)
		{
			_io = ioInterface;
		}

		/// <summary>
		/// Writes to the internal EEPROM.
		/// </summary>
		/// <param name="data">The data to write.</param>
		/// <param name="offset">The starting offset in the internal EPROM.</param>
		public void Write(byte[] data, int offset)
		{
			try
			{
				// Power-state mutex is taken before the EEPROM mutex; Read uses the same order and
				// both release in reverse.
				MutexMng.AcquirePowerStateMutex();
				MutexMng.AcquireEepromMutex();

				if (data == null)
				{
					throw new ArgumentNullException("The parameter 'data' is null.");
				}
				ValidateBaseAddress(data.Length, offset);

				// Reading the current contents first lets unchanged bytes be skipped, saving a
				// write cycle for each byte that already matches.
				byte[] storedData = NonSafeRead(offset, data.Length);

				// offset advances with i so each byte maps to its own EEPROM cell, whether or not
				// it is written.
				for (int i = 0; i < data.Length; offset++, i++)
				{
					// we do not strore data if it already has the right value
					if (data[i] != storedData[i])
					{
						var eprom_data = new HostMemoryMap.EPROM_DATA();
						// The data register is loaded before the control write that starts the
						// cycle, so the device latches this byte.
						eprom_data.Data.Value = data[i];
						_io.Write(eprom_data);

						this.ExecuteIoOperation(AccessMode.write, offset);
					}
				}
			}
			finally
			{
				// Release runs even when validation throws, which assumes the Release calls
				// tolerate the exit paths shown here.
				MutexMng.ReleaseEepromMutex();
				MutexMng.ReleasePowerStateMutex();
			}
		}

		/// <summary>
		/// Read from the internal EEPROM.
		/// </summary>
		/// <param name="baseAddress">The starting offset.</param>
		/// <param name="length">The length.</param>
		/// <returns></returns>
		byte[] NonSafeRead(int baseAddress, int length)
		{
			// Callers must hold both mutexes; this method takes no lock itself.
			this.ValidateBaseAddress(length, baseAddress);
			byte[] returnedBytes = new byte[length];

			for (int i = 0; i < length; i++)
			{
				int currentAddress = baseAddress + i;
				// The read cycle must finish, with busy cleared, before EPROM_DATA holds the byte
				// for this address.
				this.ExecuteIoOperation(AccessMode.read, currentAddress);

				var eeprom_data = new HostMemoryMap.EPROM_DATA();
				_io.Read(eeprom_data);

				returnedBytes[i] = (byte)eeprom_data.Data.Value;
			}
			return returnedBytes;
		}

		/// <summary>
		/// Read from the internal EEPROM.
		/// </summary>
		/// <param name="baseAddress">The starting offset.</param>
		/// <param name="length">The length.</param>
		/// <returns></returns>
		public byte[] Read(int baseAddress, int length)
		{
			try
			{
				MutexMng.AcquirePowerStateMutex();
				MutexMng.AcquireEepromMutex();
				return NonSafeRead(baseAddress, length);
			}
			finally
			{
				MutexMng.ReleaseEepromMutex();
				MutexMng.ReleasePowerStateMutex();
			}
		}

		/// <summary>
		/// Executes the io operation.
		/// </summary>
		/// <param name="accessMode">The access mode.</param>
		/// <param name="baseAddress">The base address.</param>
		void ExecuteIoOperation(AccessMode accessMode, int baseAddress)
		{
			byte addressLSB;
			byte addressMSB;
			CalculateAddress(baseAddress, out addressLSB, out addressMSB);

			var eprom_address_lsb = new HostMemoryMap.EPROM_ADDRESS_LSB();
			// The low byte goes first; the control write that follows carries the high bits and
			// sets ReqBusy, which starts the access.
			eprom_address_lsb.AddressLSB.Value = addressLSB;
			_io.Write(eprom_address_lsb);

			var eprom_conf = new HostMemoryMap.EPROM_CTRL();
			eprom_conf.ReadWrite.Value = (int)accessMode;
			eprom_conf.ReqBusy.Value = 1;
			eprom_conf.AddressMSB.Value = addressMSB;
			_io.Write(eprom_conf);

			this.WaitForBusyFlagDown();
		}

		/// <summary>
		/// Waits for busy flag down.
		/// </summary>
		void WaitForBusyFlagDown()
		{
			int startTickCount = Environment.TickCount;
			bool succeeded = false;

			// The deadline comes from Environment.TickCount, which wraps roughly every 49.7 days;
			// the loop polls about once a millisecond for up to 500 ms.
			while (Environment.TickCount < startTickCount + Eeprom.BUSY_FLAG_MAX_WAIT_TIME)
			{
				var eprom_conf = new HostMemoryMap.EPROM_CTRL();
				_io.Read(eprom_conf);

				if ((int)eprom_conf.ReqBusy.Value == 0)
				{
					// The error bit is checked only once busy has cleared.
					if ((int)eprom_conf.Error.Value != 0)
					{
						throw new IOException("An error occurred while accessing the EEPROM.");
					}
					succeeded = true;
					break;
				}
				else
				{
					Thread.Sleep(1);
				}
			}

			if (succeeded == false)
			{
				throw new TimeoutException("Busy flag not set down within the maximum wait time.");
			}
		}


		/// <summary>
		/// Validates the base address.
		/// </summary>
		/// <param name="length">The length.</param>
		/// <param name="baseAddress">The base address.</param>
		void ValidateBaseAddress(int length, int baseAddress)
		{
			if (length < 0)
			{
				throw new IndexOutOfRangeException("Length cannot be negative.");
			}

			// The bound is written as a subtraction so length + baseAddress cannot overflow.
			// Example: base 4000 allows at most 96 bytes.
			if (length > Eeprom.MAX_EEPROM_SIZE - baseAddress)
			{
				throw new ApplicationException("Too much data.");
			}

			if (baseAddress < 0)
			{
				throw new IndexOutOfRangeException("Base address cannot be negative.");
			}
		}

		/// <summary>
		/// Calculates the address.
		/// </summary>
		/// <param name="currentAddress">The current address.</param>
		/// <param name="addressLsb">The address LSB.</param>
		/// <param name="addressMsb">The address MSB.</param>
		void CalculateAddress(int currentAddress, out byte addressLsb, out byte addressMsb)
		{
			addressMsb = 0;
			// Example: 0x0ABC gives MSB 0x0A and LSB 0xBC. The MSB field holds 4 bits, so
			// addresses up to 0x0FFF fit.
			addressMsb = (byte)(currentAddress >> 8);
			addressLsb = (byte)(currentAddress);
		}
	}
}
