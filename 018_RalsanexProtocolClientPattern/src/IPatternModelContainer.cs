using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; written from PatternModelContainer and its callers (052's scenario manager model containers).
    public interface IPatternModelContainer : IModelContainer, IPatternModelBrowser
    {
    }
}
