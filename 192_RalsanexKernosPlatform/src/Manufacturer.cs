using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Platform
{
	/// <summary>
	/// Enumeration of different Platform manufacturer.
	/// </summary>
	[ComVisible(true)]
	[Serializable]
	public enum Manufacturer
	{
		/// <summary>
		/// Platform maker; SmBusPlatformBus maps EEPROM code 0 and 1 to these.
		/// </summary>
		Dorlerex,
		Norrazo
	}
}
