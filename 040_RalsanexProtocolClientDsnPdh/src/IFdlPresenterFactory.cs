/*
 * Creates the three FDL sub-panel presenters, each from its view alone. No model provider or
 * layout parameter is passed, so anything else a presenter needs has to come from the factory
 * implementation.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFdlPresenterFactory : ITypedFactory
  {
    FdlPerformanceMessageTxPresenter CreateFdlPerformanceMessageTxPresenter( IFdlPerformanceMessageTxView view );
    FdlPerformanceMessageEventCountPresenter CreateFdlPerformanceMessageEventCountPresenter( IFdlPerformanceMessageEventCountView view );
    FdlPerformanceMessageReportCountPresenter CreateFdlPerformanceMessageReportCountPresenter( IFdlPerformanceMessageReportCountView view );
  }
}
