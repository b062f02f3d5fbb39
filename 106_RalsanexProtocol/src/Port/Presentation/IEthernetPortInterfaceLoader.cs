/*
 * Gives Ethernet port views the instrument objects they read and write, on top of the
 * ProtocolInstrument loader. These are the port statistic and configuration, the network
 * configuration and statistic, and the simplified test setup result and configuration. Through
 * this interface each is a get-only property.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Port.Presentation
{
    public interface IEthernetPortInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IEthernetPortStatistic EthernetPortStatisticInstance { get; }
        IEthernetPortConfiguration EthernetPortConfigurationInstance { get; }
        ISimplifiedTestSetupResult SimplifiedTestSetupResultInstance {get;}
        INetworkConfiguration NetworkConfigurationInstance { get; }
        INetworkStatistic NetworkStatisticInstance { get; }
        ISimplifiedTestConfiguration SimplifiedTestConfigurationInstance { get; }
    }
}
