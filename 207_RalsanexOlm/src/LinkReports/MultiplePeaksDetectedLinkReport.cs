namespace Ralsanex.Olm.LinkReports
{
	using Ralsanex.Kernos;
	using System;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when multiple peaks are detected in the received test.
	/// </summary>
	/// <remarks>
	/// 	<b>Severity</b>: <see cref="LinkReportType.Information" />
	/// </remarks>
	[Serializable]
	public class MultiplePeaksDetectedLinkReport : LinkReport
	{
		#region Constructors (2)
		/// <summary>
		/// 	Creates a new instance of the <see cref = "MultiplePeaksDetectedLinkReport" /> class.
		/// </summary>
		public MultiplePeaksDetectedLinkReport()
			: base() { }
		/// <summary>
		/// 	Creates a new instance of the <see cref = "MultiplePeaksDetectedLinkReport" /> class.
		/// </summary>
		/// <param name = "info">The serialization info.</param>
		/// <param name = "context">The streaming context.</param>
		[CLSCompliant(false)]
		protected MultiplePeaksDetectedLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors
		/// <summary>
		/// 	Gets the full title of the report.
		/// </summary>
		#region Properties (3)
		public override string Title
		{
			// The title resource has no placeholders; braces in the localized text must be escaped
			// or string.Format throws.
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.MultiplePeaksDetectedLinkReportTitle); }
		}
		/// <summary>
		/// 	Gets a detailed description of the report.
		/// </summary>
		public override string Description
		{
			// The description is formatted with the current culture on every read and takes no
			// arguments.
			get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.MultiplePeaksDetectedLinkReportDescription); }
		}
		/// <summary>
		/// 	Gets the impact type of the report.
		/// </summary>
		public override LinkReportType Type
		{
			// Information severity: this report never marks the link as failed.
			get { return LinkReportType.Information; }
		}
		#endregion Properties
	}
}
