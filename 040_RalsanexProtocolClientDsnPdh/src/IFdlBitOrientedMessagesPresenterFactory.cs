/*
 * Factory contract that builds the Rx and Tx presenters for Fdl bit-oriented messages, each for
 * the matching Rx or Tx view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlBitOrientedMessagesPresenterFactory : ITypedFactory
    {
        FdlBitOrientedMessagesRxPresenter CreateRxPresenter(IFdlBitOrientedMessagesRxView view);
        FdlBitOrientedMessagesTxPresenter CreateTxPresenter(IFdlBitOrientedMessagesTxView view);
    }
}
