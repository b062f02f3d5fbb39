using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its callers (019, 095, 106) beside its implementer, the tool bar item.
    public interface IToolBarView : IApplicationViewContent
    {
    }
}
