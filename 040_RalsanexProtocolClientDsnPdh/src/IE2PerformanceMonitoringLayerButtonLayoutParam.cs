using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// E2 performance monitoring layer button layout parameter: loads the E2 performance monitoring page.
    /// </summary>
    public interface IE2PerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Load the E2 performance monitoring page
        /// </summary>
        void LoadE2PerformanceMonitoringPage();
    }
}
