using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Topology;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides DSnPdh DualRx Bert summary view with access to model properties for whole test case.
    /// Supports model property name and description globalization.
    /// </summary>
    /// <remarks>
    /// This is the dynamic compiler generated interface.
    /// Modify the interface IBertSummaryModelProvider with a new model id property or new model id 
    /// metadata that has its scope attribute set for "SummaryView".
    /// Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Client\TFSonetSdhDsnPdhBertSummaryModelProviderGenerator.cs
    /// </remarks>
    public interface IDualRxBertSummaryModelProvider : IPatternDualRxAlarmsErrorsModelProvider, IPatternSinglePortAlarmsErrorsModelProvider, IBertSummaryModelProvider
    {
        // Both IPatternSinglePortAlarmsErrorsModelProvider and IBertSummaryModelProvider declare it; named once for the presenter.
        new IModelID PatternStatisticRxID { get; }

        /// <summary>
        /// Gets the pattern SDT statistic RX2 ID.
        /// </summary>
        /// <value>
        /// The pattern SDT statistic RX2 ID.
        /// </value>
        IModelID PatternSdtStatisticRx2ID { get; }

        /// <summary>
        /// Gets the frequency RX2 ID.
        /// </summary>
        /// <value>
        /// The frequency RX2 ID.
        /// </value>
        IModelID FrequencyRx2ID { get; }

        /// <summary>
        /// Gets the pattern SDT threshold statistic2 ID.
        /// </summary>
        /// <value>
        /// The pattern SDT threshold statistic2 ID.
        /// </value>
        IModelID PatternSdtThresholdStatistic2ID { get; }

        /// <summary>
        /// Gets the pattern threshold statistic2 ID.
        /// </summary>
        /// <value>
        /// The pattern threshold statistic2 ID.
        /// </value>
        IModelID PatternThresholdStatistic2ID { get; }

        /// <summary>
        /// Gets the Pattern Threshold Injection for Rx2.
        /// </summary>
        /// <value>
        /// The Pattern Threshold Injection2.
        /// </value>
        IDbPatternThresholdInjectionCtrl PatternThresholdInjection2 { get; }

        /// <summary>
        /// Gets the Pattern SDT Threshold Injection for Rx2
        /// </summary>
        /// <value>
        /// The Pattern SDT Threshold Injection2.
        /// </value>
        IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection2 { get; }
    }
}
