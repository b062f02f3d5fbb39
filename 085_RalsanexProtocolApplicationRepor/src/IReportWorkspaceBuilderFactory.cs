/*
 * Creates view IDs and workspace builders for two workspace kinds, list and zone; each builder
 * overload accepts a ViewID, such as one from the matching ViewID method, and optionally a view
 * tag.
 */
namespace Ralsanex.Protocol.Application.Report {
	using Ralsanex.Kernos.UI.Framework;

	public interface IReportWorkspaceBuilderFactory {
		ViewID CreateReportListWorkspaceViewID(ViewContext context);
		IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID viewID);
		IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID viewID, object viewTag);

		ViewID CreateReportZoneWorkspaceViewID(ViewContext context);
		IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID viewID);
		IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID viewID, object viewTag);
	}
}
