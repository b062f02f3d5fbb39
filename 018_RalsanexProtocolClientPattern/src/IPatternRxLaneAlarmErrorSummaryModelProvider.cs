using Ralsanex.Protocol.Application.ModelServices;
namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Interface for the per Rx lane alarm and error summary model provider
   /// </summary>
   public interface IPatternRxLaneAlarmErrorSummaryModelProvider
   {
      /// <summary>
      /// Gets the pattern receiver statistic model Id.
      /// </summary>
      IModelID PatternRxStatisticID { get; }
   }
}
