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
		// Modes the OLTS file model (173) tells a power meter file by: a continuous power reading, a wavelength reading.
		ContinuousPower = 3, Wavelength = 4,
		// The PPM/OPM plug-in (154): a reading taken on an external trigger.
		ExternalTrigger = 5
	}
}
