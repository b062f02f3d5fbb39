/*
 * Layout parameters for the Hop performance monitoring layer button, adding the receive-side
 * SonetSdhMode.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopPerformanceMonitoringLayerButtonLayoutParam : ISonetSdhPerformanceMonitoringLayoutParam, ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeRx { get; }
    }
}
