/*
 * Extends the device session with the instrument link, the test configuration service and the MPC
 * measurement service, which MpcSession fills from its constructor.
 */
using Ralsanex.Mpc.Instruments;
using Ralsanex.Mpc.Measurements.Services;
using Ralsanex.Mpc.TestConfigurations.Services;
using Ralsanex.Opm.Devices;

namespace Ralsanex.Mpc.Devices
{
    public interface IMpcSession : IDeviceSession
    {
        IInstrument Instrument { get; }
        IMpcTestConfigService TestConfigService { get; }
        IMpcMeasurementService MpcMeasurementService { get; }
    }
}
