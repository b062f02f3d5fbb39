namespace Ralsanex.Opm.Devices
{
    public enum DeviceType
    {
        Ppm,
        PpmSimulator,
        Mpc
    }
}
