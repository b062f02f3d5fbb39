namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// One measure of a test: a power reading at one wavelength, its unit and status, the correction factor applied
	/// and the thresholds it is checked against.
	/// </summary>
	public class Measure
	{
		private MeasureThreshold threshold = new MeasureThreshold();

		/// <summary>Wavelength in nanometers (read as a number or as its text).</summary>
		public MeasureWavelength Wavelength { get; set; }

		/// <summary>The wavelength in metres (the reporting program's unit).</summary>
		public double WavelengthDouble
		{
			get { return Wavelength.Nanometers * 1e-9; }
			set { Wavelength = new MeasureWavelength(value * 1e9); }
		}

		/// <summary>Which signal of a PON the measure is (upstream, downstream, video) or an OPM measure.</summary>
		public MeasureType MeasureType { get; set; }

		/// <summary>The verdict of the measure against its thresholds.</summary>
		public MeasureStatus MeasureStatus { get; set; }

		/// <summary>The absolute power (dBm), NaN when not measured.</summary>
		public float Power { get; set; } = float.NaN;

		/// <summary>The power relative to the reference (dB), NaN when not measured.</summary>
		public float RelativePower { get; set; } = float.NaN;

		/// <summary>The reference power (dBm), NaN when none.</summary>
		public float Reference { get; set; } = float.NaN;

		/// <summary>Whether the power is within the meter's range, below it or above it.</summary>
		public PowerStatus PowerStatus { get; set; }

		/// <summary>The unit the power is shown in.</summary>
		public PowerUnit PowerUnit { get; set; }

		/// <summary>The correction factor (dB) applied to the reading.</summary>
		public float CorrectionFactor { get; set; }

		/// <summary>The correction factor (dB) the meter applied when it measured.</summary>
		public float OriginalCorrectionFactor { get; set; }

		public MeasureThreshold Threshold
		{
			get { return threshold; }
			set { threshold = value ?? new MeasureThreshold(); }
		}
	}
}
