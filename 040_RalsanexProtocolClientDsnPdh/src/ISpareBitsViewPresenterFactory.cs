/*
 * Creates the spare bits receive and transmit presenters, each from the matching sub-view that
 * ISpareBitsView exposes.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ISpareBitsViewPresenterFactory : ITypedFactory
  {
    SpareBitsRxPresenter  CreateSpareBitsRxPresenter( ISpareBitsRxView                view );
    SpareBitsTxPresenter  CreateSpareBitsTxPresenter( ISpareBitsTxView                view );
  }
}
