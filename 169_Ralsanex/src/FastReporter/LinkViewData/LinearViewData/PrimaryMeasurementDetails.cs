/*
 * Holds a primary measurement's direction, identifiers, statuses, thresholds and link length. By
 * default the direction is AB, identifiers are empty and statuses are Unknown; Thresholds and
 * LinkLength stay null.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.LinkViewData.LinearViewData
{
	public class PrimaryMeasurementDetails
	{
		public PrimaryMeasurementDetails()
		{
			Direction = MeasureDirection.AB;
			Identifiers = string.Empty;
			Status = Status.Unknown;
			LoopStatus = Status.Unknown;
			IsLoopbackMeasurement = false;
		}

		/// <summary>
		/// Runs the defaults first, so LoopStatus stays Unknown and IsLoopbackMeasurement stays
		/// false.
		/// </summary>
		public PrimaryMeasurementDetails(string identifier, MeasureDirection measureDirection, Status measurementStatus) : this()
		{
			Direction = measureDirection;
			Identifiers = identifier;
			Status = measurementStatus;
		}

		public MeasureDirection Direction { get; set; }

		public string Identifiers { get; set; }

		public Status Status { get; set; }

		public Thresholds Thresholds { get; set; }

		public DataEntity LinkLength { get; set; }

		public bool Virtual { get; set; }

		public bool IsLoopbackMeasurement { get; set; }

		public Status LoopStatus { get; set; }

		public bool LoopbackExtract { get; set; }
	}
}
