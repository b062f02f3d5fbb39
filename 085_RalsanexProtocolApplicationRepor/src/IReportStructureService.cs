/*
 * Contract for switching a report's cover, table of contents and body on or off, each enabled with
 * the builders for that part's sections.
 */
namespace Ralsanex.Protocol.Application.Report {
	public interface IReportStructureService {
		void EnableCover(IReportSectionBuilder coverContentSectionBuilder);
		void DisableCover();

		void EnableTableOfContent(IReportSectionBuilder tocHeaderSectionBuilder, IReportSectionBuilder tocFooterSectionBuilder);
		void DisableTableOfContent();

		void EnableBody(IReportSectionBuilder bodyHeaderSectionBuilder, IReportWorkspaceBuilder bodyContentWorkspaceBuilder, IReportSectionBuilder bodyFooterSectionBuilder);
		void DisableBody();
	}
}
