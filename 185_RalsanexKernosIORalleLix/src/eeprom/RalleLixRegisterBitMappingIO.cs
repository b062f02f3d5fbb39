using System;

namespace Ralsanex.Kernos.IO.RalleLix.eeprom
{
	class RalleLixRegisterBitMappingIO : RegisterBitMappingIO
	{
		public RalleLixRegisterBitMappingIO(IntPtr driverHandle, RalleLixDriver.ModulePosition modulePosition)
		{
			this.driverHandle = driverHandle;
			this.modulePosition = modulePosition;
		}

		#region RegisterBitMappingIO Members

		public void Read(RegisterBitMapping register)
		{
			var value = RalleLixDriver.ReadByte(driverHandle, modulePosition, register.Address);
			register.Decode(value);
		}

		public void Write(RegisterBitMapping register)
		{
			byte storedValue = 0;
			// When fields are left unset, the current byte is read first so the write preserves
			// their bits.
			if (register.IsReplacingAllBits() == false)
			{
				// this the case when at least in eeprom bit is not set, we have to read the value to keep the bit unchanged
				storedValue = RalleLixDriver.ReadByte(driverHandle, modulePosition, register.Address);
			}

			// The cast keeps only the low byte, which matches the one-byte registers used here.
			var valueToWrite = (byte)register.Encode(storedValue);

			RalleLixDriver.WriteByte(driverHandle, modulePosition, register.Address, valueToWrite);
		}

		#endregion

		IntPtr driverHandle;
		RalleLixDriver.ModulePosition modulePosition;

	}
}
