using System;
using System.ComponentModel;
using System.IO;
using Ralsanex.Kernos.IO.RalleLix.eeprom;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// A module on the RalleLix bus, opened through the driver at its address: its registers, its
	/// FIFO, its power and its identification EEPROM.
	/// </summary>
	public sealed class Module : IDisposable
	{
		const int DefaultTimeout = 5000;

		private readonly Address address;
		private readonly RalleLixDriver.ModulePosition position;
		private IntPtr driverHandle;
		private int readTimeout = DefaultTimeout;
		private int writeTimeout = DefaultTimeout;

		/// <summary>
		/// Opens the module at the specified address.
		/// </summary>
		/// <exception cref="DriverNotLoadedException">The RalleLix driver is not loaded.</exception>
		/// <exception cref="ModuleNotPresentException">No module answers at this address.</exception>
		public Module(Address address)
		{
			if (address == null)
				throw new ArgumentNullException("address");

			this.address = address;
			this.position = new RalleLixDriver.ModulePosition(address);
			this.driverHandle = RalleLixDriver.Open();
			try
			{
				// The status register answers only when a module sits at this position.
				RalleLixDriver.ReadByte(this.driverHandle, this.position, (int)PortOffset.Status);
			}
			catch (Win32Exception e) when (e.NativeErrorCode == SafeNativeMethods.ErrorDeviceNotConnected)
			{
				Dispose();
				throw new ModuleNotPresentException(address);
			}
		}

		/// <summary>
		/// Gets the kind of module, from its address.
		/// </summary>
		public ModuleType Type
		{
			get
			{
				if (this.address.IsCard)
					return ModuleType.Card;
				if (this.address.IsUnit)
					return ModuleType.Unit;
				if (this.address.IsModule)
					return ModuleType.Standard;
				return ModuleType.Unknown;
			}
		}

		/// <summary>
		/// Gets or sets the time, in milliseconds, that a FIFO read waits for data.
		/// </summary>
		public int ReadTimeout
		{
			get { return this.readTimeout; }
			set { this.readTimeout = value; }
		}

		/// <summary>
		/// Gets or sets the time, in milliseconds, that a FIFO write waits for room.
		/// </summary>
		public int WriteTimeout
		{
			get { return this.writeTimeout; }
			set { this.writeTimeout = value; }
		}

		/// <summary>
		/// Gets or sets whether the module is powered (bit PowerEnable of its reset register).
		/// </summary>
		public bool PowerState
		{
			get
			{
				return (ReadByte((int)PortOffset.Reset) & (int)ResetRegisterBits.PowerEnable) != 0;
			}
			set
			{
				MutexMng.AcquirePowerStateMutex();
				try
				{
					// The Reset bit is a command: it is never written back, so that changing the power
					// does not also reset the module.
					int reset = ReadByte((int)PortOffset.Reset) & ~(int)ResetRegisterBits.Reset;
					if (value)
						reset |= (int)ResetRegisterBits.PowerEnable;
					else
						reset &= ~(int)ResetRegisterBits.PowerEnable;
					RalleLixDriver.WriteByte(this.driverHandle, this.position, (int)PortOffset.Reset, (byte)reset);
				}
				finally
				{
					MutexMng.ReleasePowerStateMutex();
				}
			}
		}

		/// <summary>
		/// Gets or sets the content of the identification EEPROM; setting it writes the EEPROM.
		/// </summary>
		public IdentificationEeprom IdentificationEeprom
		{
			get
			{
				return IdentificationEeprom.FromByteArray(CreateEeprom().Read(0, IdentificationEeprom.Size));
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				CreateEeprom().Write(value.GetBytes(), 0);
			}
		}

		/// <summary>
		/// Gets or sets the variable part of the EEPROM, after the identification EEPROM: the
		/// EEPROM section stream. Setting it writes the EEPROM.
		/// </summary>
		public byte[] IdentificationEepromVariable
		{
			get
			{
				return CreateEeprom().Read(IdentificationEeprom.Size, Eeprom.MAX_EEPROM_SIZE - IdentificationEeprom.Size);
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				CreateEeprom().Write(value, IdentificationEeprom.Size);
			}
		}

		/// <summary>
		/// Gets the entry of this module: its address and both parts of its EEPROM; a part that
		/// cannot be read (a unit without EEPROM) is null.
		/// </summary>
		public ModuleEntry ModuleEntry
		{
			get
			{
				IdentificationEeprom identificationEeprom = null;
				byte[] identificationEepromVariable = null;
				try
				{
					identificationEeprom = IdentificationEeprom;
					identificationEepromVariable = IdentificationEepromVariable;
				}
				catch (IOException)
				{
				}
				catch (TimeoutException)
				{
				}
				return new ModuleEntry(this.address, identificationEeprom, identificationEepromVariable);
			}
		}

		/// <summary>
		/// Takes the power-state mutex, so that no other caller changes the power of a module until
		/// <see cref="UnlockPowerStateMutex"/>.
		/// </summary>
		public void LockPowerStateMutex()
		{
			MutexMng.AcquirePowerStateMutex();
		}

		public void UnlockPowerStateMutex()
		{
			MutexMng.ReleasePowerStateMutex();
		}

		/// <summary>
		/// Reads the register at the specified offset of the module.
		/// </summary>
		public byte ReadByte(int offset)
		{
			return RalleLixDriver.ReadByte(this.driverHandle, this.position, offset);
		}

		/// <summary>
		/// Reads one byte from the module FIFO; returns -1 when no data came within the read timeout.
		/// </summary>
		public int ReadByte()
		{
			byte[] buffer = new byte[1];
			return Read(buffer, 0, 1) == 1 ? buffer[0] : -1;
		}

		/// <summary>
		/// Reads at most count bytes from the module FIFO; returns the number of bytes read.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			return RalleLixDriver.ReadFifo(this.driverHandle, this.position, buffer, offset, count, this.readTimeout);
		}

		/// <summary>
		/// Writes count bytes to the module FIFO.
		/// </summary>
		public void Write(byte[] buffer, int offset, int count)
		{
			RalleLixDriver.WriteFifo(this.driverHandle, this.position, buffer, offset, count, this.writeTimeout);
		}

		/// <summary>
		/// Closes the driver handle of this module.
		/// </summary>
		public void Dispose()
		{
			if (this.driverHandle != IntPtr.Zero)
			{
				RalleLixDriver.Close(this.driverHandle);
				this.driverHandle = IntPtr.Zero;
			}
		}

		private Eeprom CreateEeprom()
		{
			return new Eeprom(new RalleLixRegisterBitMappingIO(this.driverHandle, this.position));
		}
	}
}
