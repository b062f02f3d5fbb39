using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// E1 performance monitoring layer button layout parameter: loads the E1 performance monitoring page.
    /// </summary>
    public interface IE1PerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Load the E1 performance monitoring page
        /// </summary>
        void LoadE1PerformanceMonitoringPage();
    }
}
