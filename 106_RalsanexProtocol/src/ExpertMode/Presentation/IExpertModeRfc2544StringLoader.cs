using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    /// <summary>
    /// String loader of the RFC 2544 expert mode page; it adds nothing to IStringLoader.
    /// </summary>
    public interface IExpertModeRfc2544StringLoader : IStringLoader
    {
    }
}
