using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// E4 performance monitoring layer button layout parameter: loads the E4 performance monitoring page.
    /// </summary>
    public interface IE4PerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Load the E4 performance monitoring page
        /// </summary>
        void LoadE4PerformanceMonitoringPage();
    }
}
