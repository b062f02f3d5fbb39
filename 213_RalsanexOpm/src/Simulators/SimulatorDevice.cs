/*
 * A Plugin.BLE device that runs in memory without a radio. It exposes a fixed id, a fixed name and
 * five services built by the factory, and the factory receives this device. Connect and Disconnect
 * only change State, and Disconnect first stops updates on every characteristic of every service.
 * The MTU is fixed and the RSSI is random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Simulators
{
    public class SimulatorDevice : IDevice
    {
        private readonly List<IService> _services = new List<IService>();
        /// <summary>
        /// Seeded from the tick count, so RSSI sequences differ from run to run.
        /// </summary>
        private readonly Random _random = new Random(Environment.TickCount);

        public const int SimulatorMtu = 185;

        public SimulatorDevice(ISimulatorServiceFactory serviceFactory)
        {
            _services.Add(
                serviceFactory.CreateDeviceInformationService(this));

            _services.Add(
                serviceFactory.CreateLiveMeasurementService(this));

            _services.Add(
                serviceFactory.CreateMeasurementService(this));

            _services.Add(
                serviceFactory.CreateSettingsService(this));

            _services.Add(
                serviceFactory.CreateTestConfigService(this));
        }

        /// <summary>
        /// Parsed on every read, but the same value each time, so the simulator always has the same
        /// identity.
        /// </summary>
        public Guid Id => Guid.Parse("ca09cdf3-f235-4774-a837-1cf4fba65aeb");

        public string Name => "PPM-350D-SIMULATOR";

        public int Rssi { get; private set; }

        public object NativeDevice => null;

        public DeviceState State { get; private set; }

        public IList<AdvertisementRecord> AdvertisementRecords => throw new NotImplementedException();

        public void Dispose()
        {
        }

        public void Connect()
        {
            State = DeviceState.Connected;
        }

        /// <summary>
        /// Stops updates service by service and characteristic by characteristic, awaiting each one
        /// in turn. State becomes Disconnected only after all of them complete, and a failure in
        /// any stop leaves the state unchanged.
        /// </summary>
        public async Task Disconnect()
        {
            foreach (var service in _services)
            {
                var characteristics = await service
                    .GetCharacteristicsAsync();

                foreach (var characteristic in characteristics)
                {
                    await characteristic
                        .StopUpdatesAsync();
                }
            }
            State = DeviceState.Disconnected;
        }

        public Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // First throws InvalidOperationException when no service has the given id; the
            // cancellation token is not used.
            return Task.FromResult(_services.First(x => x.Id == id));
        }

        public Task<IReadOnlyList<IService>> GetServicesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The returned list is the internal list itself, viewed through the read-only
            // interface, so the services keep the order in which the constructor added them.
            return Task.FromResult((IReadOnlyList<IService>)_services);
        }

        public Task<int> RequestMtuAsync(int requestValue)
        {
            // The requested value is ignored; callers always get 185.
            return Task.FromResult(SimulatorMtu);
        }

        public bool UpdateConnectionInterval(ConnectionInterval interval)
        {
            // No-op
            return true;
        }

        /// <summary>
        /// Random.Next excludes its upper bound, which is why -35 is passed to reach -36.
        /// </summary>
        public Task<bool> UpdateRssiAsync()
        {
            // Random value between -99 and -36
            Rssi = _random.Next(-99, -35);
            return Task.FromResult(true);
        }
    }
}
