using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Dual port pattern performance monitoring layer button layout parameter definition
   /// </summary>
   public interface IPatternDualPortPerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
   {
      /// <summary>
      /// Load dual port pattern performance monitoring page
      /// </summary>
      void LoadPatternDualPortPerformanceMonitoringPage();
   }
}
