using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Ds1 performance monitoring layer button layout parameter: loads the Ds1 performance monitoring page.
    /// </summary>
    public interface IDs1PerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Load the Ds1 performance monitoring page
        /// </summary>
        void LoadDs1PerformanceMonitoringPage();
    }
}
