using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Ds3 performance monitoring layer button layout parameter: loads the Ds3 performance monitoring page.
    /// </summary>
    public interface IDs3PerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Load the Ds3 performance monitoring page
        /// </summary>
        void LoadDs3PerformanceMonitoringPage();
    }
}
