namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// The report as one component: its structure, the registration of its workspaces and sections,
    /// their view infos, and the generation of the document.
    /// </summary>
    public interface IReport : IReportStructureService, IReportWorkspaceRegistration, IReportSectionRegistration,
        IReportViewInfoService, IReportRegisteredWorkspaceService, IReportGenerationService
    {
    }
}
