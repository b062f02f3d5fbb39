using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the view that OhBaseTxPresenter takes, the common base of IOhSdhTxView, IOhSonetTxView and
    // IOhStm0eTxView (the base presenter reads none of its own members).
    public interface IOhTxView : IApplicationViewContent
    {
    }
}
