/*
 * Data contract for one area criterion of the JSON v2 format: an Id and the largest covered
 * percentage allowed, both required on deserialization. Its contract name is AreaCriteria, not the
 * class name.
 */
using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Area criteria
	/// </summary>
	[DataContract(Name = "AreaCriteria")]
	[Serializable]
	public class AreaCriterion 
	{
		private String _id;
		
		/// <summary>
		/// Id
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Id 
		{
			get { return _id; }
			set { _id = value; }
		}
		
		private Int32 _maxCoveredPercentage;
		
		/// <summary>
		/// MaxCoveredPercentage
		/// </summary>
		[DataMember(IsRequired = true)]
		public Int32 MaxCoveredPercentage 
		{
			get { return _maxCoveredPercentage; }
			set { _maxCoveredPercentage = value; }
		}
	}
}
