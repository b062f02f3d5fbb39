using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IToolBarView : IApplicationViewContent
    {
    }
}
