/*
 * Holds the required array of per-wavelength thresholds for a link measurement. The class is
 * marked Serializable but carries no DataContract attribute.
 */
using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Result Thresholds for link measurement
	/// </summary>
	[Serializable]
	public class LinkThresholds 
	{
		private ThresholdPerWL[] _thresholdsPerWavelength;
		
		[DataMember(IsRequired = true)]
		public ThresholdPerWL[] ThresholdsPerWavelength 
		{
			get { return _thresholdsPerWavelength; }
			set { _thresholdsPerWavelength = value; }
		}
	}
}
