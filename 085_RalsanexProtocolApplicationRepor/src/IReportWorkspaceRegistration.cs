/*
 * Registers workspace builders with their view info, optionally under a given workspace ID, and
 * removes registrations by ViewID.
 */
namespace Ralsanex.Protocol.Application.Report {
	using Ralsanex.Kernos.UI.Framework;
	
	public interface IReportWorkspaceRegistration {
		void Add(IReportWorkspaceBuilder builder, IReportSectionViewInfo viewInfo, ViewID workspaceID);
		void Add(IReportWorkspaceBuilder builder, IReportSectionViewInfo viewInfo);

		void Remove(ViewID viewToRemove);
	}
}
