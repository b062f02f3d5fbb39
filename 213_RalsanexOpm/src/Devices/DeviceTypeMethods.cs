/*
 * Groups device types: the PPM simulator counts as a PPM, and only Mpc counts as an MPC.
 */
namespace Ralsanex.Opm.Devices
{
    public static class DeviceTypeMethods
    {
        public static bool IsPpm(this DeviceType deviceType)
        {
            return deviceType == DeviceType.Ppm || deviceType == DeviceType.PpmSimulator;
        }

        public static bool IsMpc(this DeviceType deviceType)
        {
            return deviceType == DeviceType.Mpc;
        }
    }
}
