using System;

namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Bits of the module option byte of the CD/PMD module EEPROM.
	/// </summary>
	[Flags]
	internal enum ModuleManifestOption : byte
	{
		SedaAvailable = 0x01,
		SedaActivated = 0x02
	}
}
