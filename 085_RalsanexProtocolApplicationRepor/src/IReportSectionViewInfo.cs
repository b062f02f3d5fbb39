/*
 * Declares the read-only title, numbering, indentation and table-of-contents settings of a report
 * section, along with values it takes from its parent section.
 */
namespace Ralsanex.Protocol.Application.Report {
	using DevExpress.XtraReports.UI;

	public partial interface IReportSectionViewInfo {
		bool TitleEnabled { get; }
		TitleNumberingMode TitleNumberingMode { get; }
		TitleIndentationMode TitleIndentationMode { get; }
		bool TableOfContentEntryEnabled { get; }

		string TitleText { get; }
		uint TitleIndentationLevelOfParent { get; }
		string TitleNumberTextOfParent { get; }
		uint TitleNumber { get; }

		XRControl TableOfContentControlOfParent { get; }
	}
}
