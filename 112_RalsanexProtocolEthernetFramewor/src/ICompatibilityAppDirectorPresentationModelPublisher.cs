using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; written from its implementer (CompatibilityAppDirectorPresentationModelPublisher), which
    // serves the module details presenter.
    public interface ICompatibilityAppDirectorPresentationModelPublisher : IBaseApplicationDirectorPresentationModelPublisher,
        ICompatibilityModuleDetailsModelProvider
    {
    }
}
