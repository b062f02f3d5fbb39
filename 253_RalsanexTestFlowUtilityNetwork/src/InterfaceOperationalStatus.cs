/*
 * Operational states an interface can report, with explicit values 0 through 5.
 */
namespace Ralsanex.TestFlow.Utility.Network
{
    public enum InterfaceOperationalStatus
    {
        NonOperational = 0,
        Unreachable = 1,
        Disconnected = 2,
        Connecting = 3,
        Connected = 4,
        Operational = 5
    }
}
