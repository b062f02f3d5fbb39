/*
 * A report section that holds child sections, adding, removing and reapplying view info for each
 * child.
 */
namespace Ralsanex.Protocol.Application.Report {
	public interface IReportWorkspace : IReportSection {
		void AddReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo);
		void RemoveReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo);

		void ApplyViewInfoToReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo);
	}
}
