/*
 * Data contract for the outcome of one zone: its verdict, whether analysis completed, and
 * per-criteria results for defects and scratches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Fip.Models.DataContract;
namespace Ralsanex.Fip.Models.DataContract
{
	[Serializable]
	[DataContract(Name = "ZoneResult")]
	public class ZoneResult
	{
		/// <summary>
		/// Lists are empty when built in code but null after deserializing a payload that omits
		/// them.
		/// </summary>
		public ZoneResult()
		{
			Defects = new List<CriteriaResult>();
			Scratches = new List<CriteriaResult>();
		}
		[DataMember(IsRequired = false)]

		public StatusEnum ZoneVerdict { get; set;}

		[DataMember(IsRequired = false)]

		public string Name { get; set;}

		[DataMember(IsRequired = false)]

		public bool AnalysisCompleted { get; set;}

		[DataMember(IsRequired = false)]

		public List<CriteriaResult> Defects { get; set;}

		[DataMember(IsRequired = false)]

		public List<CriteriaResult> Scratches { get; set; }
	}
}
