/*
 * A public enum of four time units, numbered from Seconds at 0 to Days at 3.
 */
namespace Ralsanex.FastReporter.HostApplication.Domain
{
    public enum PeriodicCheckInterval { Seconds, Minutes, Hours, Days }
}
