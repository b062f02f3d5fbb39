using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// A set of thresholds per fiber zone and characteristics used to determine if there's defects or scratches
	/// </summary>
	[DataContract(Name = "FipThresholdSet")]
	[Serializable]
	public class FipThresholdSet 
	{
		/// <summary>
		/// Id and Name are required; StandardName is optional.
		/// </summary>
		private String _id;
		
		/// <summary>
		/// Identifier
		/// The identifier of the threshold set
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Id 
		{
			get { return _id; }
			set { _id = value; }
		}
		
		private String _name;
		
		/// <summary>
		/// Name
		/// The name of the threshold set
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Name 
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private String _standardName;
		
		/// <summary>
		/// The name of the standard on which this threshold set is based on
		/// </summary>
		[DataMember(IsRequired = false)]
		public String StandardName 
		{
			get { return _standardName; }
			set { _standardName = value; }
		}
		
		/// <summary>
		/// Required, but when unset it keeps the Unspecified default of zero.
		/// </summary>
		private Enums.ApplicableType _applicableType;
		
		/// <summary>
		/// Applicable type
		/// </summary>
		[DataMember(IsRequired = true)]
		[DefaultValue(Enums.ApplicableType.Unspecified)]
		public Enums.ApplicableType ApplicableType 
		{
			get { return _applicableType; }
			set { _applicableType = value; }
		}
		
		/// <summary>
		/// One zone definition per analysed zone of the connector; required.
		/// </summary>
		private Zone[] _zones;
		/// <summary>
		/// List with zones per connector type
		/// </summary>
		[DataMember(IsRequired = true)]
		public Zone[] Zones 
		{
			get { return _zones; }
			set { _zones = value; }
		}
	}
}
