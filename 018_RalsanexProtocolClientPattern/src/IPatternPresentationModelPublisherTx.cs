using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern transmitter view Model Publisher interface
   /// </summary>
   public interface IPatternPresentationModelPublisherTx : IPatternPresentationModelPublisher
   {
      /// <summary>
      /// Gets or sets the pattern API
      /// </summary>
      ITFPatternBrowserTx PatternTxBrowser { set; }

      /// <summary>
      /// Bit-Error injection Settings Id.
      /// </summary>
      IModelID BitErrorInjectionID { get; }

      /// <summary>
      /// Bit-Error injection Settings operation.
      /// </summary>
      IDbBitErrorInjectionProcessor BitErrorInjectionOperation { get; }

      /// <summary>
      /// Pattern test injection operation.
      /// </summary>
      IDbPatternInjectionCtrl PatternInjectionOperation { get; }

      /// <summary>
      /// Pattern test injection model ID.
      /// </summary>
      IModelID PatternInjectionID { get; }
   }
}
