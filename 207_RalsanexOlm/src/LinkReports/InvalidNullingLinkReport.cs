namespace Ralsanex.Olm.LinkReports
{
	using Ralsanex.Kernos;
	using Convert = System.Convert;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Xml.Serialization;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when null test values are invalid.
	/// </summary>
	/// <remarks>
	/// 	<b>Severity</b>: <see cref="LinkReportType.Error" /><br />
	/// 	<b>Remedy</b>: (none applicable, this is an error report)
	/// </remarks>
	[Serializable]
	public class InvalidNullingLinkReport : LinkReport
	{
		#region Fields (1)
		/// <summary>
		/// Stays null when the parameterless constructor is used or when the serialized data has no
		/// entry for it; the description then falls back to the default text.
		/// </summary>
		private string missingLinkElementID;
		#endregion Fields


		/// <summary>
		/// 	Creates a new instance of the <see cref = "InvalidNullingLinkReport" /> class.
		/// </summary>
		public InvalidNullingLinkReport()
			: base() { }
		/// <summary>
		/// 	Creates a new instance of the <see cref = "InvalidNullingLinkReport" /> class.
		/// </summary>
		/// <param name="missingLinkElementID">The missing link element ID.</param>
		public InvalidNullingLinkReport(string missingLinkElementID) : base()
		{
			// Null or empty is accepted here and simply selects the default description later.
			this.missingLinkElementID = missingLinkElementID;
		}
		/// <summary>
		/// 	Creates a new instance of the <see cref = "InvalidNullingLinkReport" /> class.
		/// </summary>
		/// <param name = "info">The serialization info.</param>
		/// <param name = "context">The streaming context.</param>
		#region Constructors (1)
		[CLSCompliant(false)]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		protected InvalidNullingLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Data written without this entry makes GetString throw SerializationException; the
			// catch keeps the field null so such data still loads with the default description.
			try { missingLinkElementID = info.GetString("missingLinkElementID"); }
			catch (System.Runtime.Serialization.SerializationException)
			{
			}
		}
		#endregion Constructors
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
			// The base data must be written first so that the base serialization constructor finds
			// its own entries before this class adds its key.
			base.GetObjectData(info, context);
			// The key must match the one read in the serialization constructor and the one used by
			// Data, or the ID is lost on a round trip.
			info.AddValue("missingLinkElementID", missingLinkElementID);
		}
		/// <summary>
		/// 	Gets the full title of the report.
		/// </summary>

		public override string Title
		{
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidNullingLinkReportTitle); }
		}
		/// <summary>
		/// 	Gets a detailed description of the report.
		/// </summary>
		public override string Description
		{
			get
			{
				// A null or empty ID selects the resource without a placeholder, so the other
				// resource is never formatted with a missing argument.
				if (string.IsNullOrEmpty(missingLinkElementID))
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidNullingDefaultLinkReportDescription);
				else
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidNullingLinkReportDescription, missingLinkElementID);
			}
		}
		/// <summary>
		/// 	Gets the impact type of the report.
		/// </summary>
		public override LinkReportType Type
		{
			get { return LinkReportType.Error; }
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
				// A new collection is built on every read, so changing the returned object does
				// not change this report; assign Data to change it.
				LinkReportData ret = new LinkReportData();
				ret.Add("missingLinkElementID", missingLinkElementID);
				return ret;
			}
			set
			{
				// A null assignment is ignored and keeps the current ID.
				if (value != null)
				{
					object old;
					// A missing key leaves the ID as it was; a present value is turned into text
					// with the invariant culture, and a null value becomes an empty string, which
					// selects the default description.
					if (value.TryGetValue("missingLinkElementID", out old)) missingLinkElementID = Convert.ToString(old, CultureInfo.InvariantCulture);
				}
			}
		}
		/// <summary>
		/// 	Gets the missing link element ID.
		/// </summary>
		/// <value>The missing link element ID.</value>
		public string MissingLinkElementID
		{
			get { return missingLinkElementID; }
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
			// Adds one variation with an ID so both description branches, default and with ID, are
			// covered.
			ret.Add(new InvalidNullingLinkReport("TST_ID"));
			return ret;
		}
	}
}
