/*
 * Stores and fetches section view info by ViewID, returning it typed to a class implementing
 * IReportSectionViewInfo.
 */
namespace Ralsanex.Protocol.Application.Report {
	using Ralsanex.Kernos.UI.Framework;

	public interface IReportViewInfoService {
		TViewInfo GetViewInfo<TViewInfo>(ViewID sectionID) where TViewInfo : class, IReportSectionViewInfo;
		void SetViewInfo(ViewID sectionID, IReportSectionViewInfo sectionViewInfo);
	}
}
