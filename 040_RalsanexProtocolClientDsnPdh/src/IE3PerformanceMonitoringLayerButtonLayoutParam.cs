using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// E3 performance monitoring layer button layout parameter: loads the E3 performance monitoring page.
    /// </summary>
    public interface IE3PerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Load the E3 performance monitoring page
        /// </summary>
        void LoadE3PerformanceMonitoringPage();
    }
}
