using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// What a power meter reading means. Stored as its int value (PMMeasureData), so members keep
	/// their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum PMMeasurementMode
	{
		AbsolutePower = 0,
		RelativePower,
		InsertionLoss,
		Power = AbsolutePower,
		Loss = InsertionLoss,
		// The names the Results3930 converters (254) use: a reading against a stored reference is relative.
		Absolute = AbsolutePower, PowerReferenceEnhanced = RelativePower, Reverse = RelativePower,
		// The OLTS validator (211) reads a reading in dBm as an absolute power.
		Dbm = AbsolutePower,
		// Modes the OLTS file model (173) tells a power meter file by: a continuous power reading, a wavelength reading.
		ContinuousPower = 3, Wavelength = 4,
		// The MXP FIP export (202) reads a reading with no mode given, or a continuous-wave one, as an absolute power.
		NotSpecified = AbsolutePower, CW = AbsolutePower,
		// The PPM/OPM plug-in (154): a continuous power reading, a reading taken on an external trigger.
		Continuous = ContinuousPower, ExternalTrigger = 5
	}
}
