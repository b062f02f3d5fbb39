using System.Threading;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// The token that the long signal processing loops check; a host that wants to stop an analysis
    /// sets it from its own CancellationTokenSource. By default it is never cancelled.
    /// </summary>
    public static class SedaCancellationToken
    {
        public static CancellationToken CancellationToken { get; set; }
    }
}
