using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern round trip delay View Model Publishers
   /// that are supposed to provide their data towards pattern round trip delay page and its dependent Views.
   /// </summary>
   public interface IPatternRoundTripDelayReportModelProvider : IModelProvider
   {
      /// <summary>
      /// Gets the pattern receiver statistic model Id.
      /// </summary>
      IModelID RtdStatisticRxID { get; }

      /// <summary>
      /// Gets the RTD unit setting object Id.
      /// </summary>
      IModelID RtdUnitSettingsID { get; }
   }
}
