/*
 * Lists three trace categories: Notification, Commands and NotCategorized.
 */
namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Trace
{
    using System.Diagnostics;

    public enum TraceCategory
    {
        Notification,
        Commands,
        NotCategorized
    }
}
