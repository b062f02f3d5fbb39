using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Photodetector of a power meter; it decides the resolution power values are shown with
	/// (PMMeasureValue.GetOptimalResolution).
	/// </summary>
	[ComVisible (true)]
	public enum DetectorType
	{
		Unknown = 0,
		/// <summary>Germanium.</summary>
		Ge,
		/// <summary>Germanium, extended range.</summary>
		GeX,
		InGaAs,
		/// <summary>Both detectors of a dual-detector unit.</summary>
		BothDetectors,
		// Power meter detectors of the OTDR module EEPROM (216's ModuleManifest).
		Unclassified, UncooledInGaAs,
		// Detectors of the OTDR power meter's EEPROM (131's Convert).
		Apd, Pin, EnhancedPin, Insgaas,
		// Detectors of the OTDR module's power meter (115's calibration).
		PhotoDiode, Hybrid, Awg,
		// The PMV converter's (254) user-defined detector.
		USER1,
		// The iOLM power meter's detector (139's constants): an integrating sphere.
		IntegratingSphere,
		// The detector of a power meter the iOLM catalog (139) adds to a test configuration by default: the physical one.
		Physical,
		// The large-area detector of the power meter the OTDR catalog's test configuration (142) measures with.
		Large
	}
}
