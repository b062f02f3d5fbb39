/*
 * Creates the FEAC receive and transmit presenters, each from the matching sub-view that IFeacView
 * exposes.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFeacPresenterFactory : ITypedFactory
  {
    FeacRxPresenter  CreateRxPresenter( IFeacViewRx                 view  );
    FeacTxPresenter  CreateTxPresenter( IFeacViewTx                 view );
  }
}
