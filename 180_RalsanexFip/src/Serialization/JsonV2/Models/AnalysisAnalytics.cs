using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Analysis Overall performed obtained from custom inhouse analysis
	/// </summary>
	[DataContract(Name = "AnalysisAnalytics")]
	[Serializable]
	public class AnalysisAnalytics 
	{
		/// <summary>
		/// Free-form key and value pair; both members are required in the contract.
		/// </summary>
		private String _key;
		
		/// <summary>
		/// Key
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Key 
		{
			get { return _key; }
			set { _key = value; }
		}
		
		private String _value;
		
		/// <summary>
		/// Value
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Value 
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
