/*
 * Data contract for one inspection measurement, serialized under the name FipMeasurement; it
 * bundles fibers, the test configuration, tool versions, the analysis date and the nullable
 * verdicts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Fip.Models.DataContract;
namespace Ralsanex.Fip.Models.DataContract
{
	[Serializable]
	[DataContract(Name = "FipMeasurement")]
	public class Measurement
	{
		public Measurement()
		{
		}

		[DataMember(IsRequired = false)]

		public List<Fiber> Fibers { get; set;}

		[DataMember(IsRequired = false)]

		public TestConfiguration TestConfiguration { get; set;}

		[DataMember(IsRequired = false)]

		public string ProbeFirmwareVersion { get; set;}

		[DataMember(IsRequired = false)]

		public string AnalysisSoftwareVersion { get; set;}

		/// <summary>
		/// DateTime is not nullable, so an absent AnalysisDate deserializes as DateTime.MinValue.
		/// </summary>
		[DataMember(IsRequired = false)]

		public DateTime AnalysisDate { get; set;}

		/// <summary>
		/// Polarity and the verdicts are nullable so an absent value stays distinct from any enum
		/// member.
		/// </summary>
		[DataMember(IsRequired = false)]

		public Polarity? Polarity { get; set;}

		[DataMember(IsRequired = false)]

		public StatusEnum? PolarityVerdict { get; set;}

		[DataMember(IsRequired = false)]

		public StatusEnum? InspectionVerdict { get; set;}

		[DataMember(IsRequired = false)]

		public StatusEnum? ContinuityVerdict { get; set; }

        /// <summary>
        /// Empty serialization callbacks; DataContractSerializer invokes them before and after
        /// filling members, and they change nothing.
        /// </summary>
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
