using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Topology;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application presenter with access to the summary views for 
    /// a BERT test that contains a DSN, PDH path and DSN-based physical interface configuration and a dual Rx. 
    /// Allows the managing of that summary view informational items by the application presenter.
    /// </summary>
    /// <remarks>This is a dynamic compiler generated interface.</remarks>
    internal interface IDualRxBertSummaryView : IApplicationView<IApplicationUIFactory>,
        IApplicationViewItemContainer<IApplicationUIFactory>, IApplicationViewContent, IApplicationViewEvents
    {
        /// <summary>
        /// Gets the pass/fail status view item.
        /// </summary>
        IAlarmViewItem PassFailBerMeter { get; }

        /// <summary>
        /// Gets the status pass fail.
        /// </summary>
        /// <value>
        /// The status pass fail.
        /// </value>
        IAlarmViewItem StatusPassFail { get; }

        /// <summary>
        /// Gets the pass/fail status SDT view item.
        /// </summary>
        IAlarmViewItem PassFailSdt { get; }
        
        /// <summary>
        /// Gets the Summary Log Full view item.
        /// </summary>
        IAlarmListViewViewItem LoggerFull { get; }

        /// <summary>
        /// Sets the injection mode.
        /// </summary>
        /// <value>
        /// The injection mode.
        /// </value>
        GlobalInjectionMode InjectionMode { set; }
        #region Rx1 elements

        /// <summary>
        /// Gets the bit error rate label.
        /// </summary>
        IListViewItem BitError { get; }

        /// <summary>
        /// Gets the Bert injection amount textbox.
        /// </summary>
        ITextViewItem Amount { get; }

        /// <summary>
        /// Gets the Bert injection rate textbox.
        /// </summary>
        ITextViewItem Rate { get; }

        /// <summary>
        /// Gets the inject button.
        /// </summary>
        /// <value>
        /// The inject button.
        /// </value>
        IButtonViewItem InjectButton { get; }

        /// <summary>
        /// Gets the continuous injection button.
        /// </summary>
        /// <value>
        /// The continuous injection button.
        /// </value>
        IBooleanViewItem ContinuousInjectionButton { get; }
        
        /// <summary>
        /// Gets the status bar.
        /// </summary>
        ITextViewItem Status { get; }

        /// <summary>
        /// Gets the start bar.
        /// </summary>
        ITextViewItem StartTime { get; }

        /// <summary>
        /// Gets the Power Recovery count view item.
        /// </summary>
        ITextViewItem PowerRecoveryCount { get; }

        /// <summary>
        /// Gets the BER threshold.
        /// </summary>
        ITextViewItem BerThreshold { get; }

        /// <summary>
        /// Gets the Disruption count view item.
        /// </summary>
        ITextViewItem DisruptionCount { get; }

        /// <summary>
        /// Gets the SDT threshold.
        /// </summary>
        ITextViewItem SdtThreshold { get; }
        
        /// <summary>
        /// Gets the Clock - measured received clock frequency view item.
        /// </summary>
        ITextViewItem RxFreqValue { get; }

        /// <summary>
        /// Gets the Clock - measured offset frequency view item.
        /// </summary>
        IAlarmViewItem OffsetValue { get; }

        /// <summary>
        /// Gets the Clock - measured maximum negative offset frequency view item.
        /// </summary>
        IAlarmViewItem MaxNegOffsetValue { get; }

        /// <summary>
        /// Gets the Clock - measured maximum positive offset frequency view item.
        /// </summary>
        IAlarmViewItem MaxPosOffsetValue { get; }

        /// <summary>
        /// Gets the Disruption - lost time over the last run view item.
        /// </summary>
        ITextViewItem DisruptionTimeTotalValue { get; }

        /// <summary>
        /// Gets the Disruption - average time over the last run view item.
        /// </summary>
        ITextViewItem DisruptionTimeAverageValue { get; }

        /// <summary>
        /// Gets the Disruption - last Disruption view item.
        /// </summary>
        ITextViewItem DisruptionTimeLastValue { get; }

        /// <summary>
        /// Gets the Disruption - shortest Disruption view item.
        /// </summary>
        ITextViewItem DisruptionTimeShortestValue { get; }

        /// <summary>
        /// Gets the Disruption - longest Disruption view item.
        /// </summary>
        ITextViewItem DisruptionTimeLongestValue { get; }

        /// <summary>
        /// Gets the bit error rate bar item.
        /// </summary>
        IMeterBarViewItem MeterBar { get; }

        /// <summary>
        /// Gets the bit error rate bar item first scale value text item.
        /// </summary>
        ITextViewItem ScaleStep1 { get; }

        /// <summary>
        /// Gets the bit error rate bar item second scale value text item.
        /// </summary>
        ITextViewItem ScaleStep2 { get; }

        /// <summary>
        /// Gets the bit error rate bar item third scale value text item.
        /// </summary>
        ITextViewItem ScaleStep3 { get; }

        /// <summary>
        /// Gets the bit error rate bar item fourth scale value text item.
        /// </summary>
        ITextViewItem ScaleStep4 { get; }

        /// <summary>
        /// Gets the bit error rate bar item fifth scale value text item.
        /// </summary>
        ITextViewItem ScaleStep5 { get; }

        /// <summary>
        /// Gets the bit error rate numerical text item left from the bit error rate bar.
        /// </summary>
        ITextViewItem BitErrorRate { get; }
        #endregion

        #region Rx2 equivalent elements
        /// <summary>
        /// Gets the bit error rate bar RX2 item.
        /// </summary>
        IMeterBarViewItem MeterBar2 { get; }
        
        /// <summary>
        /// Gets the pass/fail status view item for Rx2.
        /// </summary>
        IAlarmViewItem PassFailBerMeter2 { get; }

        /// <summary>
        /// Gets the pass/fail status SDT view item for rx2.
        /// </summary>
        IAlarmViewItem PassFailSdt2 { get; }
       
        /// <summary>
        /// Gets the Clock - measured received clock frequency view item for rx2.
        /// </summary>
        ITextViewItem RxFreqValue2 { get; }

        /// <summary>
        /// Gets the Clock - measured offset frequency view item for rx2.
        /// </summary>
        IAlarmViewItem OffsetValue2 { get; }

        /// <summary>
        /// Gets the Clock - measured maximum negative offset frequency view item for rx2.
        /// </summary>
        IAlarmViewItem MaxNegOffsetValue2 { get; }

        /// <summary>
        /// Gets the Clock - measured maximum positive offset frequency view item for rx2.
        /// </summary>
        IAlarmViewItem MaxPosOffsetValue2 { get; }

        /// <summary>
        /// Gets the Disruption - lost time over the last run view item.
        /// </summary>
        ITextViewItem DisruptionTimeTotalValue2 { get; }

        /// <summary>
        /// Gets the Disruption - average time over the last run view item.
        /// </summary>
        ITextViewItem DisruptionTimeAverageValue2 { get; }

        /// <summary>
        /// Gets the Disruption - last Disruption view item.
        /// </summary>
        ITextViewItem DisruptionTimeLastValue2 { get; }

        /// <summary>
        /// Gets the Disruption - shortest Disruption view item.
        /// </summary>
        ITextViewItem DisruptionTimeShortestValue2 { get; }

        /// <summary>
        /// Gets the Disruption - longest Disruption view item.
        /// </summary>
        ITextViewItem DisruptionTimeLongestValue2 { get; }

        /// <summary>
        /// Gets the Disruption count view item.
        /// </summary>
        ITextViewItem DisruptionCount2 { get; }
        #endregion
        
        /// <summary>
        /// Gets the pattern specific strings group containing the pattern alarms and errors.
        /// </summary>
        IPatternDualRxAlarmsErrorsView PatternDualRxAlarmsErrorsView { get; }
    }
}
