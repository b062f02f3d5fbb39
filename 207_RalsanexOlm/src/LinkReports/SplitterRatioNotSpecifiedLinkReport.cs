namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Ralsanex.Kernos;
	using Ralsanex.Olm.Properties;

	/// <summary>
	/// The class for <see cref="LinkReport" />s indicating that the splitter ratio was not specified in the test setup.
	/// </summary>
	[Serializable]
	public class SplitterRatioNotSpecifiedLinkReport : LinkReport
	{
		/// <summary>Initializes a new instance of the <see cref="SplitterRatioNotSpecifiedLinkReport" /> class.</summary>
		public SplitterRatioNotSpecifiedLinkReport()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SplitterRatioNotSpecifiedLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected SplitterRatioNotSpecifiedLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			// The title resource is passed as the format string with no arguments, so any brace in
			// the localized text must be doubled or String.Format throws FormatException.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.SplitterRatioNotSpecifiedLinkReportTitle); }
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			// Same rule as the title: the description resource is used as a format string with no
			// arguments, so a stray brace in a translation throws at display time.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.SplitterRatioNotSpecifiedLinkReportDescription); }
		}

		/// <summary>Gets the type of the link report object.</summary>
		/// <value>The type of the link report.</value>
		public override LinkReportType Type
		{
			// Information, not Error: a missing splitter ratio is reported without being treated
			// as a failure.
			get { return LinkReportType.Information; }
		}
	}
}
