using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Generic interface definition for pattern View Model Publishers
   /// that are supposed to provide their pattern configuration data towards a pattern configuration page and its dependent Views.
   /// </summary>
   /// <typeparam name="TCtrl">Type of the operation interface that is required to handle the pattern configuration.</typeparam>
   public interface IPatternConfigurationModelProvider<TCtrl> : IPatternConfigurationModelProvider, IModelProvider where TCtrl : IDbPatternConfigurationCoupledCtrl
   {
      /// <summary>
      /// Gets or sets the pattern configuration model ID.
      /// </summary>
      IModelID PatternConfigurationID { get; set; }

      /// <summary>
      /// Gets or sets the pattern configuration operation.
      /// </summary>
      TCtrl PatternConfigurationOperation { get; set; }
   }
}
