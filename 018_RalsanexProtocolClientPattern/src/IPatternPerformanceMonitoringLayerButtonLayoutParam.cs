using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern performance monitoring layer button layout parameter definition
   /// </summary>
   public interface IPatternPerformanceMonitoringLayerButtonLayoutParam : ILayoutParameterProvider
   {
      /// <summary>
      /// Load pattern performance monitoring page
      /// </summary>
      void LoadPatternPerformanceMonitoringPage();
   }
}
