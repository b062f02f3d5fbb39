using CefSharp;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// The browser's request handling of the graph window's web page: requests go as the browser does by default.
    /// </summary>
    internal sealed class RequestHandler : IRequestHandler
    {
    }
}
