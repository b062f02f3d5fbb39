/*
 * The three report parts: cover, table of contents and body.
 */
namespace Ralsanex.Protocol.Application.Report {
	public enum ReportPart {
		Cover,
		TableOfContent,
		Body
	}
}
