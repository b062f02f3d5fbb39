namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using Ralsanex.Kernos;
	using Convert = System.Convert;
	using System.Xml.Serialization;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when a Horizontal Rate Discontinuity is measured to be too close to a link element.
	/// </summary>
	/// <remarks>
	/// 	<b>Severity</b>: <see cref="LinkReportType.Information" />
	/// </remarks>
	[Serializable]
	public class HrdInConflictLinkReport : LinkReport
	{
		/// <summary>
		/// The four distances are in metres, as the Unit attributes on their properties state, and
		/// stay 0 when a constructor without distances is used.
		/// </summary>
		private double maximumDistanceBeforeHrd;
		private double minimumDistanceBeforeHrd;
		private double minimumDistanceAfterHrd;
		/// <summary>
		/// A value of 0 in any of the four distances makes the description leave all of them out
		/// when an ID is set.
		/// </summary>
		private double maximumDistanceAfterHrd;
		/// <summary>
		/// 	the ID of the line elemen that causes this HRD in conflict
		/// </summary>
		private string conflictLinkElementID;
		/// <summary>
		/// 	Constructor for HRD in conflict. Distance from curor printout is not used.
		/// </summary>
		public HrdInConflictLinkReport()
			: base() { }
		/// <summary>
		/// 	Constructor for HRD in conflict.
		///     Distance from curor printout is not used.
		/// </summary>
		/// <param name="conflictLinkElementId">the ID of the line elemen that causes this HRD in conflict</param>
		public HrdInConflictLinkReport(string conflictLinkElementId) : base() { conflictLinkElementID = conflictLinkElementId; }
		/// <summary>
		/// 	Constructor for HRD in conflict.
		///     Distance from curor printout is included with distances.
		/// </summary>
		/// <param name="maxBefore">max distance before HRD</param>
		/// <param name="minBefore">min distance before HRD</param>
		/// <param name="minAfter">min distance after HRD</param>
		/// <param name="maxAfter">max distance after HRD</param>
		public HrdInConflictLinkReport(double maxBefore, double minBefore, double minAfter, double maxAfter)
			: base()
		{ maximumDistanceBeforeHrd = maxBefore;
		// The constructor without an ID leaves conflictLinkElementID null, which selects the
		// distance-only description.
		minimumDistanceBeforeHrd = minBefore;
		minimumDistanceAfterHrd = minAfter;
		maximumDistanceAfterHrd = maxAfter; }
		/// <summary>
		/// 	Constructor for HRD in conflict.
		///     Distance from curor printout is included with string id and distances.
		/// </summary>
		/// <param name="conflictLinkElementId">the ID of the line elemen that causes this HRD in conflict</param>
		/// <param name="maxBefore">max distance before HRD</param>
		/// <param name="minBefore">min distance before HRD</param>
		/// <param name="minAfter">min distance after HRD</param>
		/// <param name="maxAfter">max distance after HRD</param>
		public HrdInConflictLinkReport(string conflictLinkElementId, double maxBefore, double minBefore, double minAfter, double maxAfter)
			: base()
		{
			// Arguments are stored as given; their order and sign are not checked.
			conflictLinkElementID = conflictLinkElementId;
			maximumDistanceBeforeHrd = maxBefore;
			minimumDistanceBeforeHrd = minBefore;
			minimumDistanceAfterHrd = minAfter;
			maximumDistanceAfterHrd = maxAfter; }
		/// <summary>
		/// 	Creates a new instance of the <see cref = "HrdInConflictLinkReport" /> class.
		/// </summary>
		/// <param name = "info">The serialization info.</param>
		/// <param name = "context">The streaming context.</param>
		[CLSCompliant(false)]
		protected HrdInConflictLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Every read is in one try block, so a missing key skips the reads after it; fields
			// not yet read keep their defaults of 0 or null.
			try
			{ maximumDistanceBeforeHrd = info.GetDouble("maximumDistanceBeforeHrd");
			minimumDistanceBeforeHrd = info.GetDouble("minimumDistanceBeforeHrd");
			minimumDistanceAfterHrd = info.GetDouble("minimumDistanceAfterHrd");
			maximumDistanceAfterHrd = info.GetDouble("maximumDistanceAfterHrd");
			// The ID is read last, so data with any distance key missing also loses the ID.
			conflictLinkElementID = info.GetString("conflictLinkElementID"); }
			catch (System.Runtime.Serialization.SerializationException)
			{
			}
		}
		/// <summary>
		/// 	Sets the <see cref = "ISerializationInfo" /> with the data of this link report.
		/// </summary>
		/// <param name = "info">The <see cref = "ISerializationInfo" /> that holds the serialized
		/// 	object data.</param>
		/// <param name = "context">The streaming context that contains
		/// 	contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base data is written first; the keys below must match the serialization
			// constructor and Data.
			base.GetObjectData(info, context);
			info.AddValue("maximumDistanceBeforeHrd", maximumDistanceBeforeHrd);
			info.AddValue("minimumDistanceBeforeHrd", minimumDistanceBeforeHrd);
			info.AddValue("minimumDistanceAfterHrd", minimumDistanceAfterHrd);
			info.AddValue("maximumDistanceAfterHrd", maximumDistanceAfterHrd);
			info.AddValue("conflictLinkElementID", conflictLinkElementID);
		}
		/// <summary>
		/// 	Gets the full title of the report.
		/// </summary>

		public override string Title
		{
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HrdInConflictLinkReportTitle); }
		}
		/// <summary>
		/// 	Gets a detailed description of the report.
		/// </summary>
		public override string Description
		{
			get
			{
				// Without an ID all four distances are printed, even when they are 0.
				if (string.IsNullOrEmpty(conflictLinkElementID))
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HrdInConflictLinkReportDescription, Formatter.FormatDistance(maximumDistanceBeforeHrd, true), Formatter.FormatDistance(minimumDistanceBeforeHrd, true), Formatter.FormatDistance(minimumDistanceAfterHrd, true), Formatter.FormatDistance(maximumDistanceAfterHrd, true));
				// With an ID, the distances are printed only when all four are non-zero. For
				// example, (ID, 5, 3, 2, 4) prints all four, but (ID, 5, 0, 2, 4) prints only the
				// ID.
				if (maximumDistanceAfterHrd != 0 && maximumDistanceBeforeHrd != 0 && minimumDistanceAfterHrd != 0 && minimumDistanceBeforeHrd != 0)
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HrdInConflictLinkReportDescriptionIdAndDistance, conflictLinkElementID, Formatter.FormatDistance(maximumDistanceBeforeHrd, true), Formatter.FormatDistance(minimumDistanceBeforeHrd, true), Formatter.FormatDistance(minimumDistanceAfterHrd, true), Formatter.FormatDistance(maximumDistanceAfterHrd, true));
				// This is also used for a report built from an ID alone, where all distances are
				// 0.
				return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HrdInConflictLinkReportDescriptionId, conflictLinkElementID);
			}
		}
		/// <summary>
		/// 	Gets the impact type of the report.
		/// </summary>
		public override LinkReportType Type
		{
			get { return LinkReportType.Information; }
		}
		/// <summary>
		/// 	Gets and sets the data for this link report instance.
		/// </summary>
		/// <value>A key-value collection with additional context for this report.</value>
		[XmlIgnore]
		public override LinkReportData Data
		{
			get
			{
				// A new collection is built on every read; changing it does not change the report.
				LinkReportData ret = new LinkReportData();
				ret.Add("maximumDistanceBeforeHrd", maximumDistanceBeforeHrd);
				ret.Add("minimumDistanceBeforeHrd", minimumDistanceBeforeHrd);
				ret.Add("minimumDistanceAfterHrd", minimumDistanceAfterHrd);
				ret.Add("maximumDistanceAfterHrd", maximumDistanceAfterHrd);
				ret.Add("conflictLinkElementID", conflictLinkElementID);
				return ret;
			}
			set
			{
				// A null assignment is ignored and keeps every field.
				if (value != null)
				{
					object old;
					// Each key is optional, and a missing key keeps the current value. Values are
					// converted with the invariant culture, so a string such as "1.5" parses the
					// same in every locale; text that is not a number throws FormatException.
					if (value.TryGetValue("maximumDistanceBeforeHrd", out old)) maximumDistanceBeforeHrd = Convert.ToDouble(old, CultureInfo.InvariantCulture);
					if (value.TryGetValue("minimumDistanceBeforeHrd", out old)) minimumDistanceBeforeHrd = Convert.ToDouble(old, CultureInfo.InvariantCulture);
					if (value.TryGetValue("minimumDistanceAfterHrd", out old)) minimumDistanceAfterHrd = Convert.ToDouble(old, CultureInfo.InvariantCulture);
					if (value.TryGetValue("maximumDistanceAfterHrd", out old)) maximumDistanceAfterHrd = Convert.ToDouble(old, CultureInfo.InvariantCulture);
					// A null value becomes an empty string, which selects the distance-only
					// description.
					if (value.TryGetValue("conflictLinkElementID", out old)) conflictLinkElementID = Convert.ToString(old, CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// 	Gets the maximum distance before HRD.
		/// </summary>
		/// <value>The maximum distance before HRD.</value>
		[Unit(Unit.m)]
		public double MaximumDistanceBeforeHrd
		{
			get { return maximumDistanceBeforeHrd; }
		}

		/// <summary>
		/// 	Gets the minimum distance before HRD.
		/// </summary>
		/// <value>The minimum distance before HRD.</value>
		[Unit(Unit.m)]
		public double MinimumDistanceBeforeHrd
		{
			get { return minimumDistanceBeforeHrd; }
		}

		/// <summary>
		/// 	Gets the minimum distance after HRD.
		/// </summary>
		/// <value>The minimum distance after HRD.</value>
		[Unit(Unit.m)]
		public double MinimumDistanceAfterHrd
		{
			get { return minimumDistanceAfterHrd; }
		}

		/// <summary>
		/// 	Gets the maximum distance after HRD.
		/// </summary>
		/// <value>The maximum distance after HRD.</value>
		[Unit(Unit.m)]
		public double MaximumDistanceAfterHrd
		{
			get { return maximumDistanceAfterHrd; }
		}

		/// <summary>
		/// 	Gets the conflicting link element ID.
		/// </summary>
		/// <value>The conflicting link element ID.</value>
		public string ConflictLinkElementID
		{
			get { return conflictLinkElementID; }
		}

		/// <summary>
		/// 	Gets a complete list of all unique link report combinations.
		/// </summary>
		/// <returns>A list of different link report instances.</returns>
		/// <remarks>
		/// 	Implementers of this method shall return a list of possible link report instance permutations,
		/// 	each an instance of the link report type and each representing different values of specific 
		/// 	customized properties. E.g. for an OTDR specific report with fields for date and time, a 
		/// 	maximum of two instances should be created, the one passed to this call and the one with 
		/// 	DateTime.Now as the date and time field. Consider careful to what extend link report 
		/// 	instances should be returned with regards to permutations.
		/// </remarks>
		public override List<LinkReport> GetAllPossibleInstanceVariations()
		{
			List<LinkReport> ret = base.GetAllPossibleInstanceVariations();
			// Covers the branch with only an ID, whose distances are all 0.
			ret.Add(new HrdInConflictLinkReport("TEST_ID"));
			// Covers the branch with distances but no ID; the values are all non-zero but are not
			// used to pick a branch here.
			ret.Add(new HrdInConflictLinkReport(1, 2, 3, 4));
			return ret;
		}
	}
}
