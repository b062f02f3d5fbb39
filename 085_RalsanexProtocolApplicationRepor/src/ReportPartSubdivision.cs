/*
 * Subdivisions within a part: page header, content and page footer.
 */
namespace Ralsanex.Protocol.Application.Report {
	public enum ReportPartSubdivision {
		PageHeader,
		Content,
		PageFooter
	}
}
