using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Result Thresholds for attenuation along the link
	/// </summary>
	[Serializable]
	public class LinkLossThreshold 
	{
		/// <summary>
		/// Kept as a string; values above it at the matching wavelength count as failures.
		/// </summary>
		private String _fail;
		
		/// <summary>
		/// The threshold value for loss at corresponding wavelength.
		/// 
		/// Values exceeding this threshold are considered failures.
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Fail 
		{
			get { return _fail; }
			set { _fail = value; }
		}
		
		/// <summary>
		/// DefaultValue documents true, but a new instance still starts at false unless this member
		/// is set.
		/// </summary>
		private Boolean _applicable;
		
		/// <summary>
		/// Whether or not the threshold with the specified wavelength is applicable.
		/// </summary>
		[DataMember(IsRequired = true)]
		[DefaultValue(true)]
		public Boolean Applicable 
		{
			get { return _applicable; }
			set { _applicable = value; }
		}
	}
}
