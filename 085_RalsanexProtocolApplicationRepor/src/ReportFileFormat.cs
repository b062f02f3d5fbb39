namespace Ralsanex.Protocol.Application.Report {
	/// <summary>
	/// Values are set explicitly and not in declaration order, so persisted or compared numbers
	/// must not be renumbered when members are reordered.
	/// </summary>
	public enum ReportFileFormat {
		Pdf = 3,
		Csv = 1,
		Text = 4,
		Html = 2,
		/// <summary>
		/// Offered by no report generation list yet, and not written by ReportRootWorkspace.SaveReportAs.
		/// </summary>
		Xml = 5
	}
}
