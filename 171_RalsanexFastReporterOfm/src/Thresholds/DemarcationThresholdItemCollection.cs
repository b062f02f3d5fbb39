using System.Xml.Serialization;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Ofm.Thresholds
{
	/// <summary>
	/// Demarcation Threshold Item Collection
	/// </summary>
	public class DemarcationThresholdItemCollection : ThresholdItemCollection
	{
		/// <summary>
		/// Gets or sets the AllowLinkDemarcationthreshold 
		/// </summary>
		public bool? AllowLinkDemarcationthreshold { get; set; }
	}
}
