using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; written from PatternRxLiveTrafficAdaptiveContent.
    public interface IPatternRxLiveTrafficAdaptiveContentModelController : IAdaptiveContentModelController<IPatternRxLiveTrafficAdaptiveContent>
    {
    }
}
