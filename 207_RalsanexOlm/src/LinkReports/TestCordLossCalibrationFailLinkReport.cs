namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Ralsanex.Kernos;
	using Convert = System.Convert;
	using Ralsanex.Olm.Properties;

	/// <summary>
	/// The class for <see cref="LinkReport" />s indicating the test cord/connectors are not not within the
	/// tolerance of a reference cord.
	/// </summary>
	[Serializable]
	public class TestCordLossCalibrationFailLinkReport : LinkReport
	{
		/// <summary>
		/// Default maximum loss of 0.5 is kept when no value is supplied or deserialized.
		/// </summary>
		private double maxLoss = 0.5;

		/// <summary>Initializes a new instance of the <see cref="TestCordLossCalibrationFailLinkReport" /> class.</summary>
		public TestCordLossCalibrationFailLinkReport()
			: base()
		{
			// Danger: Parameterless constructor required for serialization and varation enumeration!
		}

		/// <summary>
		/// This constructor does not chain to base() explicitly; C# still runs the parameterless
		/// base constructor implicitly.
		/// </summary>
		public TestCordLossCalibrationFailLinkReport(double maxLoss)
		{
			this.maxLoss = maxLoss;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TestCordLossCalibrationFailLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected TestCordLossCalibrationFailLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			try
			{
				// If the maxLoss key is missing, the SerializationException is caught and the 0.5
				// default remains.
				this.maxLoss = info.GetDouble("maxLoss");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates the serialization information with the link report fields.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key "maxLoss" must match the deserialization constructor and Data, or the value
			// is lost on a round trip.
			info.AddValue("maxLoss", this.maxLoss);
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			get { return String.Format(CultureInfo.CurrentCulture, Resources.TestCordLossCalibrationFailLinkReportTitle); }
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			get
			{
				// The description template takes one argument, {0}, the formatted loss; for
				// example a maxLoss of 0.5 fills {0}.
				return String.Format(
					CultureInfo.CurrentCulture, Resources.TestCordLossCalibrationFailLinkReportDescription,
					Formatter.FormatLoss(this.maxLoss, true));
			}
		}

		/// <summary>Gets the type of the link report object.</summary>
		/// <value>The type of the link report.</value>
		public override LinkReportType Type
		{
			get { return LinkReportType.Error; }
		}

		/// <summary>Gets and sets the data of the link report object.</summary>
		/// <value>The data of the link report.</value>
		[XmlIgnore]
		public override LinkReportData Data
		{
			get
			{
				LinkReportData data = new LinkReportData();
				data["maxLoss"] = this.maxLoss;
				return data;
			}

			set
			{
				object objectValue;
				// A null value or a missing key leaves the current maximum loss unchanged.
				if (value != null && value.TryGetValue("maxLoss", out objectValue))
				{
					// InvariantCulture keeps parsing of stored text such as "0.5" independent of
					// the UI culture.
					this.maxLoss = Convert.ToDouble(objectValue, CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
