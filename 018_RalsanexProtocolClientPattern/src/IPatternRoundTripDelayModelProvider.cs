using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern round trip delay View Model Publishers
   /// that are supposed to provide their data towards pattern round trip delay page and its dependent Views.
   /// </summary>
   public interface IPatternRoundTripDelayModelProvider : IPatternRoundTripDelayReportModelProvider
   {
      /// <summary>
      /// Gets the RTD injection Id.
      /// </summary>
      IModelID RtdInjectionID { get; }

      /// <summary>
      /// Gets the RTD injection operation interface.
      /// </summary>
      IDbRtdInjectionCtrl RtdInjectionOperation{ get; }

      /// <summary>
      /// Gets the RTD unit setting operation.
      /// </summary>
      IDbRtdUnitSettingsCtrl RtdUnitSettingsOperation { get; }
   }
}
