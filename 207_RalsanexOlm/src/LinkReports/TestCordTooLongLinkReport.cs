namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Ralsanex.Kernos;
	using Convert = System.Convert;
	using Ralsanex.Olm.Properties;

	/// <summary>The class for <see cref="LinkReport" />s indicating the test cord is too long.</summary>
	[Serializable]
	public class TestCordTooLongLinkReport : LinkReport
	{
		/// <summary>
		/// Default maximum length of 5000 is kept when no value is supplied or deserialized.
		/// </summary>
		private double maximumLength = 5000;

		/// <summary>Initializes a new instance of the <see cref="TestCordTooLongLinkReport" /> class.</summary>
		public TestCordTooLongLinkReport()
			: base()
		{
			// Danger: Parameterless constructor required for serialization and varation enumeration!
		}

		/// <summary>
		/// This constructor does not chain to base() explicitly; C# still runs the parameterless
		/// base constructor implicitly.
		/// </summary>
		public TestCordTooLongLinkReport(double maximumLength)
		{
			this.maximumLength = maximumLength;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TestCordTooLongLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected TestCordTooLongLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			try
			{
				// If the maximumLength key is missing, the SerializationException is caught and
				// the 5000 default remains.
				this.maximumLength = info.GetDouble("maximumLength");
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
			// The key must match the deserialization constructor and Data, or the value is lost on
			// a round trip.
			info.AddValue("maximumLength", this.maximumLength);
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			get { return String.Format(CultureInfo.CurrentCulture, Resources.TestCordTooLongLinkReportTitle); }
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			get
			{
				// The description template takes one argument, {0}, the maximum length formatted
				// as a distance.
				return String.Format(
					CultureInfo.CurrentCulture, Resources.TestCordTooLongLinkReportDescription,
					Formatter.FormatDistance(this.maximumLength, true));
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
				data["maximumLength"] = this.maximumLength;
				return data;
			}

			set
			{
				object objectValue;
				// A null value or a missing key leaves the current maximum length unchanged.
				if (value != null && value.TryGetValue("maximumLength", out objectValue))
				{
					// InvariantCulture keeps parsing of stored text such as "5000" independent of
					// the UI culture.
					this.maximumLength = Convert.ToDouble(objectValue, CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
