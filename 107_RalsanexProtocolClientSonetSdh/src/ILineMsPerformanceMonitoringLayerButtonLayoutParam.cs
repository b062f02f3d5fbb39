/*
 * Layout parameters for the Line Ms performance monitoring layer button, adding the receive-side
 * SonetSdhMode.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILineMsPerformanceMonitoringLayerButtonLayoutParam : ISonetSdhPerformanceMonitoringLayoutParam, ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeRx { get; }
    }
}
