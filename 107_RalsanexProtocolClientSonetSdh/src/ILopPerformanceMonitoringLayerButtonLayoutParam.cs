/*
 * Layout parameter for the Lop performance monitoring buttons; it adds SonetSdhModeRx to the
 * shared SONET/SDH monitoring layout parameters.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopPerformanceMonitoringLayerButtonLayoutParam : ISonetSdhPerformanceMonitoringLayoutParam, ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeRx { get; }
    }
}
