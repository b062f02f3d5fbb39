using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    internal interface IApplicationCoreScenarioManagerModelContainer : IModelContainer, IScenarioManagerModelContainer, IApplicationCoreScenarioManagerInternalModelBrowser
    {
    }
}
