using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern SDT result report View Model Publishers
   /// that are supposed to provide their data towards pattern SDT result report and its dependent Views.
   /// </summary>
   public interface ISDTResultsReportModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets the pattern SDT statistics model ID
      /// </summary>
      IModelID PatternSdtStatisticRxID{ get; }

      /// <summary>
      /// Gets the pattern SDT threshold statistics model ID
      /// </summary>
      IModelID PatternSdtThresholdStatisticID { get; }

      /// <summary>
      /// Gets the pattern SDT injection model Id.
      /// </summary>
      IModelID PatternSdtInjectionID { get; }
   }
}
