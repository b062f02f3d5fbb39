using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// A module found on the bus: its address, its identification EEPROM and the variable part of
	/// its EEPROM (the EEPROM section stream); either EEPROM is null when it could not be read.
	/// </summary>
	[Serializable]
	public class ModuleEntry
	{
		private readonly Address address;
		private readonly IdentificationEeprom identificationEeprom;
		private readonly byte[] identificationEepromVariable;

		public ModuleEntry(Address address, IdentificationEeprom identificationEeprom, byte[] identificationEepromVariable)
		{
			this.address = address;
			this.identificationEeprom = identificationEeprom;
			this.identificationEepromVariable = identificationEepromVariable;
		}

		public Address Address
		{
			get { return this.address; }
		}

		public IdentificationEeprom IdentificationEeprom
		{
			get { return this.identificationEeprom; }
		}

		public byte[] IdentificationEepromVariable
		{
			get { return this.identificationEepromVariable; }
		}
	}
}
