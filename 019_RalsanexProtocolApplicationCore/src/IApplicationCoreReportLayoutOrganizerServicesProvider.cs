/*
 * Single access point to the report services a layout organizer works with. It covers workspace
 * and section registration, queries on structure, view info and registered workspaces, and report
 * generation. It also includes the building services and builder factory that create IDs and
 * workspace builders.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core {
    public interface IApplicationCoreReportLayoutOrganizerServicesProvider {

        IReportStructureService StructureService { get; }
        IReportWorkspaceRegistration WorkspaceRegistration { get; }
        IReportSectionRegistration SectionRegistration { get; }
        IReportViewInfoService ViewInfoService { get; }
        IReportRegisteredWorkspaceService RegisteredWorkspaceService { get; }
        IReportGenerationService ReportGenerationService { get; }
        IApplicationReportBuildingServices ReportBuildingServices { get; }
        IApplicationReportBuilderFactory ReportBuilderFactory { get; }
    }
}
