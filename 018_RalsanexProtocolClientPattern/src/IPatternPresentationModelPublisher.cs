using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern transmitter view Model Publisher interface
   /// </summary>
   public interface IPatternPresentationModelPublisher : IModelPublisher, IInitializable, IActivable, IDbGlobalPatternInjectionDependenciesModelProvider, IInjectionProcessorDependenciesModelProvider, IPatternGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IPatternConfigurationRxModelProvider, IPatternConfigurationTxModelProvider, IPatternConfigurationCoupledModelProvider, IPatternConfigurationModelProvider, IPatternSignalAutodetectModelProvider, IPatternRoundTripDelayModelProvider, IPatternRoundTripDelayReportModelProvider, IPerLanePatternUnframedConfigurationPageModelProvider
   {
      /// <summary>
      /// Pattern transmitter or receiver configuration
      /// </summary>
      DirectionConfiguration DirectionConfiguration { set; }

      /// <summary>
      /// Pattern model browser.
      /// </summary>
      IPatternModelBrowser PatternModelBrowser { set; }

      /// <summary>
      /// pattern injection error and alarm selection interface.
      /// </summary>
      IGlobalInjectionModelBrowser GlobalInjectionModelBrowser { set; }

      /// <summary>
      /// pattern globalization model Browser.
      /// </summary>
      IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { set; }

      /// <summary>
      /// Gets or sets whether the test pattern in the management interface is in framed mode.
      /// </summary>
      bool PatternFramed { set; }

      /// <summary>
      /// Gets or sets whether a transmit Sdt pattern can be enabled.
      /// </summary>
      bool TASdtAvailable { set; }

      /// <summary>
      /// Test case handler browser component.
      /// </summary>
      ITATestCaseHandler TestCaseHandlerBrowser { set; }
   }
}
