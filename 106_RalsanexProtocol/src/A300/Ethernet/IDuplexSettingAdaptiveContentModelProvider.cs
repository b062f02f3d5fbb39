using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Model provider that feeds the duplex adaptive content from the Ethernet port statistic.
    /// </summary>
    public interface IDuplexSettingAdaptiveContentModelProvider : IModelProvider
    {
        IEthernetPortStatistic EthernetPortStatisticModel { get; }
    }
}
