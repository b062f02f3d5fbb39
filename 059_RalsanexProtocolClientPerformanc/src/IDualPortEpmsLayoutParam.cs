/*
 * Layout parameter whose standard can be set through this interface but not read.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IDualPortEpmsLayoutParam : ILayoutParameterProvider
  {
    EpmsStandard Standard { set; }
  }
}
