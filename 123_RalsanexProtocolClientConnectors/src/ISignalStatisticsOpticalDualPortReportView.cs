/*
 * Dual-port optical report view adding a write-only power indicator text for port 2.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsOpticalDualPortReportView : ISignalStatisticsOpticalReportView, IApplicationViewContent
    {
        string PowerIndicator2Text { set;}
    }
}
