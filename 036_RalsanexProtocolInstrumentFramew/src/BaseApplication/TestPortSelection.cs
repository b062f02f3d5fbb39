/*
 * Chooses between two ports; note that Port1 is 0 and Port2 is 1.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum TestPortSelection
    {
        Port1,
        Port2
    }
}
