using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Interface for the Signal detection Statistic Provider
   /// </summary>
   public interface IPatternSignalAutodetectModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets the pattern signal auto-detect statistic model Id.
      /// </summary>
      IModelID PatternSignalAutoDetectStatisticRxID { get; }
   }
}
