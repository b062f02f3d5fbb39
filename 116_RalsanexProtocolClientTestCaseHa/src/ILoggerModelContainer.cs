using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    // Declared nowhere; written from LoggerModelContainer and its callers (095's director model container).
    public interface ILoggerModelContainer : IModelContainer, ILoggerModelBrowser
    {
    }
}
