namespace Ralsanex.Protocol.Design.Report
{
	/// <summary>
	/// Title component of a report.
	/// </summary>
	public class ReportTitle : ReportComponentText
	{
		/// <summary>
		/// Initializes a new <see cref="ReportTitle"/> instance.
		/// </summary>
		public ReportTitle()
			: base("TITLE", "")
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ReportTitle"/> instance.
		/// </summary>
		/// <param name="text">Title text.</param>
		public ReportTitle(string text)
			: base("TITLE", text)
		{
		}
	}
}
