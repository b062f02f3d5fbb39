namespace Ralsanex.Olm.LinkReports
{
	using Ralsanex.Kernos;
	using System;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> carrying the internal event status.
	/// </summary>
	[Serializable]
	public class InternalEventStatusLinkReport : LinkReport
	{
		/// <summary>
		/// 	Creates a new instance of the <see cref = "InternalEventStatusLinkReport" /> class.
		/// </summary>
		public InternalEventStatusLinkReport()
			: base()
		{ }
		/// <summary>
		/// 	Creates a new instance of the <see cref = "InternalEventStatusLinkReport" /> class.
		/// </summary>
		/// <param name = "info">The serialization info.</param>
		/// <param name = "context">The streaming context.</param>
		[CLSCompliant(false)]
		protected InternalEventStatusLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }

		/// <summary>
		/// 	Gets the full title of the report.
		/// </summary>
		public override string Title
		{
			// The title resource is passed through string.Format with no arguments, so any braces
			// in the localized text must be escaped or the format call throws at read time.
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.InternalEventStatusLinkReportTitle); }
		}
		/// <summary>
		/// 	Gets a detailed description of the report.
		/// </summary>
		public override string Description
		{
			// The description takes no arguments either; it is formatted with the current UI
			// culture each time the property is read, so it follows a language switch.
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.InternalEventStatusLinkReportDescription); }
		}
		/// <summary>
		/// 	Gets the impact type of the report.
		/// </summary>
		public override LinkReportType Type
		{
			// Reported as information only, so this report never counts as an error against the
			// link.
			get { return LinkReportType.Information; }
		}
	}
}
