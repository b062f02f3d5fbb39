/*
 * Report workspace kind with no behavior beyond its ReportWorkspace base.
 */
namespace Ralsanex.Protocol.Application.Report
{
    internal sealed class ReportZoneWorkspace : ReportWorkspace
    {
    }
}
