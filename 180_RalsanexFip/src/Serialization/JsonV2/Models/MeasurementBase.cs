using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Entry to Validate, to serialize and deserialize from and to the correct measurement object.
	/// </summary>
	[DataContract(Name = "Measurement")]
	[Serializable]
	public class MeasurementBase 
	{
		/// <summary>
		/// Type starts as an empty string only until it is first set; any null or empty value set
		/// later becomes null.
		/// </summary>
		private String _type = string.Empty;
		
		[DataMember(IsRequired = true)] 
		public String Type 
		{
			get { return _type; }
			// This normalizes an empty string to null, so "" is never stored after assignment.
			set { _type = value == null || String.IsNullOrEmpty(value) ? null : value; }
		}
		
		private String _subType;
		
		/// <summary>
		/// Subtype
		/// </summary>
		[DataMember(IsRequired = false)]
		public String SubType 
		{
			get { return _subType; }
			set { _subType = value; }
		}
	}
}
