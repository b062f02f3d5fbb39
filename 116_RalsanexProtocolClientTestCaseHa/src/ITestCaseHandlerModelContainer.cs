using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    // Declared nowhere; written from TestCaseHandlerModelContainer and its callers (095, 052 scenario manager model containers).
    public interface ITestCaseHandlerModelContainer : IModelContainer, ITestCaseHandlerModelBrowser
    {
    }
}
