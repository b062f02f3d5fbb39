/*
 * Data contract describing a test setup: connector and fiber types, polish, tip, sensitivity,
 * expected polarity, which analyses to run, and the zones with their criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Fip.Models.DataContract;
namespace Ralsanex.Fip.Models.DataContract
{
	[Serializable]
	[DataContract(Name = "TestConfiguration")]
	public class TestConfiguration
	{
		/// <summary>
		/// The constructor's empty Zones list applies only to objects built in code;
		/// DataContractSerializer does not run constructors, so a payload without Zones leaves it
		/// null.
		/// </summary>
		public TestConfiguration()
		{
			Zones = new List<Zone>();
		}
		[DataMember(IsRequired = false)]

		public int CladdingSize{get;set;}

		[DataMember(IsRequired = false)]

		public ConnectorType ConnectorType { get; set;}

		/// <summary>
		/// Optional fields are nullable so absence stays distinct from a default enum value; the
		/// non-nullable enums take their zero value when missing.
		/// </summary>
		[DataMember(IsRequired = false)]

		public ConnectorSubType? ConnectorSubType { get; set;}

		[DataMember(IsRequired = false)]
		public bool? KeyOrientation { get; set; }

		[DataMember(IsRequired = false)]

		public FiberType FiberType { get; set;}

		[DataMember(IsRequired = false)]

		public Tip? Tip { get; set;}

		[DataMember(IsRequired = false)]

		public AnalysisSensitivityMode AnalysisSensitivityMode { get; set;}

		[DataMember(IsRequired = false)]

		public PolishingType PolishingType { get; set;}

		[DataMember(IsRequired = false)]

		public Polarity? ExpectedPolarity { get; set;}

		[DataMember(IsRequired = false)]

		public bool PolarityAnalysis { get; set;}

		[DataMember(IsRequired = false)]

		public bool ContinuityAnalysis { get; set;}

		[DataMember(IsRequired = false)]

		public bool InspectionAnalysis { get; set;}

		[DataMember(IsRequired = false)]

		public List<Zone> Zones { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
        }
	}
}
