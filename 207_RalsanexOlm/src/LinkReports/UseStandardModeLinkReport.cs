namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Ralsanex.Kernos;
	using Ralsanex.Olm.Properties;

	/// <summary>The class for <see cref="LinkReport" />s indicating that standard mode should be used.</summary>
	[Serializable]
	public class UseStandardModeLinkReport : LinkReport
	{
		/// <summary>Initializes a new instance of the <see cref="UseStandardModeLinkReport" /> class.</summary>
		public UseStandardModeLinkReport()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UseStandardModeLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected UseStandardModeLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			// The resource key really does repeat "LinkReport"; it must match the generated
			// Resources member exactly or the build fails.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.UseStandardModeLinkReportLinkReportTitle); }
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			// The text is used as a format string with no arguments, so literal braces in a
			// translation must be doubled.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.UseStandardModeLinkReportLinkReportDescription); }
		}

		/// <summary>Gets the type of the link report object.</summary>
		/// <value>The type of the link report.</value>
		public override LinkReportType Type
		{
			// Solution severity: this report recommends a mode and is not an error.
			get { return LinkReportType.Solution; }
		}
	}
}
