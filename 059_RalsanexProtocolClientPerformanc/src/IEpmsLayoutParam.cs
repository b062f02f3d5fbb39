/*
 * Layout parameter that exposes the selected standard for reading only.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IEpmsLayoutParam : ILayoutParameterProvider
  {
    EpmsStandard Standard { get; }
  }
}
