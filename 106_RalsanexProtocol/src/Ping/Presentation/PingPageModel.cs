/*
 * Binds a ping page's UI model elements to two instrument objects: a ping injection object that
 * holds the outgoing ping settings, and a ping statistic object that reports counters and
 * per-attempt records. The constructor builds every element and then runs an optional
 * configuration loader. LoadStrings sets the labels, OnInitialize attaches setters and getter
 * callbacks, and OnConnect registers the two live instances with the base page model. Getters read
 * through GetPingInjectionClone or GetPingStatisticClone, which prefer a clone from the base class
 * and fall back to the live instance, while setters write the live injection instance directly.
 * Ping records from the statistic are merged into a bounded queue and de-duplicated by attempt
 * number; a clear request suspends that merge until the statistic raises ListCleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;

using System.Drawing;
using System.ComponentModel;

namespace Ralsanex.Protocol.Ping.Presentation
{
    public class PingPageModel : InstrumentPageModel<IPingStringLoader, IPingInterfaceLoader>
    {
        /// <summary>
        /// Raised after the local record queue has been emptied, both from ClearPingRecords and
        /// again from PingPageModel_ListCleared once the statistic confirms its own clear, so a
        /// subscriber can see it twice for one clear request.
        /// </summary>
        public event MethodInvoker PingRecordListCleared;

        /// <summary>
        /// Exposed read-only through CurrentTestNumber and assigned only by this initializer within
        /// the class.
        /// </summary>
        FilterTestNumber m_currentTestNumber = FilterTestNumber.TestNumber1;

        #region Constants
        /// <summary>
        /// Capacity handed to the LimitedQueue that stores ping records, and the value reported to
        /// callers by MaxRecordCount.
        /// </summary>
        private const Int32 MaxPingRecordCount = 255;
        #endregion

        #region ModelElements
        /// <summary>
        /// Each element below is created in the constructor with the base class's clone access key,
        /// and in OnInitialize gets getter callbacks that pull its value, range and display state
        /// from the injection or statistic object on demand; only the editable settings also get a
        /// setter.
        /// </summary>
        readonly Int32ModelElement m_flowLabel;
        readonly RangeValueModelElement<String> m_destinationIpV6Address;
        BoolModelElement m_continuousModeStatus;
        RangeValueModelElement<String> m_IpAddress;
        Int32ModelElement m_timeoutValue;
        Int32ModelElement m_delayValue;
        Int32ModelElement m_frameSizeValue;
        Int32ModelElement m_timeToLiveValue;
        Int32ModelElement m_typeOfServiceValue;
        Int32ModelElement m_attemptsValue;
        ListValueModelElement<int> m_timeoutItems;
        BoolModelElement m_quickPingStatus;
        RangeValueModelElement<String> m_quickPingDestIp;
        RangeValueModelElement<String> m_quickPingDestIpv6;
        BoolModelElement m_usingInterfaceStatus;
        Int32ModelElement m_streamIndex;
        /// <summary>
        /// Packet counters are Int64 elements because their values pass through
        /// ConvertComCurrencyToInt64 rather than being read as plain integers.
        /// </summary>
        Int64ModelElement m_packetsTransmitted;
        Int64ModelElement m_packetsReceived;
        DoubleModelElement m_percentageLost;
        Int32ModelElement m_minimumRoundTripTime;
        Int32ModelElement m_maximumRoundTripTime;
        Int32ModelElement m_averageRoundTripTime;
        /// <summary>
        /// Reflects the statistic's RecordReceived flag; it gets a value getter only, with no
        /// display state callback and no setter.
        /// </summary>
        BoolModelElement m_recordReceived;
        /// <summary>
        /// Its rows come from GetPingResultsTable, so the table shows the accumulated m_pingRecords
        /// queue rather than the instrument's current list directly.
        /// </summary>
        readonly RecordTableModelElement<PingRecord> m_resultsTable;
        /// <summary>
        /// Accumulates ping records across successive reads of the statistic's RecordList, holding
        /// at most MaxPingRecordCount entries with no two sharing an attempt number.
        /// </summary>
        readonly LimitedQueue<PingRecord> m_pingRecords;
        #endregion

        #region Constructor

        // Participant: PingPageModel
        public PingPageModel(
            IExceptionObserver exceptionObserver,
            PageModelID pageModelID,
            IPingStringLoader stringLoader,
            IConfigurationLoader<PingPageModel, ProtocolInstrument> configurationLoader,
            IPingInterfaceLoader interfaceLoader
        )
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Each element is created with true and m_cloneAccessKey from the base class; the
            // results table below is the one element built from the access key alone.
            m_flowLabel = new Int32ModelElement(true, m_cloneAccessKey);
            m_destinationIpV6Address = new RangeValueModelElement<String>(true, m_cloneAccessKey);
            m_continuousModeStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_IpAddress = new RangeValueModelElement<String>(true, m_cloneAccessKey);
            m_timeoutValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_delayValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_frameSizeValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_timeToLiveValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_typeOfServiceValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_attemptsValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_timeoutItems = new ListValueModelElement<int>(true, m_cloneAccessKey);
            m_quickPingStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_quickPingDestIp = new RangeValueModelElement<String>(true, m_cloneAccessKey);
            m_quickPingDestIpv6 = new RangeValueModelElement<String>(true, m_cloneAccessKey);
            m_usingInterfaceStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_streamIndex = new Int32ModelElement(true, m_cloneAccessKey);
            m_packetsTransmitted = new Int64ModelElement(true, m_cloneAccessKey);
            m_packetsReceived = new Int64ModelElement(true, m_cloneAccessKey);
            m_percentageLost = new DoubleModelElement(true, m_cloneAccessKey);
            m_minimumRoundTripTime = new Int32ModelElement(true, m_cloneAccessKey);
            m_maximumRoundTripTime = new Int32ModelElement(true, m_cloneAccessKey);
            m_averageRoundTripTime = new Int32ModelElement(true, m_cloneAccessKey);
            m_resultsTable = new RecordTableModelElement<PingRecord>(m_cloneAccessKey);
            m_recordReceived = new BoolModelElement(true, m_cloneAccessKey);
            // The queue is created empty with capacity 255 and is emptied again only through the
            // clear path.
            m_pingRecords = new LimitedQueue<PingRecord>(MaxPingRecordCount);

            // The loader is optional; when one is given it runs last, after every element exists,
            // so configuration applied through the public properties finds no null element.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }
        #endregion

        #region Properties

        // Participant: PingPageModel
        public Int32 MaxRecordCount
        {
            // Reports the same 255 limit that bounds m_pingRecords.
            get { return MaxPingRecordCount; }
        }

        public IRangeValueModelElement<String> DestinationIpV6Address
        {
            get { return m_destinationIpV6Address; }
        }

        /// <summary>
        /// The flow label element is exposed twice: this string-facing view for generic text
        /// editing, and FlowLabelTyped below, which presents the same Int32ModelElement instance
        /// through its Int32 interface.
        /// </summary>
        public IRangeValueModelElement<String> FlowLabel
        {
            get { return m_flowLabel; }
        }

        public IRangeValueModelElement<Int32> FlowLabelTyped
        {
            get { return m_flowLabel; }
        }

        /// <summary>
        /// The typed Boolean view and the string view of ContinuousModeStatus below both return the
        /// same BoolModelElement instance.
        /// </summary>
        public IValueModelElement<Boolean> ContinuousModeStatusTyped
        {
            get { return m_continuousModeStatus; }
        }

        public IRangeValueModelElement<String> ContinuousModeStatus
        {
            get { return m_continuousModeStatus; }
        }

        public IRangeValueModelElement<String> DestinationIpAddress
        {
            get { return m_IpAddress; }
        }

        /// <summary>
        /// Timeout and the numeric settings that follow are Int32 elements surfaced through their
        /// string-facing range interface.
        /// </summary>
        public IRangeValueModelElement<String> Timeout
        {
            get { return m_timeoutValue; }
        }
        public IRangeValueModelElement<String> AttemptDelay
        {
            get { return m_delayValue; }
        }

        public IRangeValueModelElement<String> DataSize
        {
            get { return m_frameSizeValue; }
        }

        public IRangeValueModelElement<String> TimeToLive
        {
            get { return m_timeToLiveValue; }
        }

        public IRangeValueModelElement<String> TypeOfService
        {
            get { return m_typeOfServiceValue; }
        }

        public IRangeValueModelElement<String> AttemptCount
        {
            get { return m_attemptsValue; }
        }

        public IListValueModelElement TimeoutItems
        {
            get { return m_timeoutItems; }
        }

        public IValueModelElement<Boolean> QuickPingStatusTyped
        {
            get { return m_quickPingStatus; }
        }

        public IValueModelElement<Boolean> RecordReceived
        {
            get { return m_recordReceived; }
        }

        public IRangeValueModelElement<String> QuickPingDestIp
        {
            get { return m_quickPingDestIp; }
        }

        public IRangeValueModelElement<String> QuickPingDestIpv6
        {
            get { return m_quickPingDestIpv6; }
        }

        /// <summary>
        /// The statistic counters and round-trip values are likewise returned through the string
        /// range interface, which the page shows as text.
        /// </summary>
        public IRangeValueModelElement<String> PacketsTransmitted
        {
            get { return m_packetsTransmitted; }
        }

        public IRangeValueModelElement<String> PacketsReceived
        {
            get { return m_packetsReceived; }
        }

        public IRangeValueModelElement<String> PercentageLost
        {
            get { return m_percentageLost; }
        }

        public IRangeValueModelElement<String> MinimumRoundTripTime
        {
            get { return m_minimumRoundTripTime; }
        }

        public IRangeValueModelElement<String> MaximumRoundTripTime
        {
            get { return m_maximumRoundTripTime; }
        }

        public IRangeValueModelElement<String> AverageRoundTripTime
        {
            get { return m_averageRoundTripTime; }
        }

        public IRecordTableModelElement<PingRecord> ResultsTable
        {
            get { return m_resultsTable; }
        }

        public IValueModelElement<Boolean> UsingInterfaceStatusTyped
        {
            get { return m_usingInterfaceStatus; }
        }

        public IRangeValueModelElement<String> StreamIndex
        {
            get { return m_streamIndex; }
        }

        /// <summary>
        /// Returns the stored test number, which starts as TestNumber1.
        /// </summary>
        public FilterTestNumber CurrentTestNumber
        {
            get{return m_currentTestNumber;}
        }
        #endregion

        #region Protected Methods

        // Participant: RuleViewPageSelection
        // Participant: PingPageModel
        protected override void LoadStrings()
        {
            // Base labels are loaded first; the lines below then label this page's own elements
            // from the ping string loader.
            base.LoadStrings();
            // Elements not listed here (quick ping status and addresses, stream index,
            // using-interface status, results table and record-received flag) get no label from
            // this method.
            m_continuousModeStatus.SetLabel(StringLoader.Attempts);
            m_attemptsValue.SetLabel(StringLoader.Attempts);
            m_delayValue.SetLabel(StringLoader.Delay);
            m_frameSizeValue.SetLabel(StringLoader.DataSize);
            m_IpAddress.SetLabel(StringLoader.IPAddress);
            // The timeout list and the timeout value share the same Timeout text.
            m_timeoutItems.SetLabel(StringLoader.Timeout);
            m_timeoutValue.SetLabel(StringLoader.Timeout);
            m_timeToLiveValue.SetLabel(StringLoader.TimeToLive);
            m_typeOfServiceValue.SetLabel(StringLoader.TypeOfService);
            m_packetsTransmitted.SetLabel(StringLoader.PacketsTransmitted);
            m_packetsReceived.SetLabel(StringLoader.PacketsReceived);
            m_percentageLost.SetLabel(StringLoader.PercentageLost);
            m_minimumRoundTripTime.SetLabel(StringLoader.MinimumRoundTripTime);
            m_maximumRoundTripTime.SetLabel(StringLoader.MaximumRoundTripTime);
            m_averageRoundTripTime.SetLabel(StringLoader.AverageRoundTripTime);
            m_flowLabel.SetLabel(StringLoader.FlowLabel);
            m_destinationIpV6Address.SetLabel(StringLoader.IPv6Address);

        }

        /// <summary>
        /// Asks the base class for a clone of the live injection instance and returns it when one
        /// exists; otherwise it returns the live instance itself, so every getter works both before
        /// and after a clone has been made.
        /// </summary>
        IPingInjection GetPingInjectionClone()
        {
            // If InterfaceLoader.PingInjectionInstance is null and no clone is found, null is
            // returned and the calling getter throws when it dereferences the result.
            var pingInjectionClone = GetCloneForWrapper<IPingInjection>(InterfaceLoader.PingInjectionInstance);
            if (pingInjectionClone != null)
                return pingInjectionClone;
            return InterfaceLoader.PingInjectionInstance;
        }

        /// <summary>
        /// Same clone-or-live choice as GetPingInjectionClone, applied to the statistic instance
        /// that every counter, round-trip and record getter reads.
        /// </summary>
        IPingStatistic GetPingStatisticClone()
        {
            var pingStatisticClone = GetCloneForWrapper<IPingStatistic>(InterfaceLoader.PingStatisticInstance);
            if (pingStatisticClone != null)
                return pingStatisticClone;
            return InterfaceLoader.PingStatisticInstance;
        }

        // Participant: RuleViewPageSelection
        // Participant: PingPageModel
        protected override void OnInitialize()
        {
            // Base initialization runs first so that this class's registrations build on whatever
            // the base page model sets up.
            base.OnInitialize();

            // Fourteen elements are registered with setters, pairing each element with the method
            // that writes its value to the live injection instance; statistic elements, the
            // results table, the record flag and both IPv6 address elements get no setter here.
            RegisterModelElement(m_IpAddress, SetIpAddress);
            RegisterModelElement(m_timeoutValue, SetTimeout);
            RegisterModelElement(m_delayValue, SetDelay);
            RegisterModelElement(m_frameSizeValue, SetFrameSize);
            RegisterModelElement(m_timeToLiveValue, SetTimeToLive);
            RegisterModelElement(m_typeOfServiceValue, SetTypeOfService);
            RegisterModelElement(m_continuousModeStatus, SetContinuousModeStatus);
            RegisterModelElement(m_attemptsValue, SetAttemptCount);
            RegisterModelElement(m_timeoutItems, SetSelectedTimeout);
            RegisterModelElement(m_quickPingStatus, SetQuickPingStatus);
            RegisterModelElement(m_quickPingDestIp, SetQuickPingDestIp);
            RegisterModelElement(m_usingInterfaceStatus, SetUsingInterfaceStatus);
            RegisterModelElement(m_streamIndex, SetStreamIndex);
            RegisterModelElement(m_flowLabel, SetFlowLabel);

            // Each editable range element receives four callbacks (display state, maximum, minimum
            // and current value), all of which query the injection clone by member name whenever
            // the element needs them.
            m_IpAddress.DisplayStateCallback = GetDestIpAddressDisplayState;
            m_IpAddress.MaxGetterCallback = GetDestIpAddressMax;
            m_IpAddress.MinGetterCallback = GetDestIpAddressMin;
            m_IpAddress.ValueGetterCallback = GetDestIpAddress;

            m_timeoutValue.DisplayStateCallback = GetTimeoutDisplayState;
            m_timeoutValue.MaxGetterCallback = GetTimeoutMax;
            m_timeoutValue.MinGetterCallback = GetTimeoutMin;
            m_timeoutValue.ValueGetterCallback = GetTimeout;

            m_delayValue.DisplayStateCallback = GetAttemptDelayDisplayState;
            m_delayValue.MaxGetterCallback = GetAttemptDelayMax;
            m_delayValue.MinGetterCallback = GetAttemptDelayMin;
            m_delayValue.ValueGetterCallback = GetAttemptDelay;

            m_frameSizeValue.DisplayStateCallback = GetFrameSizeDisplayState;
            m_frameSizeValue.MaxGetterCallback = GetFrameSizeMax;
            m_frameSizeValue.MinGetterCallback = GetFrameSizeMin;
            m_frameSizeValue.ValueGetterCallback = GetFrameSize;

            m_timeToLiveValue.DisplayStateCallback = GetTimeToLiveDisplayState;
            m_timeToLiveValue.MaxGetterCallback = GetTimeToLiveMax;
            m_timeToLiveValue.MinGetterCallback = GetTimeToLiveMin;
            m_timeToLiveValue.ValueGetterCallback = GetTimeToLive;

            m_typeOfServiceValue.DisplayStateCallback = GetTypeOfServiceDisplayState;
            m_typeOfServiceValue.MaxGetterCallback = GetTypeOfServiceMax;
            m_typeOfServiceValue.MinGetterCallback = GetTypeOfServiceMin;
            m_typeOfServiceValue.ValueGetterCallback = GetTypeOfService;

            m_attemptsValue.DisplayStateCallback = GetAttemptCountDisplayState;
            m_attemptsValue.MaxGetterCallback = GetAttemptCountMax;
            m_attemptsValue.MinGetterCallback = GetAttemptCountMin;
            m_attemptsValue.ValueGetterCallback = GetAttemptCount;

            // Boolean and list elements have no range, so they only receive a display state
            // callback and a value or selected-value callback.
            m_continuousModeStatus.DisplayStateCallback = GetContinuousModeStatusDisplayState;
            m_continuousModeStatus.ValueGetterCallback = GetContinuousModeStatus;

            m_timeoutItems.DisplayStateCallback = GetTimeoutItemsDisplayState;
            m_timeoutItems.SelectedValueGetterCallback = GetTimeoutItemsSelectedValue;

            m_quickPingStatus.DisplayStateCallback = GetQuickPingStatusDisplayState;
            m_quickPingStatus.ValueGetterCallback = GetQuickPingStatus;

            m_quickPingDestIp.DisplayStateCallback = GetQuickPingDestIpDisplayState;
            m_quickPingDestIp.MaxGetterCallback = GetQuickPingDestIpMax;
            m_quickPingDestIp.MinGetterCallback = GetQuickPingDestIpMin;
            m_quickPingDestIp.ValueGetterCallback = GetQuickPingDestIp;

            // The quick ping IPv6 element only receives range bounds here; it gets no value getter
            // and no display state callback.
            m_quickPingDestIpv6.MaxGetterCallback = GetQuickPingDestIpv6Max;
            m_quickPingDestIpv6.MinGetterCallback = GetQuickPingDestIpv6Min;

            // Statistic elements are read-only views, so they get just a display state and a value
            // callback that query the statistic clone.
            m_packetsTransmitted.DisplayStateCallback = GetPacketsTransmittedDisplayState;
            m_packetsTransmitted.ValueGetterCallback = GetPacketsTransmitted;

            m_packetsReceived.DisplayStateCallback = GetPacketsReceivedDisplayState;
            m_packetsReceived.ValueGetterCallback = GetPacketsReceived;

            m_percentageLost.DisplayStateCallback = GetPercentageLostDisplayState;
            m_percentageLost.ValueGetterCallback = GetPercentageLost;

            m_minimumRoundTripTime.DisplayStateCallback = GetMinimumRoundTripTimeDisplayState;
            m_minimumRoundTripTime.ValueGetterCallback = GetMinimumRoundTripTime;

            m_maximumRoundTripTime.DisplayStateCallback = GetMaximumRoundTripTimeDisplayState;
            m_maximumRoundTripTime.ValueGetterCallback = GetMaximumRoundTripTime;

            m_averageRoundTripTime.DisplayStateCallback = GetAverageRoundTripTimeDisplayState;
            m_averageRoundTripTime.ValueGetterCallback = GetAverageRoundTripTime;

            // The results table pulls its rows through RecordsCallback, which runs the merge in
            // GetPingResultsTable every time the table asks for records.
            m_resultsTable.DisplayStateCallback = GetResultsDisplayState;
            m_resultsTable.RecordsCallback = GetPingResultsTable;

            m_streamIndex.DisplayStateCallback = GetStreamIndexDisplayState;
            m_streamIndex.MaxGetterCallback = GetStreamIndexMax;
            m_streamIndex.MinGetterCallback = GetStreamIndexMin;
            m_streamIndex.ValueGetterCallback = GetStreamIndex;

            m_usingInterfaceStatus.DisplayStateCallback = GetUsingInterfaceStatusDisplayState;
            m_usingInterfaceStatus.ValueGetterCallback = GetUsingInterfaceStatus;

            m_recordReceived.ValueGetterCallback = GetRecordReceived;

            m_flowLabel.DisplayStateCallback = GetFlowLabelDisplayState;
            m_flowLabel.ValueGetterCallback = GetFlowLabel;
            m_flowLabel.MinGetterCallback = GetFlowLabelMin;
            m_flowLabel.MaxGetterCallback = GetFlowLabelMax;

            // The destination IPv6 element gets a display state and bounds but no value getter,
            // unlike the IPv4 destination above.
            m_destinationIpV6Address.DisplayStateCallback = GetDestinationIPV6AddressDisplayState;
            m_destinationIpV6Address.MinGetterCallback = GetDestIpv6AddressMin;
            m_destinationIpV6Address.MaxGetterCallback = GetDestIpv6AddressMax;
        }
        #endregion

        #region Connecting

        protected override void OnConnect()
        {
            // The base connection runs first; then both live instances are registered with the
            // base class, and these are the same objects later passed to GetCloneForWrapper when
            // looking up clones.
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.PingInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.PingStatisticInstance);
        }
        #endregion

        #region GetterCallbacks

        /// <summary>
        /// Creates the 9-point Tahoma font on the first call and caches it in m_standardTahomaFont,
        /// so later calls return that same Font instance.
        /// </summary>
        public Font GetStandardTahomaFont()
        {
            if (m_standardTahomaFont == null)
            {
                m_standardTahomaFont = new Font("Tahoma", 9);
            }
            return m_standardTahomaFont;
        }

        // Participant: PingInjectionPage
        public void ClearPingRecords()
        {
            // The queue is emptied at once and listeners are told, so the page shows an empty
            // table before the instrument has cleared its own list.
            if (m_pingRecords != null)
            {
                m_pingRecords.Clear();

                if (PingRecordListCleared != null)
                    PingRecordListCleared();

                // ListCleared is reached through the concrete PingStatistic type; if the statistic
                // instance is some other IPingStatistic implementation, the cast yields null and
                // no handler is attached.
                PingStatistic pingStatistic = InterfaceLoader.PingStatisticInstance as PingStatistic;

                // When an earlier clear is still waiting, its handler is detached first, so
                // repeated clears leave a single subscription; for example, two clicks before the
                // instrument answers would otherwise make PingPageModel_ListCleared run twice.
                if (m_waitForPingRecordClear && pingStatistic != null)
                {
                    pingStatistic.ListCleared -= PingPageModel_ListCleared;
                }

                // While this flag is true, GetPingResultsTable returns the local queue without
                // merging, so records the instrument still holds from before its clear are not
                // copied back in. The flag is reset only in PingPageModel_ListCleared.
                m_waitForPingRecordClear = true;

                if (pingStatistic != null)
                {
                    pingStatistic.ListCleared += PingPageModel_ListCleared;
                }
            }
        }

        /// <summary>
        /// Handles the statistic's ListCleared event once per clear request, ending the pause that
        /// ClearPingRecords began.
        /// </summary>
        void PingPageModel_ListCleared(object sender, EventArgs e)
        {
            // The handler unsubscribes itself first, making each subscription one-shot.
            PingStatistic pingStatistic = InterfaceLoader.PingStatisticInstance as PingStatistic;
            if (pingStatistic != null)
            {
                pingStatistic.ListCleared -= PingPageModel_ListCleared;
            }

            // The queue is emptied and listeners notified again now that the instrument's list is
            // also empty; lowering the flag afterwards lets the next GetPingResultsTable call
            // resume merging from RecordList.
            m_pingRecords.Clear();
            if (PingRecordListCleared != null)
                PingRecordListCleared();

            m_waitForPingRecordClear = false;
        }

        // Participant: PingPageModel
        IList<PingRecord> GetPingResultsTable()
        {
            // During a pending clear the instrument's list is ignored and the current local queue,
            // normally empty, is returned as is.
            if (m_waitForPingRecordClear)
            {
                return m_pingRecords;
            }

            // Reading RecordList can throw; the exception is swallowed and leaves tempList null.
            IPingRecordList tempList = null;
            try
            {
                tempList = GetPingStatisticClone().RecordList;
            }
            catch (Exception)
            {
                //   "RecordList" not being available by design in special cases
            }

            // When no list is available, the table receives null instead of the records
            // accumulated so far.
            if (tempList == null)
            {
                return null;
            }

            // Iterate through the list of NEW ping records from the instrument
            // Add the new records from along the end of the previously stored records without exceeding the LimitedQueue's max amount
            foreach (IPingRecord pingRecord in tempList)
            {
                // Items that are not concrete PingRecord instances are skipped.
                var tempRecord = pingRecord as PingRecord;

                if (tempRecord != null)
                {
                    // First ensure the attempt numbers are not the same
                    Predicate<PingRecord> match = (PingRecord pingRecord2) => { return pingRecord2.AttemptNumber == tempRecord.AttemptNumber; };

                    if (!m_pingRecords.Exists(match))
                    {
                        // pingRecord as PingRecord is the same object as tempRecord, which is
                        // already known to be non-null here.
                        m_pingRecords.Enqueue(pingRecord as PingRecord);
                    }
                }

            }

            // Returns the same queue object as the pending-clear branch, now holding the newly
            // merged records.
            return m_pingRecords as IList<PingRecord>;

        }

        // Participant: PingPageModel
        DisplayState GetTimeoutItemsDisplayState()
        {
            // The timeout list is reported as ReadOnly regardless of the instrument's member
            // state.
            return DisplayState.ReadOnly;
        }

        // Participant: PingPageModel
        int GetTimeoutItemsSelectedValue()
        {
            // The selected timeout is fixed at 0 instead of being read from the instrument.
            return 0;
        }
        #region TIMEOUT getters

        // Participant: PingPageModel
        int GetTimeoutMax()
        {
            // The string passed in is the member name under which the injection object reports
            // range metadata. The (int) cast unboxes the returned object, so it throws
            // InvalidCastException unless the boxed value is exactly an Int32.
            return (int)GetPingInjectionClone().GetMemberMaxValue("Timeout");
        }

        // Participant: PingPageModel
        int GetTimeoutMin()
        {
            return (int)GetPingInjectionClone().GetMemberMinValue("Timeout");
        }

        // Participant: PingPageModel
        DisplayState GetTimeoutDisplayState()
        {
            // The member state returned by the instrument is cast straight to the DisplayState
            // enum, so the two must share numeric values.
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("Timeout"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetTimeout()
        {
            // The current value is read from the typed property, not from the member-name metadata
            // used for range and state.
            return GetPingInjectionClone().Timeout;
        }
        #endregion
        #region DESTINATION IP getters
        // Participant: PingPageModel
        String GetDestIpAddressMax()
        {
            // Address bounds come back as strings, because the element's range type is String; the
            // (String) cast throws if another type is returned.
            return (String)GetPingInjectionClone().GetMemberMaxValue("DestinationIp");
        }

        // Participant: PingPageModel
        String GetDestIpAddressMin()
        {
            return (String)GetPingInjectionClone().GetMemberMinValue("DestinationIp");
        }

        // Participant: PingPageModel
        DisplayState GetDestIpAddressDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("DestinationIp"));

            return modelState;
        }

        // Participant: PingPageModel
        String GetDestIpAddress()
        {
            return GetPingInjectionClone().DestinationIp;
        }
        #endregion
        #region Attempt Delay getters

        // Participant: PingPageModel
        int GetAttemptDelayMax()
        {
            // Attempt delay bounds and state are looked up under "AttemptDelay", the same name as
            // the property read by GetAttemptDelay.
            return (int)GetPingInjectionClone().GetMemberMaxValue("AttemptDelay");
        }

        // Participant: PingPageModel
        int GetAttemptDelayMin()
        {
            return (int)GetPingInjectionClone().GetMemberMinValue("AttemptDelay");
        }

        // Participant: PingPageModel
        DisplayState GetAttemptDelayDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("AttemptDelay"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetAttemptDelay()
        {
            return GetPingInjectionClone().AttemptDelay;
        }
        #endregion
        #region Frame Size getters

        // Participant: PingPageModel
        int GetFrameSizeMax()
        {
            // Range and state for frame size are looked up under "DataByteCount", while
            // GetFrameSize below reads the FrameSize property; the two names refer to one setting.
            return (int)GetPingInjectionClone().GetMemberMaxValue("DataByteCount");
        }

        // Participant: PingPageModel
        int GetFrameSizeMin()
        {
            return (int)GetPingInjectionClone().GetMemberMinValue("DataByteCount");
        }

        // Participant: PingPageModel
        DisplayState GetFrameSizeDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("DataByteCount"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetFrameSize()
        {
            return GetPingInjectionClone().FrameSize;
        }
        #endregion
        #region Time To Live getters

        // Participant: PingPageModel
        int GetTimeToLiveMax()
        {
            // Time-to-live metadata is keyed "Ttl", matching the Ttl property that the value
            // getter and SetTimeToLive use.
            return (int)GetPingInjectionClone().GetMemberMaxValue("Ttl");
        }

        // Participant: PingPageModel
        int GetTimeToLiveMin()
        {
            return (int)GetPingInjectionClone().GetMemberMinValue("Ttl");
        }

        // Participant: PingPageModel
        DisplayState GetTimeToLiveDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("Ttl"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetTimeToLive()
        {
            return GetPingInjectionClone().Ttl;
        }
        #endregion
        #region Type Of Service getters

        // Participant: PingPageModel
        int GetTypeOfServiceMax()
        {
            // Type-of-service metadata is keyed "Tos", matching the Tos property.
            return (int)GetPingInjectionClone().GetMemberMaxValue("Tos");
        }

        // Participant: PingPageModel
        int GetTypeOfServiceMin()
        {
            return (int)GetPingInjectionClone().GetMemberMinValue("Tos");
        }

        // Participant: PingPageModel
        DisplayState GetTypeOfServiceDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("Tos"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetTypeOfService()
        {
            return GetPingInjectionClone().Tos;
        }
        #endregion
        #region Attempt Count getters

        // Participant: PingPageModel
        int GetAttemptCountMax()
        {
            // Bounds for the attempt count use the "AttemptCount" member name, with the same
            // unboxing cast as the other integer ranges.
            return (int)GetPingInjectionClone().GetMemberMaxValue("AttemptCount");
        }

        // Participant: PingPageModel
        int GetAttemptCountMin()
        {
            return (int)GetPingInjectionClone().GetMemberMinValue("AttemptCount");
        }

        // Participant: PingPageModel
        DisplayState GetAttemptCountDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("AttemptCount"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetAttemptCount()
        {
            return GetPingInjectionClone().AttemptCount;
        }
        #endregion
        #region Continuous Mode getters

        // Participant: PingPageModel
        DisplayState GetContinuousModeStatusDisplayState()
        {
            // Continuous mode is a Boolean, so only its display state and value are read, with no
            // bounds.
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("ContinuousModeStatus"));

            return modelState;
        }
        // Participant: PingPageModel
        bool GetContinuousModeStatus()
        {
            return GetPingInjectionClone().ContinuousModeStatus;
        }
        #endregion
        #region Packets Transmitted getters

        // Participant: PingPageModel
        DisplayState GetPacketsTransmittedDisplayState()
        {
            // Statistic members are read from the statistic clone, not from the injection object
            // used by the settings above.
            DisplayState modelState = (DisplayState)(GetPingStatisticClone().GetMemberState("TxPacketCount"));

            return modelState;
        }

        // Participant: PingPageModel
        Int64 GetPacketsTransmitted()
        {
            // TxPacketCount is delivered as a COM currency value and turned into an Int64 by the
            // shared Utility conversion before reaching the Int64 element.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetPingStatisticClone().TxPacketCount);
        }
        #endregion
        #region Packets Received getters

        // Participant: PingPageModel
        DisplayState GetPacketsReceivedDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingStatisticClone().GetMemberState("RxPacketCount"));

            return modelState;
        }

        // Participant: PingPageModel
        Int64 GetPacketsReceived()
        {
            // Received packets go through the same currency-to-Int64 conversion as transmitted
            // packets.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetPingStatisticClone().RxPacketCount);
        }
        #endregion
        #region Percent Lost getters

        // Participant: PingPageModel
        DisplayState GetPercentageLostDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingStatisticClone().GetMemberState("LostPercent"));

            return modelState;
        }

        // Participant: PingPageModel
        double GetPercentageLost()
        {
            // Loss is returned as the statistic's double without rounding or scaling here.
            return GetPingStatisticClone().LostPercent;
        }
        #endregion
        #region Minimum Round Trip Time

        // Participant: PingPageModel
        DisplayState GetMinimumRoundTripTimeDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingStatisticClone().GetMemberState("MinRoundTrip"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetMinimumRoundTripTime()
        {
            // Minimum, maximum and average round-trip times are read as plain integers from the
            // statistic clone.
            return GetPingStatisticClone().MinRoundTrip;
        }
        #endregion
        #region Maximum Round Trip Time

        // Participant: PingPageModel
        DisplayState GetMaximumRoundTripTimeDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingStatisticClone().GetMemberState("MaxRoundTrip"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetMaximumRoundTripTime()
        {
            return GetPingStatisticClone().MaxRoundTrip;
        }
        #endregion
        #region Average Round Trip Time

        // Participant: PingPageModel
        DisplayState GetAverageRoundTripTimeDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingStatisticClone().GetMemberState("AvgRoundTrip"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetAverageRoundTripTime()
        {
            return GetPingStatisticClone().AvgRoundTrip;
        }
        #endregion

        // Participant: PingPageModel
        DisplayState GetResultsDisplayState()
        {
            // The results table's state is looked up under "PingRecordList", while its rows come
            // from the RecordList property read in GetPingResultsTable.
            DisplayState modelState = (DisplayState)(GetPingStatisticClone().GetMemberState("PingRecordList"));

            return modelState;
        }

        // Participant: PingPageModel
        DisplayState GetQuickPingDisplayState()
        {
            // Returns Unsupported without consulting the instrument.
            return DisplayState.Unsupported;
        }

        #region Quick Ping Destination IP getters

        // Participant: PingPageModel
        String GetQuickPingDestIpMax()
        {
            // Quick ping destination bounds and display state reuse the "DestinationIp" metadata
            // of the main destination, while its value comes from the separate QuickPingDestIp
            // property.
            return (String)GetPingInjectionClone().GetMemberMaxValue("DestinationIp");
        }

        // Participant: PingPageModel
        String GetQuickPingDestIpMin()
        {
            return (String)GetPingInjectionClone().GetMemberMinValue("DestinationIp");
        }

        // Participant: PingPageModel
        DisplayState GetQuickPingDestIpDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("DestinationIp"));

            return modelState;
        }

        // Participant: PingPageModel
        String GetQuickPingDestIp()
        {
            return GetPingInjectionClone().QuickPingDestIp;
        }
        #endregion
        #region Quick Ping Destination IPv6 getters

        // Participant: PingPageModel
        String GetQuickPingDestIpv6Max()
        {
            // IPv6 bounds are keyed "DestinationIpv6", the same metadata that
            // GetDestIpv6AddressMax and GetDestIpv6AddressMin read for the destination IPv6
            // element.
            return (String)GetPingInjectionClone().GetMemberMaxValue("DestinationIpv6");
        }

        // Participant: PingPageModel
        String GetQuickPingDestIpv6Min()
        {
            return (String)GetPingInjectionClone().GetMemberMinValue("DestinationIpv6");
        }

        // Participant: PingPageModel
        DisplayState GetQuickPingDestIpv6DisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("DestinationIpv6"));

            return modelState;
        }
        #endregion
        #region Quick Ping Status

        // Participant: PingPageModel
        DisplayState GetQuickPingStatusDisplayState()
        {
            // Quick ping on/off state uses its own "QuickPingStatus" metadata.
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("QuickPingStatus"));

            return modelState;
        }

        // Participant: PingPageModel
        bool GetQuickPingStatus()
        {
            return GetPingInjectionClone().QuickPingStatus;
        }
        #endregion
        #region Record Received

        // Participant: PingPageModel
        bool GetRecordReceived()
        {
            // The record-received flag is read from the statistic clone on every request.
            return GetPingStatisticClone().RecordReceived;
        }
        #endregion

        #region Using Interface Status
        // Participant: PingPageModel
        int GetStreamIndexMax()
        {
            // Stream index bounds use the "StreamIndex" member name with the same unboxing cast to
            // int.
            return (int)GetPingInjectionClone().GetMemberMaxValue("StreamIndex");
        }

        // Participant: PingPageModel
        int GetStreamIndexMin()
        {
            return (int)GetPingInjectionClone().GetMemberMinValue("StreamIndex");
        }

        // Participant: PingPageModel
        DisplayState GetStreamIndexDisplayState()
        {
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("StreamIndex"));

            return modelState;
        }

        // Participant: PingPageModel
        int GetStreamIndex()
        {
            return GetPingInjectionClone().StreamIndex;
        }
        #endregion
        #region Interface Status

        // Participant: PingPageModel
        DisplayState GetUsingInterfaceStatusDisplayState()
        {
            // The using-interface flag's state is keyed "UsingInterface", matching the property
            // read and written for its value.
            DisplayState modelState = (DisplayState)(GetPingInjectionClone().GetMemberState("UsingInterface"));

            return modelState;
        }

        // Participant: PingPageModel
        bool GetUsingInterfaceStatus()
        {
            return GetPingInjectionClone().UsingInterface;
        }
        #endregion


        #region Flow Label Getters
        // Participant: PingPageModel
        int GetFlowLabel()
        {
            return GetPingInjectionClone().FlowLabel;
        }

        // Participant: PingPageModel
        DisplayState GetFlowLabelDisplayState()
        {
            return (DisplayState)(GetPingInjectionClone().GetMemberState("FlowLabel"));
        }

        // Participant: PingPageModel
        int GetFlowLabelMin()
        {
            // Convert.ToInt32 is used here instead of an unboxing cast, so a bound boxed as
            // another numeric type still converts; for example, a boxed Int64 of 1048575 becomes
            // the Int32 1048575, while a value above Int32.MaxValue throws OverflowException.
            return Convert.ToInt32(GetPingInjectionClone().GetMemberMinValue("FlowLabel"));
        }

        // Participant: PingPageModel
        int GetFlowLabelMax()
        {
            return Convert.ToInt32(GetPingInjectionClone().GetMemberMaxValue("FlowLabel"));
        }
        #endregion


        #region Destination Ipv6 Getters
        // Participant: PingPageModel
        DisplayState GetDestinationIPV6AddressDisplayState()
        {
            // The destination IPv6 element's state is keyed "DestinationIpv6", the same metadata
            // as its bounds.
            return (DisplayState)(GetPingInjectionClone().GetMemberState("DestinationIpv6"));
        }


        // Participant: PingPageModel
        String GetDestIpv6AddressMax()
        {
            return (String)GetPingInjectionClone().GetMemberMaxValue("DestinationIpv6");
        }

        // Participant: PingPageModel
        String GetDestIpv6AddressMin()
        {
            return (String)GetPingInjectionClone().GetMemberMinValue("DestinationIpv6");
        }
        #endregion
        #endregion

        #region Setters

        // Participant: PingPageModel
        void SetStreamIndex(ISetterArgs setterArgs)
        {
            // Each setter casts the generic args to the SetterArgs type matching its element and
            // throws InvalidCastException on a mismatch. Values are written to the live
            // InterfaceLoader.PingInjectionInstance, not to the clone that the getters may be
            // reading.
            SetterArgs<int> tempArgs = (SetterArgs<int>)setterArgs;

            InterfaceLoader.PingInjectionInstance.StreamIndex = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetUsingInterfaceStatus(ISetterArgs setterArgs)
        {
            SetterArgs<Boolean> tempArgs = (SetterArgs<Boolean>)setterArgs;

            // Writes the using-interface flag straight to the live injection instance.
            InterfaceLoader.PingInjectionInstance.UsingInterface = tempArgs.Value;
        }

        // Participant: PingPageModel
        void SetQuickPingDestIp(ISetterArgs setterArgs)
        {
            SetterArgs<string> tempArgs = (SetterArgs<string>)setterArgs;

            // Quick ping writes its own QuickPingDestIp property, leaving the main DestinationIp
            // untouched.
            InterfaceLoader.PingInjectionInstance.QuickPingDestIp = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetQuickPingStatus(ISetterArgs setterArgs)
        {
            SetterArgs<Boolean> tempArgs = (SetterArgs<Boolean>)setterArgs;

            // Toggles quick ping on the live injection instance.
            InterfaceLoader.PingInjectionInstance.QuickPingStatus = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetIpAddress(ISetterArgs setterArgs)
        {
            SetterArgs<String> tempArgs = (SetterArgs<String>)setterArgs;

            // The main destination address is written to DestinationIp, whose bounds and state the
            // quick ping getters also read.
            InterfaceLoader.PingInjectionInstance.DestinationIp = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetTimeout(ISetterArgs setterArgs)
        {
            SetterArgs<Int32> tempArgs = (SetterArgs<Int32>)setterArgs;

            InterfaceLoader.PingInjectionInstance.Timeout = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetDelay(ISetterArgs setterArgs)
        {
            SetterArgs<Int32> tempArgs = (SetterArgs<Int32>)setterArgs;

            InterfaceLoader.PingInjectionInstance.AttemptDelay = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetFrameSize(ISetterArgs setterArgs)
        {
            SetterArgs<Int32> tempArgs = (SetterArgs<Int32>)setterArgs;

            // Writes FrameSize, the property whose range is reported under "DataByteCount".
            InterfaceLoader.PingInjectionInstance.FrameSize = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetTimeToLive(ISetterArgs setterArgs)
        {
            SetterArgs<Int32> tempArgs = (SetterArgs<Int32>)setterArgs;

            InterfaceLoader.PingInjectionInstance.Ttl = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetTypeOfService(ISetterArgs setterArgs)
        {
            SetterArgs<Int32> tempArgs = (SetterArgs<Int32>)setterArgs;

            InterfaceLoader.PingInjectionInstance.Tos = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetContinuousModeStatus(ISetterArgs setterArgs)
        {
            SetterArgs<Boolean> tempArgs = (SetterArgs<Boolean>)setterArgs;

            // Continuous mode is set as a Boolean on the live instance.
            InterfaceLoader.PingInjectionInstance.ContinuousModeStatus = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetAttemptCount(ISetterArgs setterArgs)
        {
            SetterArgs<Int32> tempArgs = (SetterArgs<Int32>)setterArgs;

            InterfaceLoader.PingInjectionInstance.AttemptCount = tempArgs.Value;

        }

        // Participant: PingPageModel
        void SetSelectedTimeout(ISetterArgs setterArgs)
        {
        }

        // Participant: PingPageModel
        void SetFlowLabel(ISetterArgs setterArgs)
        {
            SetterArgs<Int32> tempArgs = (SetterArgs<Int32>)setterArgs;

            // The Int32 flow label value is written directly; its range check relies on the bounds
            // that GetFlowLabelMin and GetFlowLabelMax supply to the element.
            InterfaceLoader.PingInjectionInstance.FlowLabel = tempArgs.Value;

        }
        #endregion

        // Participant: PingPageModel
        Font m_standardTahomaFont;
        /// <summary>
        /// Set true by ClearPingRecords and set back to false only by PingPageModel_ListCleared;
        /// while it is true, GetPingResultsTable stops merging from the instrument.
        /// </summary>
        bool m_waitForPingRecordClear = false;

    }
}
