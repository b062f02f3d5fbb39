/*
 * Declares the layout parameter and model provider contracts behind the BERT summary. The layout
 * parameter supplies a direction configuration. The model provider exposes model identifiers for
 * activation, pattern, threshold, frequency, alarm, chronometer and power-up and restore
 * statistics. It pairs each injection identifier with an object of a control or processor type of
 * the matching name.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Layout parameters for the Bert Workspace Forms
    /// </summary>
    public interface IBertSummaryLayoutParam : ILayoutParameterProvider
    {
        DirectionConfiguration DirectionConfiguration { get; }
    }

    /// <summary>
    /// Interface for the BERT Model Provider
    /// </summary>
    public interface IBertSummaryModelProvider : IModelProvider
    {
        IModelID TestActivationID { get; }

        /// <summary>
        /// Pattern statistics come in a plain and an Sdt form, each with its own threshold
        /// injection and threshold statistic identifier.
        /// </summary>
        IModelID PatternStatisticRxID { get; }
        IModelID PatternSdtStatisticRxID { get; }
        IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection { get; }
        IModelID PatternSdtThresholdInjectionID { get; }
        IDbPatternThresholdInjectionCtrl PatternThresholdInjection { get; }
        IModelID PatternThresholdInjectionID { get; }

        IModelID FrequencyRxID { get; }

        IModelID PatternSdtThresholdStatisticID { get; }
        IModelID PatternThresholdStatisticID { get; }
        IModelID ExpertModeStatisticID { get; }
        IModelID GlobalAlarmErrorStatisticID { get; }
        IModelID TestChronometerID { get; }
        IModelID PowerUpAndRestoreStatisticsID { get; }

        // Injection
        IModelID PatternInjectionID { get; }
        IDbPatternInjectionCtrl PatternInjectionOperation { get; }

        /// <summary>
        /// Global and bit error injections are exposed as processor types, unlike the pattern
        /// injections above, which are control types.
        /// </summary>
        IModelID GlobalInjectionID { get; }
        IDbGlobalInjectionProcessor GlobalInjectionOperation { get; }

        IModelID BitErrorInjectionID { get; }
        IDbBitErrorInjectionProcessor BitErrorInjectionOperation { get; }
    }
}
