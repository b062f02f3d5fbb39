using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern performance monitoring View 
   /// </summary>
   public interface IPatternPerformanceMonitoringView : IApplicationViewContent
   {
      /// <summary>
      /// Gets the performance monitoring G821/ISM application control view.
      /// </summary>
      ISinglePortEpmsAppControlView G821IsmControl { get; }

      /// <summary>
      /// Gets the performance monitoring M2100/OOSM application control view.
      /// </summary>
      ISinglePortEpmsAppControlView M2100OosmIsmControl { get; }
   }
}
