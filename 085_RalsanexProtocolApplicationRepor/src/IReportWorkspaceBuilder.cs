namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// Builder of a report workspace; the report creates workspaces through their section builder side.
    /// </summary>
    public interface IReportWorkspaceBuilder : IReportSectionBuilder
    {
    }
}
