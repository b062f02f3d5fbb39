using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Start/stop provider of the cable test; the presenter offers its report generator on stop.
    /// </summary>
    public interface ICableTestStartStopModelProvider : Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, IReportGenerationModelProvider
    {
    }
}
