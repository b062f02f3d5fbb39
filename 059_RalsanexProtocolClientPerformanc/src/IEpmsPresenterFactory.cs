/*
 * Typed factory that builds the single-port and dual-port presenters from a view, a matching model
 * provider and a layout parameter; both take the read-only IEpmsLayoutParam, not the settable
 * dual-port one.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IEpmsPresenterFactory : ITypedFactory
  {
    SinglePortEpmsAppControlPresenter CreateSinglePortEpmsAppControlPresenter(
      ISinglePortEpmsAppControlView view,
      ISinglePortEpmsAppControlModelProvider modelProvider,
      IEpmsLayoutParam layoutParam);

    DualPortEpmsAppControlPresenter CreateDualPortEpmsAppControlPresenter(
      IDualPortEpmsAppControlView view,
      IDualPortEpmsAppControlModelProvider modelProvider,
      IEpmsLayoutParam layoutParam);
  }
}
