using System;
using System.Collections.Generic;

namespace Ralsanex.CD.CD5800
{
	/// <summary>
	/// The receiver module of a CD 5800 acquisition: its WDM bands, averaging time limits and filter timings.
	/// </summary>
	public class Module5800Information : Source5800Information
	{
		private List<WdmBand> wdmBands = new List<WdmBand>();

		/// <summary>A WDM band of the module, wavelengths in meters.</summary>
		public class WdmBand
		{
			public int Name { get; set; }

			public double MinimumWavelength { get; set; }

			public double MaximumWavelength { get; set; }

			public double Granularity { get; set; }
		}

		public List<WdmBand> WdmBands
		{
			get { return wdmBands; }
		}

		public TimeSpan MinimumAveragingTime { get; set; }

		public TimeSpan MaximumAveragingTime { get; set; }

		public TimeSpan AveragingTimeGranularity { get; set; }

		public TimeSpan FilterAccelerationTime { get; set; }

		public double FilterMovingSpeed { get; set; }

		public TimeSpan FilterStabilizationTime { get; set; }
	}
}
