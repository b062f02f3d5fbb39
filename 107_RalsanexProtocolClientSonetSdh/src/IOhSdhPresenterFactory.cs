/*
 * Typed factory for four Oh presenters, Rx and Tx for SDH and for Stm0e, each bound to the
 * matching view passed in.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhSdhPresenterFactory : ITypedFactory
    {
        OhSdhRxPresenter CreateOhSdhRxPresenter(IOhSdhRxView view);

        OhSdhTxPresenter CreateOhSdhTxPresenter(IOhSdhTxView view);

        OhStm0eRxPresenter CreateOhStm0eRxPresenter(IOhStm0eRxView view);

        OhStm0eTxPresenter CreateOhStm0eTxPresenter(IOhStm0eTxView view);
    }
}
