using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Clock
{
    // Declared nowhere; written from ClockSyncModelContainer and its callers (052's scenario manager model containers), as 116's ITestCaseHandlerModelContainer.
    public interface IClockSyncModelContainer : IModelContainer, IClockSyncModelBrowser
    {

    }
}
