using System;

namespace Ralsanex.Seda
{
	/// <summary>
	/// One acquisition step of a measurement: the settings and calibrations it ran with and its
	/// results. Clone gives a deep copy.
	/// </summary>
	public class Acquisition : ICloneable
	{
		public string StepDescription { get; set; }

		public MeasurementSettings Settings { get; set; } = new MeasurementSettings();

		public ApplicableCalibrations Calibrations { get; set; } = new ApplicableCalibrations();

		public Results Result { get; set; } = new Results();

		public object Clone()
		{
			Acquisition clone = (Acquisition)MemberwiseClone();
			clone.Settings = (MeasurementSettings)Settings?.Clone();
			clone.Calibrations = (ApplicableCalibrations)Calibrations?.Clone();
			clone.Result = (Results)Result?.Clone();
			return clone;
		}
	}
}
