/*
 * Typed factory for the SONET Rx and Tx Oh presenters, each bound to the view passed in.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhSonetPresenterFactory : ITypedFactory
    {
        OhSonetRxPresenter CreateOhSonetRxPresenter(IOhSonetRxView view);
        OhSonetTxPresenter CreateOhSonetTxPresenter(IOhSonetTxView view);
    }
}
