using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Limited interface definition for pattern View Model Publishers
   /// that are supposed to provide their pattern configuration data towards Rx direction pattern configuration and its dependent Views.
   /// </summary>
   public interface IPatternConfigurationRxModelProvider : IPatternConfigurationModelProvider<IDbPatternConfigurationRxCtrl>
   {
      /// <summary>
      /// Gets or sets the pattern configuration of 2nd port model ID.
      /// </summary>
      IModelID PatternConfigID { get; set; }
   }
}
