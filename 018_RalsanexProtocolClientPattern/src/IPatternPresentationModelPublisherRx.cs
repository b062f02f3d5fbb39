using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern receiver view Model Publisher interface
   /// </summary>
   public interface IPatternPresentationModelPublisherRx : IPatternPresentationModelPublisher, IPatternSinglePortAlarmsErrorsModelProvider
   {
      /// <summary>
      /// Gets or sets the pattern API for receiver
      /// </summary>
      ITFPatternBrowserRx PatternRxBrowser { set; }

      /// <summary>
      /// Gets or sets the pattern API for the 2nd receiver
      /// </summary>
      ITFPatternBrowserRx PatternRx2Browser { set; }

      /// <summary>
      /// Gets or sets whether lane distribution is used
      /// </summary>
      bool IsDualRx { set; }

      /// <summary>
      /// Gets the pattern receiver threshold injection model Id.
      /// </summary>
      IModelID PatternThresholdInjectionRxID { get; }
   }
}
