using CefSharp;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// The browser's pop-up handling of the graph window's web page: pop-ups open as the browser does by default.
    /// </summary>
    internal sealed class LifeSpanHandler : ILifeSpanHandler
    {
    }
}
