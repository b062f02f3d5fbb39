/*
 * Port topology with implicit values: SinglePort is 0, DualPort is 1.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum LegacyTopology
    {
        SinglePort,
        DualPort
    }
}
