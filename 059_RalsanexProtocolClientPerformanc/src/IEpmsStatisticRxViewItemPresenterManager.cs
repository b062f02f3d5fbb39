/*
 * View item presenter that can create its view item presenters and accept a database object as
 * data.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IEpmsStatisticRxViewItemPresenterManager : IViewItemPresenter
  {
    void CreateViewItemPresenters();

    void SetDbObject(IDbObject data);
  }
}
