using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Start/stop provider of the through mode test; the presenter offers its report generator on stop.
    /// </summary>
    public interface IThroughModeStartStopModelProvider : Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, IReportGenerationModelProvider
    {
    }
}
