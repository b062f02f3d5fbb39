using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern performance monitoring View Model Publishers
   /// that are supposed to provide their data towards pattern performance monitoring page View and its dependent Views.
   /// </summary>
   public interface IPatternDualPortPerformanceMonitoringModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets the performance monitoring G821/ISM application control model provider.
      /// </summary>
      IDualPortEpmsAppControlModelProvider PatternDualPortEpmsG821IsmModelProvider { get; }

      /// <summary>
      /// Gets the performance monitoring M2100/OOSM application control model provider.
      /// </summary>
      IDualPortEpmsAppControlModelProvider PatternDualPortEpmsM2100OosmModelProvider { get; }
   }
}
