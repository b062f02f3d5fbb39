namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IApplicationCoreShellPresentationModelPublisher : IApplicationCorePresentationModelPublisher
    {
    }
}
