using Ralsanex.Common.Ble;
using Ralsanex.Opm.Devices;

namespace Ralsanex.Ppm.Devices
{
    /// <summary>
    /// A PPM power meter; its test configurations are kept and managed on the meter.
    /// </summary>
    public class PpmDevice : OpmDevice, IOpmDevice
    {
        public PpmDevice(string id, string name, IConnectionAdapter adapter) : base(id, name, adapter)
        {
        }

        public override DeviceType Type => DeviceType.Ppm;

        public bool IsSupportingTestConfigurationManagement => true;
    }
}
