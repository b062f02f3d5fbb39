/*
 * Writes trace messages, either bare or tagged with class and method names, and exposes a settable
 * TraceListenerType. The service is IDisposable.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;

    #region ----------- ITraceListenerService -----------
    public interface ITraceListenerService : IDisposable
    {
        TraceListenerType CurrentTraceListenerType { get; set; }
        void WriteLine(string myMessage);
        void WriteLine(string myClass, string myMethod, string myMessage);
    }
    #endregion

    #region ----------- TraceListenerType -----------
    /// <summary>
    /// Values are pinned at 0 to 2, so stored or cast ints keep their meaning;
    /// default(TraceListenerType) is Text.
    /// </summary>
    public enum TraceListenerType
    {
        Text = 0,
        OutputVisualStudio = 1,
        // No listener: the service's messages are dropped.
        Off = 2
    }
    #endregion
}
