/*
 * Data contract for the outcome of one criterion: its Index, an optional verdict and the required
 * count of imperfections.
 */
using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Result per criteria
	/// </summary>
	[DataContract(Name = "CriteriaResult")]
	[Serializable]
	public class CriteriaResult 
	{
		/// <summary>
		/// Index is unsigned, so a negative index cannot be represented.
		/// </summary>
		private UInt32 _index;
		
		/// <summary>
		/// Index
		/// </summary>
		[DataMember(IsRequired = true)]
		public UInt32 Index 
		{
			get { return _index; }
			set { _index = value; }
		}
		
		/// <summary>
		/// The verdict is optional, and its default value is Verdict.None (0).
		/// </summary>
		private Enums.Verdict _criteriaVerdict;
		
		/// <summary>
		/// CriteriaVerdict
		/// </summary>
		[DataMember(IsRequired = false)]
		public Enums.Verdict CriteriaVerdict 
		{
			get { return _criteriaVerdict; }
			set { _criteriaVerdict = value; }
		}
		
		private Int32 _count;
		
		/// <summary>
		/// Count of imperfections
		/// </summary>
		[DataMember(IsRequired = true)]
		public Int32 Count 
		{
			get { return _count; }
			set { _count = value; }
		}
	}
}
