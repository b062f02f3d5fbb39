namespace Ralsanex.Opm.Devices
{
    public enum DeviceType
    {
        Ppm,
        PpmSimulator,
        Mpc,
        RalsanexMpc = Mpc,
        Mpc810 = Mpc
    }
}
