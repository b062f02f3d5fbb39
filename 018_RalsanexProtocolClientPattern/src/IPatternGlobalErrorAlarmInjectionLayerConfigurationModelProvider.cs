using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern injection layer error types definition interface
   /// </summary>
   public interface IPatternGlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
   {
      /// <summary>
      /// Gets pattern test injection model ID.
      /// </summary>
      IModelID PatternInjectionID { get; }

      /// <summary>
      /// Gets HMI pattern test injection control interface.
      /// </summary>
      IDbPatternInjectionCtrl PatternInjectionOperation { get; }
   }
}
