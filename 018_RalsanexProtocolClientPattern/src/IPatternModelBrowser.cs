using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
   /// <summary>
   /// Pattern model browser interface
   /// </summary>
   public interface IPatternModelBrowser : IModelBrowser
   {
      /// <summary>
      /// Gets the Global Pattern Injection processor.
      /// </summary>
      IDbGlobalPatternInjectionProcessor IDbGlobalPatternInjectionProcessor { get; }

      /// <summary>
      /// Gets the Global Pattern Injection Dependencies Provider.
      /// </summary>
      IDbModelProcessorDependenciesController<IDbGlobalPatternInjectionDependenciesModelProvider> GlobalPatternInjectionProcessorDependenciesProvider { get; }

      /// <summary>
      /// Gets the global pattern globalization dependencies.
      /// </summary>
      IDbModelProcessorDependenciesController<IDbPatternGlobalizationDependenciesModelProvider> GlobalizationProcessorDependenciesProvider { get; }

      /// <summary>
      /// Gets the Bit-Error injection dependencies provider.
      /// </summary>
      IDbModelProcessorDependenciesController<IDbBitErrorInjectionDependenciesProvider> DbBitErrorInjectionDependenciesProvider { get; }

      /// <summary>
      /// Gets the RTD unit setting object identifier.
      /// </summary>
      IDbObjectID RtdUnitSettingsID { get; }

      /// <summary>
      /// Gets the RTD unit setting operation.
      /// </summary>
      IDbRtdUnitSettingsCtrl RtdUnitSettingsOperation { get; }

      /// <summary>
      /// Gets the Bit-Error injection Settings operation.
      /// </summary>
      IDbBitErrorInjectionProcessor BitErrorInjectionOperation { get; }

      /// <summary>
      /// Gets the Bit-Error injection Settings Id.
      /// </summary>
      IDbObjectID BitErrorInjectionID { get; }

      /// <summary>
      /// Gets the Lanes Selector operation.
      /// </summary>
      IDbLanesErrorAlarmDisplaySelectorSettingsCtrl LanesErrorAlarmDisplaySelectorOperation { get; }

      /// <summary>
      /// Gets the Lanes selector settings Object Id.
      /// </summary>
      IDbObjectID LanesErrorAlarmDisplaySelectorSettingID { get; }
   }
}
