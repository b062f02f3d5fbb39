using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using Plugin.BLE.Abstractions.Contracts;
using Ralsanex.Common.Ble;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Simulators;

namespace Ralsanex.Ppm.Devices
{
    /// <summary>
    /// The PPM simulator as a device: connecting builds a simulated BLE device instead of going
    /// through the radio.
    /// </summary>
    public class PpmSimulatorDevice : PpmDevice
    {
        private readonly ISimulatorServiceFactory _simulatorServiceFactory;
        private readonly IMessageHub _messageHub;

        public PpmSimulatorDevice(string id, string name, IConnectionAdapter adapter,
            ISimulatorServiceFactory simulatorServiceFactory, IMessageHub messageHub) : base(id, name, adapter)
        {
            _simulatorServiceFactory = simulatorServiceFactory;
            _messageHub = messageHub;
        }

        public override DeviceType Type => DeviceType.PpmSimulator;

        public override Task<IDevice> Connect(CancellationToken cancellationToken = default)
        {
            var device = new SimulatorDevice(_simulatorServiceFactory);
            device.Connect();
            return Task.FromResult<IDevice>(device);
        }

        public override async Task Disconnect(IDevice bleDevice)
        {
            await ((SimulatorDevice)bleDevice).Disconnect();
        }
    }
}
