using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Electrical variant of the dual-port status indicators (the per-port PCS statistics of its base).
    /// </summary>
    public interface IThroughModeDatacomElectricalDualPortStatusIndicatorModelProvider : IThroughModeDatacomDualPortStatusIndicatorModelProvider
    {
    }
}
