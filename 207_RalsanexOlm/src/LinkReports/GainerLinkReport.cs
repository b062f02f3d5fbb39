namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using Ralsanex.Kernos;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when a link element has a gain.
	/// </summary>
	/// <remarks>
	/// 	<b>Title</b>: This is a gainer<br />
	/// 	<b>Severity</b>: <see cref="LinkReportType.Information" />
	/// </remarks>
	[Serializable]
	public class GainerLinkReport : LinkReport
	{
		/// <summary>
		/// 	Creates a new instance of the <see cref = "GainerLinkReport" /> class.
		/// </summary>
		public GainerLinkReport() : base() { }
		/// <summary>
		/// 	Creates a new instance of the <see cref = "GainerLinkReport" /> class.
		/// </summary>
		/// <param name = "info">The serialization info.</param>
		/// <param name = "context">The streaming context.</param>
		[CLSCompliant(false)]
		protected GainerLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }
		/// <summary>
		/// 	Gets the full title of the report.
		/// </summary>

		public override string Title
		{
			// The title resource takes no arguments; unescaped braces would throw.
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.GainerLinkReportTitle); }
		}
		/// <summary>
		/// 	Gets a detailed description of the report.
		/// </summary>
		public override string Description
		{
			// No gain value is inserted; the text comes only from resources.
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.GainerLinkReportDescription); }
		}
		/// <summary>
		/// 	Gets the impact type of the report.
		/// </summary>
		public override LinkReportType Type
		{
			// Information only; a gain is reported but never fails the link.
			get { return LinkReportType.Information; }
		}
	}
}
