using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Ds1 dual port performance monitoring layer button layout parameter: loads the Ds1 performance monitoring page.
    /// </summary>
    public interface IDs1DualPortPerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Load the Ds1 performance monitoring page
        /// </summary>
        void LoadDs1PerformanceMonitoringPage();
    }
}
