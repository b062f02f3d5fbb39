using System;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// The thresholds a <see cref="Analysis.ResultProcessing"/> applies to a measure: the selected kinds
	/// and, for each kind, its standard or the basic power meter thresholds.
	/// </summary>
	[Serializable()]
	public class AppliedThresholds
	{
		public ThresholdSelection ThresholdSelection { get; set; }

		public BasicPMThresholdCollection BasicPMThresholds { get; set; } = new BasicPMThresholdCollection();

		public ThresholdStandard CableStandard { get; set; }

		public ThresholdStandard NetworkStandard { get; set; }

		public ThresholdStandard PnpStandard { get; set; }
	}
}
