using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Result of attenuation along the link
	/// </summary>
	[Serializable]
	public class LinkResult 
	{
		/// <summary>
		/// Wavelength and loss are strings, so their numeric form and units are left to the
		/// producer.
		/// </summary>
		private String _wavelength;
		
		/// <summary>
		/// Wavelength
		/// The wavelength
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Wavelength 
		{
			get { return _wavelength; }
			set { _wavelength = value; }
		}
		
		private String _loss;
		
		/// <summary>
		/// The loss
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Loss 
		{
			get { return _loss; }
			set { _loss = value; }
		}
		
		/// <summary>
		/// The contract default is None, meaning no verdict has been given.
		/// </summary>
		private Enums.Verdict _lossVerdict;
		
		/// <summary>
		/// Loss pass / Fail verdict
		/// </summary>
		[DataMember(IsRequired = true)]
		[DefaultValue(Enums.Verdict.None)]
		public Enums.Verdict LossVerdict 
		{
			get { return _lossVerdict; }
			set { _lossVerdict = value; }
		}
	}
}
