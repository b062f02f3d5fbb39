/*
 * Exposes one traffic stream's receive statistics as four single-row tables (throughput
 * utilization, throughput bandwidth, jitter and latency) and as four threshold verdicts. The
 * constructor builds the elements and then lets an optional configuration loader format them.
 * OnInitialize attaches pull callbacks, so values are read from the instrument each time an
 * element asks for them rather than being stored here. OnConnect registers the four statistic
 * wrappers from InterfaceLoader. Every callback reads through a clone getter that prefers the
 * clone held for that wrapper and falls back to the live instance. Each table's display state
 * follows the member state of a single field of its source.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using System.Collections.ObjectModel;


namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// Page model exposing the throughput, bandwidth, jitter and latency results
    /// and the threshold verdicts of a traffic stream available within an instrument.
    /// </summary>
    internal class EtherSamKpisPageModel : InstrumentPageModel<IEtherSamStringLoader, IEtheSamKpisInterfaceLoader>
    {
        #region Private Declarations
        /// <summary>
        /// These are single-row tables. Each rows callback adds its values in the same order as the
        /// header strings given in the constructor, so reordering either side mislabels the
        /// columns.
        /// </summary>
        private TableDoubleModelElement m_resultsThroughputTable;
        private TableDoubleModelElement m_resultsThroughputBandwidthTable;
        private TableDoubleModelElement m_resultsJitterTable;
        private TableDoubleModelElement m_resultsLatencyTable;
        /// <summary>
        /// The verdict elements read from the threshold statistic. Each one's display state comes
        /// from the matching member's state, not from its value.
        /// </summary>
        private BoolModelElement m_streamVerdict;
        private BoolModelElement m_averageThroughputVerdict;
        private BoolModelElement m_maxJitterVerdict;
        private BoolModelElement m_maxLatencyVerdict;
        #endregion

        #region Construction
        public EtherSamKpisPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IEtherSamStringLoader stringLoader, IConfigurationLoader<EtherSamKpisPageModel, ProtocolInstrument> configurationLoader, IEtheSamKpisInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // The elements are created before the loader runs, because LoadConfiguration receives
            // this instance and may set formatters on them. The bandwidth table lists Minimum
            // before Maximum, unlike the other tables, and GetThroughputBandwidthResultsTable adds
            // its values in that same order.
            m_resultsThroughputTable = new TableDoubleModelElement(m_cloneAccessKey, new string[] { "Maximum", "Minimum", "Current", "Average" });
            m_resultsThroughputBandwidthTable = new TableDoubleModelElement(m_cloneAccessKey, new string[] { "Minimum", "Maximum", "Current", "Average" });
            m_resultsJitterTable = new TableDoubleModelElement(m_cloneAccessKey, new string[] { "Maximum", "Minimum", "Current", "Average", "Estimate" });
            m_resultsLatencyTable = new TableDoubleModelElement(m_cloneAccessKey, new string[] { "Maximum", "Minimum", "Current", "Average" });
            m_streamVerdict = new BoolModelElement(true, m_cloneAccessKey);
            m_averageThroughputVerdict = new BoolModelElement(true, m_cloneAccessKey);
            m_maxJitterVerdict = new BoolModelElement(true, m_cloneAccessKey);
            m_maxLatencyVerdict = new BoolModelElement(true, m_cloneAccessKey);
         
            // A null loader is allowed; the elements then keep whatever formatting they were
            // constructed with.
            if(configurationLoader != null)
                configurationLoader.LoadConfiguration(this);

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The fields behind these properties are assigned only in the constructor, so each
        /// property returns the same element instance for the model's lifetime.
        /// </summary>
        public ITableDoubleModelElement ResultsThroughputTable
        {
            get
            {
                return m_resultsThroughputTable;
            }
        }
        public ITableDoubleModelElement ResultsThroughputBandwidthTable
        {
            get
            {
                return m_resultsThroughputBandwidthTable;
            }
        }
        public ITableDoubleModelElement ResultsJitterTable
        {
            get
            {
                return m_resultsJitterTable;
            }
        }
        public ITableDoubleModelElement ResultsLatencyTable
        {
            get
            {
                return m_resultsLatencyTable;
            }
        }
        /// <summary>
        /// The verdicts are handed out as IRangeValueModelElement&lt;bool&gt;, the interface
        /// through which callers read the BoolModelElement values.
        /// </summary>
        public IRangeValueModelElement<bool> StreamVerdict
        {
            get
            {
                return m_streamVerdict;
            }
        }
        public IRangeValueModelElement<bool> AverageThroughputVerdict
        {
            get
            {
                return m_averageThroughputVerdict;
            }
        }
        public IRangeValueModelElement<bool> MaxJitterVerdict
        {
            get
            {
                return m_maxJitterVerdict;
            }
        }
        public IRangeValueModelElement<bool> MaxLatencyVerdict
        {
            get
            {
                return m_maxLatencyVerdict;
            }
        }
        #endregion
#region clones
        /// <summary>
        /// Returns the clone kept for the throughput wrapper when GetCloneForWrapper finds one, and
        /// otherwise the live InterfaceLoader instance, so callers get an object of the right
        /// interface either way. The jitter, latency and threshold getters below follow the same
        /// pattern.
        /// </summary>
        private ITrafficStreamThroughputStatisticRx GetTrafficStreamThroughputStatisticRxClone()
        {
            var testClone = GetCloneForWrapper<ITrafficStreamThroughputStatisticRx>(InterfaceLoader.TrafficStreamThroughputStatisticRxInstance);
            if (testClone != null)
                return testClone;

            return InterfaceLoader.TrafficStreamThroughputStatisticRxInstance;
        }
        private ITrafficStreamJitterStatisticRx GetTrafficStreamJitterStatisticRxClone()
        {
            var testClone = GetCloneForWrapper<ITrafficStreamJitterStatisticRx>(InterfaceLoader.TrafficStreamJitterStatisticRxInstance);
            if (testClone != null)
                return testClone;

            return InterfaceLoader.TrafficStreamJitterStatisticRxInstance;
        }
        private ITrafficStreamLatencyStatisticRx GetTrafficStreamLatencyStatisticRxClone()
        {
            var testClone = GetCloneForWrapper<ITrafficStreamLatencyStatisticRx>(InterfaceLoader.TrafficStreamLatencyStatisticRxInstance);
            if (testClone != null)
                return testClone;

            return InterfaceLoader.TrafficStreamLatencyStatisticRxInstance;
        }
        /// <summary>
        /// The threshold statistic backs all four verdicts and their display states, so every
        /// verdict read goes through this getter.
        /// </summary>
        private ITrafficStreamThresholdStatistic GetTrafficStreamThresholdStatisticClone()
        {
            var testClone = GetCloneForWrapper<ITrafficStreamThresholdStatistic>(InterfaceLoader.TrafficStreamThresholdStatisticInstance);
            if (testClone != null)
                return testClone;

            return InterfaceLoader.TrafficStreamThresholdStatisticInstance;
        }
#endregion
        #region Initialization
        /// <summary>
        /// The callbacks are attached only after base.OnInitialize has run. Until this method runs,
        /// the elements have no source for rows, values or display state.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            m_resultsThroughputTable.RowsCallback = new GetDoubleRowsCallback(GetThroughputResultsTableInPercent);

            m_resultsThroughputTable.DisplayStateCallback =
                new GetDisplayStateCallback(GetThroughputDisplayState);
            m_resultsThroughputBandwidthTable.RowsCallback = new GetDoubleRowsCallback(GetThroughputBandwidthResultsTable);

            m_resultsThroughputBandwidthTable.DisplayStateCallback =
                new GetDisplayStateCallback(GetThroughputBandwidthDisplayState);

            m_resultsJitterTable.RowsCallback = new GetDoubleRowsCallback(GetJitterResultsTableInPercent);

            m_resultsJitterTable.DisplayStateCallback =
                new GetDisplayStateCallback(GetJitterDisplayState);


            m_resultsLatencyTable.RowsCallback = new GetDoubleRowsCallback(GetLatencyResultsTableInPercent);

            m_resultsLatencyTable.DisplayStateCallback =
                new GetDisplayStateCallback(GetLatencyDisplayState); 
            
            m_streamVerdict.ValueGetterCallback = new GetValueCallback<bool>(GetStreamVerdict);
            m_streamVerdict.DisplayStateCallback =
                new GetDisplayStateCallback(GetStreamVerdictDisplayState);

            m_averageThroughputVerdict.ValueGetterCallback = new GetValueCallback<bool>(GetAverageThroughputVerdict);
            m_averageThroughputVerdict.DisplayStateCallback =
                new GetDisplayStateCallback(GetAverageThroughputVerdictDisplayState);

            m_maxJitterVerdict.ValueGetterCallback = new GetValueCallback<bool>(GetMaxJitterVerdict);
            m_maxJitterVerdict.DisplayStateCallback =
                new GetDisplayStateCallback(GetMaxJitterVerdictDisplayState);

            m_maxLatencyVerdict.ValueGetterCallback = new GetValueCallback<bool>(GetMaxLatencyVerdict);
            m_maxLatencyVerdict.DisplayStateCallback =
                 new GetDisplayStateCallback(GetMaxLatencyVerdictDisplayState);


        }
        #endregion

        #region Connection
        /// <summary>
        /// The base connection runs first. The four wrappers registered here are the ones the clone
        /// getters later pass to GetCloneForWrapper.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamThroughputStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamJitterStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamLatencyStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamThresholdStatisticInstance);
        }
        /// <summary>
        /// Disconnection routes through the public DisConnectKpisPageModel, so outside code can run
        /// the same base disconnect directly.
        /// </summary>
        protected override void OnDisconnect()
        {
            DisConnectKpisPageModel();
        }
        public void DisConnectKpisPageModel()
        {
            base.OnDisconnect();
        }

        #endregion

        #region Public API
        /// <summary>
        /// Builds the one utilization row in the header order Maximum, Minimum, Current, Average.
        /// </summary>
        private ReadOnlyCollection<TableRowDoubleModelelement> GetThroughputResultsTableInPercent()
        {
            var data = new List<TableRowDoubleModelelement>();
            var items = new List<double>();
            // Each value calls the clone getter again, so a single row makes four separate
            // lookups.
            items.Add(GetTrafficStreamThroughputStatisticRxClone().MaximumUtilization);
            items.Add(GetTrafficStreamThroughputStatisticRxClone().MinimumUtilization);
            items.Add(GetTrafficStreamThroughputStatisticRxClone().CurrentUtilization);
            items.Add(GetTrafficStreamThroughputStatisticRxClone().AverageUtilization);
            // The row takes the table's ColumnHeaders, so each value pairs with the header at the
            // same index.
            data.Add(new TableRowDoubleModelelement(m_resultsThroughputTable.ColumnHeaders, items));
            items = null;

            return new ReadOnlyCollection<TableRowDoubleModelelement>(data);
        }
        /// <summary>
        /// Reads the bandwidth fields of the same throughput statistic that feeds the utilization
        /// table, in the Minimum, Maximum, Current, Average header order.
        /// </summary>
        private ReadOnlyCollection<TableRowDoubleModelelement> GetThroughputBandwidthResultsTable()
        {
            var data = new List<TableRowDoubleModelelement>();
            var items = new List<double>();
            items.Add(GetTrafficStreamThroughputStatisticRxClone().MinimumBandwidth);
            items.Add(GetTrafficStreamThroughputStatisticRxClone().MaximumBandwidth);
            items.Add(GetTrafficStreamThroughputStatisticRxClone().CurrentBandwidth);
            items.Add(GetTrafficStreamThroughputStatisticRxClone().AverageBandwidth);
            data.Add(new TableRowDoubleModelelement(m_resultsThroughputBandwidthTable.ColumnHeaders, items));
            items = null;

            return new ReadOnlyCollection<TableRowDoubleModelelement>(data);
        }
        /// <summary>
        /// Delay values are multiplied by 1000 before display, so a raw 0.0025 appears as 2.5.
        /// LastDelay fills the Current column, and EstimatedJitter fills the extra Estimate column.
        /// </summary>
        private ReadOnlyCollection<TableRowDoubleModelelement> GetJitterResultsTableInPercent()
        {
            var data = new List<TableRowDoubleModelelement>();
            var items = new List<double>();
            items.Add(GetTrafficStreamJitterStatisticRxClone().MaximumDelay * 1000);
            items.Add(GetTrafficStreamJitterStatisticRxClone().MinimumDelay * 1000);
            items.Add(GetTrafficStreamJitterStatisticRxClone().LastDelay * 1000);
            items.Add(GetTrafficStreamJitterStatisticRxClone().AverageDelay * 1000);
            items.Add(GetTrafficStreamJitterStatisticRxClone().EstimatedJitter * 1000);
            data.Add(new TableRowDoubleModelelement(m_resultsJitterTable.ColumnHeaders, items));
            items = null;

            return new ReadOnlyCollection<TableRowDoubleModelelement>(data);
        }
        /// <summary>
        /// Uses the same 1000 scaling as the jitter table: a raw MaximumLatency of 0.012 shows as
        /// 12.
        /// </summary>
        private ReadOnlyCollection<TableRowDoubleModelelement> GetLatencyResultsTableInPercent()
        {
            var data = new List<TableRowDoubleModelelement>();
            var items = new List<double>();
            items.Add(GetTrafficStreamLatencyStatisticRxClone().MaximumLatency * 1000);
            items.Add(GetTrafficStreamLatencyStatisticRxClone().MinimumLatency * 1000);
            items.Add(GetTrafficStreamLatencyStatisticRxClone().CurrentLatency * 1000);
            items.Add(GetTrafficStreamLatencyStatisticRxClone().AverageLatency * 1000);
            data.Add(new TableRowDoubleModelelement(m_resultsLatencyTable.ColumnHeaders, items));
            items = null;

            return new ReadOnlyCollection<TableRowDoubleModelelement>(data);
        }
           
        /// <summary>
        /// Reads the StreamVerdict field of the threshold statistic. Like every callback here, it
        /// fetches the source on each call, so the value is current at the moment the element asks.
        /// </summary>
        private bool GetStreamVerdict()
        {
            return GetTrafficStreamThresholdStatisticClone().StreamVerdict;
        }
        /// <summary>
        /// The member-name string passed to GetMemberState selects whose state is returned, so it
        /// must match the field read by the paired value getter. The result is cast straight to
        /// DisplayState.
        /// </summary>
        private DisplayState GetStreamVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("StreamVerdict"));
        }

        private DisplayState GetAverageThroughputVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("AverageThroughputVerdict"));
        }
        private DisplayState GetMaxJitterVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("MaximumJitterVerdict"));
        }
        private DisplayState GetMaxLatencyVerdictDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThresholdStatisticClone().GetMemberState("MaximumLatencyVerdict"));
        }

        /// <summary>
        /// The whole throughput table takes the state of MaximumUtilization alone. The bandwidth,
        /// jitter and latency tables likewise take the state of their Maximum field.
        /// </summary>
        private DisplayState GetThroughputDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThroughputStatisticRxClone().GetMemberState("MaximumUtilization"));
        }
        private DisplayState GetThroughputBandwidthDisplayState()
        {
            return (DisplayState)(GetTrafficStreamThroughputStatisticRxClone().GetMemberState("MaximumBandwidth"));
        }
        private DisplayState GetJitterDisplayState()
        {
            return (DisplayState)(GetTrafficStreamJitterStatisticRxClone().GetMemberState("MaximumDelay"));
        }
        private DisplayState GetLatencyDisplayState()
        {
            return (DisplayState)(GetTrafficStreamLatencyStatisticRxClone().GetMemberState("MaximumLatency"));
        }
        /// <summary>
        /// The remaining verdict getters each read the threshold statistic afresh through its clone
        /// getter.
        /// </summary>
        private bool GetAverageThroughputVerdict()
        {
            return GetTrafficStreamThresholdStatisticClone().AverageThroughputVerdict;
        }
        private bool GetMaxJitterVerdict()
        {
            return GetTrafficStreamThresholdStatisticClone().MaximumJitterVerdict;
        }
        private bool GetMaxLatencyVerdict()
        {
            return GetTrafficStreamThresholdStatisticClone().MaximumLatencyVerdict;
        }
        #endregion
    }
}
