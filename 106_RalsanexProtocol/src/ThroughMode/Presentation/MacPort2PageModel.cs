/*
 * Presents receive-side MAC statistics for one instrument port as page-model elements that a view
 * can bind to. Each element pulls its value and its display state through delegates wired in
 * OnInitialize. Every delegate reads one IMacStatisticRx object, which is the registered wrapper's
 * clone when the base class has one and the live interface otherwise. On connect the model
 * registers a wrapper for the port chosen in the simplified test configuration. Later changes to
 * that configuration re-register the wrapper whenever the port id differs from the one cached in
 * m_portId.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    /// <summary>
    /// Page model for the second MAC port page. The string loader supplies labels, and the
    /// interface loader supplies the MacStatisticRxInstance and the simplified test configuration.
    /// Connect, initialize and disconnect hooks from the base class drive its lifecycle.
    /// </summary>
    public class MacPort2PageModel : InstrumentPageModel<IThroughModeStringLoader, IMacPort2InterfaceLoader>
    {
        #region Member Data

        /// <summary>
        /// Error elements for alignment, FCS, jabber, runt and undersize. Each one is filled by a
        /// GetError call with the matching EMacErrorType in OnInitialize.
        /// </summary>
        private readonly BitErrorModelElement m_alignment;
        private readonly BitErrorModelElement m_fcs;
        private readonly BitErrorModelElement m_jabber;
        private readonly BitErrorModelElement m_runt;
        private readonly BitErrorModelElement m_undersize;
        /// <summary>
        /// Utilization as a double, read from IMacStatisticRx.Utilization. It is exposed both as a
        /// string element (Utilization) and as a typed double element (UtilizationTyped).
        /// </summary>
        private readonly DoubleModelElement m_utilization;
        /// <summary>
        /// Utilization read from UtilizationInBps. It gets the same display-state callback as
        /// m_utilization, so both show the "Utilization" member state.
        /// </summary>
        private readonly DoubleModelElement m_utilizationBps;
        private readonly DoubleModelElement m_bandwidth;
        /// <summary>
        /// Last-second count of the frames-total counter. m_rxFrameCount, on the next line, reads
        /// the running total of that same counter.
        /// </summary>
        private readonly Int64ModelElement m_frameRate;
        private readonly Int64ModelElement m_rxFrameCount;
        /// <summary>
        /// Utilization history in percent. m_utilizationDataHistoryInBps holds the same history in
        /// bps; both come from GetUtilizationHistoryData with a different EThresholdUnit.
        /// </summary>
        private readonly DataHistoryModelElement m_utilizationDataHistoryInPercent;
        private readonly DataHistoryModelElement m_utilizationDataHistoryInBps;
        /// <summary>
        /// Cast-type receive counters (broadcast, multicast, non-unicast, unicast). Each shows the
        /// TotalCount of its EMacCounter, converted to Int64.
        /// </summary>
        private readonly Int64ModelElement m_rxBroadcastFrameCount;
        private readonly Int64ModelElement m_rxMulticastFrameCount;
        private readonly Int64ModelElement m_rxNUnicastFrameCount;
        private readonly Int64ModelElement m_rxUnicastFrameCount;
        /// <summary>
        /// Pause-frame error element, read through GetError with MacErrorTypePauseFrames. Its
        /// display state comes from the "PauseFrames" member.
        /// </summary>
        private readonly BitErrorModelElement m_pause;
        /// <summary>
        /// Frame-size bins, each bound to the ICounter of the matching EMacCounter. The counter
        /// object is handed over whole rather than reduced to a single number here. The total bin
        /// reads MacCounterFramesTotal.
        /// </summary>
        private readonly CountModelElement m_macCounterFramesLess64Octets;
        private readonly CountModelElement m_macCounterFrames64Octets;
        private readonly CountModelElement m_macCounterFrames65to127Octets;
        private readonly CountModelElement m_macCounterFrames128to255Octets;
        private readonly CountModelElement m_macCounterFrames256to511Octets;
        private readonly CountModelElement m_macCounterFrames512to1023Octets;
        private readonly CountModelElement m_macCounterFrames1024to1518Octets;
        private readonly CountModelElement m_macCounterFrames1519toMaxOctets;
        private readonly CountModelElement m_macCounterFramesTotalOctets;
        /// <summary>
        /// Maximum and total pause time, passed through as the ComPauseTime values from the
        /// statistic interface.
        /// </summary>
        private readonly PauseTimeModelElement m_maximumPauseTime;
        private readonly PauseTimeModelElement m_totalPauseTime;
        /// <summary>
        /// Counters for non-zero pause frames, abort pause frames and all pause frames. The "all
        /// pause frames" element (m_totalRxCount) is exposed as TotalRxFrameCount.
        /// </summary>
        private readonly Int64ModelElement m_pauseFramesRxCount;
        private readonly Int64ModelElement m_abortFramesRxCount;
        private readonly Int64ModelElement m_totalRxCount;
        /// <summary>
        /// Receive-rate elements that read the same UtilizationInBps and Utilization values as
        /// m_utilizationBps and m_utilization. They use their own callbacks.
        /// </summary>
        private readonly DoubleModelElement m_totalRXRateMbps;
        private readonly DoubleModelElement m_totalRXRatePercent;
        /// <summary>
        /// Port id whose statistic wrapper is currently registered. OnConnect sets it, and
        /// LoadInterfacesAccordingPortSelection compares it with the configuration to decide
        /// whether to re-register.
        /// </summary>
        private EPortId m_portId;
        /// <summary>
        /// Configuration object whose BaseObjectChanged event drives port re-selection. It stays
        /// null until LoadInterfacesAccordingPortSelection first runs during OnConnect.
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedTestConfig;
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Builds every element with m_cloneAccessKey from the base class. Only after all of them
        /// exist does it apply the optional configuration loader, so that loader can reach any
        /// element.
        /// </summary>
        public MacPort2PageModel(
            Design.UI.IExceptionObserver exceptionObserver,
            PageModelID pageModelID,
            IThroughModeStringLoader stringLoader,
            IConfigurationLoader<MacPort2PageModel, Design.Instrument.ProtocolInstrument> configurationLoader,
            IMacPort2InterfaceLoader interfaceLoader) : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // The first argument is true for every value, error and counter element here. The
            // data-history and pause-time elements take only the access key.
            m_alignment = new BitErrorModelElement(true, m_cloneAccessKey);
            m_fcs = new BitErrorModelElement(true, m_cloneAccessKey);
            m_jabber = new BitErrorModelElement(true, m_cloneAccessKey);
            m_runt = new BitErrorModelElement(true, m_cloneAccessKey);
            m_undersize = new BitErrorModelElement(true, m_cloneAccessKey);
            m_utilization = new DoubleModelElement(true, m_cloneAccessKey);
            m_utilizationBps = new DoubleModelElement(true, m_cloneAccessKey);
            m_bandwidth = new DoubleModelElement(true, m_cloneAccessKey);
            m_frameRate = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_utilizationDataHistoryInPercent = new DataHistoryModelElement(m_cloneAccessKey);
            m_utilizationDataHistoryInBps = new DataHistoryModelElement(m_cloneAccessKey);
            // Only the utilization element gets an explicit formatter; every other element keeps
            // whatever its type uses by default.
            m_utilization.Formatter = new DoubleFormatter(3, true);
            m_rxBroadcastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxMulticastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxNUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_pause = new BitErrorModelElement(true, m_cloneAccessKey);
            m_macCounterFramesLess64Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames64Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames65to127Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames128to255Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames256to511Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames512to1023Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames1024to1518Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames1519toMaxOctets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFramesTotalOctets = new CountModelElement(true, m_cloneAccessKey);
            m_maximumPauseTime = new PauseTimeModelElement(m_cloneAccessKey);
            m_totalPauseTime = new PauseTimeModelElement(m_cloneAccessKey);
            m_pauseFramesRxCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_abortFramesRxCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_totalRxCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_totalRXRateMbps = new DoubleModelElement(true, m_cloneAccessKey);
            m_totalRXRatePercent = new DoubleModelElement(true, m_cloneAccessKey);

            // A null configuration loader is allowed and simply skips configuration.
            if (configurationLoader != null)
            {
                // Runs last so that it sees the fully built model, including the utilization
                // formatter set above.
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The rate and pause elements below are exposed through narrower interfaces than their
        /// concrete fields, so callers get only read or range access.
        /// </summary>
        public IRangeValueModelElement<string> TotalRXRateMbps
        {
            get { return m_totalRXRateMbps; }
        }

        public IRangeValueModelElement<string> TotalRXRatePercent
        {
            get { return m_totalRXRatePercent; }
        }

        public IPauseTimeModelElement MaximumPauseTimeTyped
        {
            get { return m_maximumPauseTime; }
        }

        public IPauseTimeModelElement TotalPauseTimeTyped
        {
            get { return m_totalPauseTime; }
        }

        public IValueModelElement<string> PauseFramesRxCount
        {
            get { return m_pauseFramesRxCount; }
        }

        public IValueModelElement<string> AbortFramesRxCount
        {
            get { return m_abortFramesRxCount; }
        }

        /// <summary>
        /// Returns m_totalRxCount, which OnInitialize feeds from MacCounterPauseFrames. The
        /// frames-total element is exposed separately as TotalRxCount.
        /// </summary>
        public IValueModelElement<string> TotalRxFrameCount
        {
            get { return m_totalRxCount; }
        }

        public IDataHistoryModelElement UtilizationDataHistoryInPercent
        {
            get { return m_utilizationDataHistoryInPercent; }
        }

        public IDataHistoryModelElement UtilizationDataHistoryInBps
        {
            get { return m_utilizationDataHistoryInBps; }
        }

        public ICounterModelElement MacCounterFramesLess64Octets
        {
            get { return m_macCounterFramesLess64Octets; }
        }

        public ICounterModelElement MacCounterFrames64Octets
        {
            get { return m_macCounterFrames64Octets; }
        }

        public ICounterModelElement MacCounterFrames65to127Octets
        {
            get { return m_macCounterFrames65to127Octets; }
        }

        public ICounterModelElement MacCounterFrames128to255Octets
        {
            get { return m_macCounterFrames128to255Octets; }
        }

        public ICounterModelElement MacCounterFrames256to511Octets
        {
            get { return m_macCounterFrames256to511Octets; }
        }

        public ICounterModelElement MacCounterFrames512to1023Octets
        {
            get { return m_macCounterFrames512to1023Octets; }
        }

        public ICounterModelElement MacCounterFrames1024to1518Octets
        {
            get { return m_macCounterFrames1024to1518Octets; }
        }
        public ICounterModelElement MacCounterFrames1519toMaxOctets
        {
            get { return m_macCounterFrames1519toMaxOctets; }
        }

        public ICounterModelElement MacCounterFramesTotalOctets
        {
            get { return m_macCounterFramesTotalOctets; }
        }

        public IErrorModelElement Pause
        {
            get { return m_pause; }
        }


        public IValueModelElement<string> MulticastRxCount
        {
            get { return m_rxMulticastFrameCount; }
        }


        public IValueModelElement<string> UnicastRxCount
        {
            get { return m_rxUnicastFrameCount; }
        }

        public IValueModelElement<string> NUnicastRxCount
        {
            get { return m_rxNUnicastFrameCount; }
        }

        public IValueModelElement<string> BroadcastRxCount
        {
            get { return m_rxBroadcastFrameCount; }
        }

        /// <summary>
        /// Utilization and UtilizationTyped return the same element, seen once as a string value
        /// and once as a double value.
        /// </summary>
        public IValueModelElement<string> Utilization
        {
            get { return m_utilization; }
        }

        public IValueModelElement<double> UtilizationTyped
        {
            get { return m_utilization; }
        }

        public IValueModelElement<double> UtilizationBpsTyped
        {
            get { return m_utilizationBps; }
        }

        public IValueModelElement<string> Bandwidth
        {
            get { return m_bandwidth; }
        }


        public IValueModelElement<string> FrameRate
        {
            get { return m_frameRate; }
        }


        public IErrorModelElement Alignment
        {
            get { return m_alignment; }
        }

        public IErrorModelElement FCS
        {
            get { return m_fcs; }
        }

        public IErrorModelElement Jabber
        {
            get { return m_jabber; }
        }

        public IErrorModelElement Runt
        {
            get { return m_runt; }
        }

        public IErrorModelElement Undersize
        {
            get { return m_undersize; }
        }

        /// <summary>
        /// Returns m_rxFrameCount, the running total of MacCounterFramesTotal.
        /// </summary>
        public IValueModelElement<string> TotalRxCount
        {
            get { return m_rxFrameCount; }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Calls the base first, then labels each element from the string loader. Several elements
        /// share one string: Utilization for both utilization elements, Total for the octet total,
        /// the total pause time and the pause-frame total, and TotalRXRate for both rate elements.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_alignment.SetLabel(StringLoader.Alignment);
            m_fcs.SetLabel(StringLoader.FCS);
            m_jabber.SetLabel(StringLoader.Jabber);
            m_runt.SetLabel(StringLoader.Runt);
            m_undersize.SetLabel(StringLoader.Undersize);
            m_utilization.SetLabel(StringLoader.Utilization);
            m_utilizationBps.SetLabel(StringLoader.Utilization);
            m_frameRate.SetLabel(StringLoader.FrameRate);
            m_bandwidth.SetLabel(StringLoader.Bandwidth);
            m_rxFrameCount.SetLabel(StringLoader.TotalRxFrameCount);
            m_pause.SetLabel(StringLoader.PauseLed);
            m_macCounterFramesLess64Octets.SetLabel(StringLoader.FramesLess64Port1);
            m_macCounterFrames64Octets.SetLabel(StringLoader.FramesEqual64Port1);
            m_macCounterFrames65to127Octets.SetLabel(StringLoader.Frames65to127Port1);
            m_macCounterFrames128to255Octets.SetLabel(StringLoader.Frames128to255Port1);
            m_macCounterFrames256to511Octets.SetLabel(StringLoader.Frames256to511Port1);
            m_macCounterFrames512to1023Octets.SetLabel(StringLoader.Frames512to1023Port1);
            m_macCounterFrames1024to1518Octets.SetLabel(StringLoader.Frames1024to1518Port1);
            m_macCounterFrames1519toMaxOctets.SetLabel(StringLoader.Frames1519toMaxPort1);
            m_macCounterFramesTotalOctets.SetLabel(StringLoader.Total);
            m_maximumPauseTime.SetLabel(StringLoader.Maximum);
            m_totalPauseTime.SetLabel(StringLoader.Total);
            m_pauseFramesRxCount.SetLabel(StringLoader.PauseFrames);
            m_abortFramesRxCount.SetLabel(StringLoader.AbortFrames);
            m_totalRxCount.SetLabel(StringLoader.Total);
            m_totalRXRateMbps.SetLabel(StringLoader.TotalRXRate);
            m_totalRXRatePercent.SetLabel(StringLoader.TotalRXRate);
        }

        /// <summary>
        /// Source used by every getter. It prefers the clone that the base class keeps for the
        /// wrapped MacStatisticRxInstance and returns the live instance when no clone is available,
        /// for example before a wrapper exists. Each getter calls this anew, so every read sees the
        /// current instance after a port change.
        /// </summary>
        private IMacStatisticRx GetMacStatisticRxClone()
        {
            IMacStatisticRx macStatisticRx;
            // The result of GetCloneForWrapper is cast with a direct cast. A non-null object of
            // another type would throw InvalidCastException, while null passes through to the
            // fallback below.
            macStatisticRx = (IMacStatisticRx)GetCloneForWrapper<IMacStatisticRx>(InterfaceLoader.MacStatisticRxInstance);
            if (macStatisticRx != null)
            {
                return macStatisticRx;
            }
            return InterfaceLoader.MacStatisticRxInstance;
        }

        /// <summary>
        /// Handler attached in OnConnect and removed in OnDisconnect. Events that arrive while the
        /// model is in the Disconnected state are ignored, so no wrapper is registered while
        /// disconnected.
        /// </summary>
        private void m_testConfig_BaseObjectChanged(object sender, Design.Instrument.NotifyObjectChangedEventArgs e)
        {
            if (State == PageModelState.Disconnected)
                return;
            LoadInterfacesAccordingPortSelection();
        }

        /// <summary>
        /// Re-registers the statistic wrapper only when the configured port differs from m_portId.
        /// For example, if port A is cached and the configuration now says port B, it unregisters,
        /// stores B, and loads and registers again. A repeated event for B does nothing.
        /// </summary>
        private void LoadInterfacesAccordingPortSelection()
        {
            // The cast to the concrete MacPort2InterfaceLoader assumes that implementation was
            // injected; any other IMacPort2InterfaceLoader would raise InvalidCastException here.
            // The field is refreshed on every call.
            m_simplifiedTestConfig = ((MacPort2InterfaceLoader)InterfaceLoader).SimplifiedTestConfig;
            if (m_portId != m_simplifiedTestConfig.PortId)
            {
                // Unregistering happens before GetInterfaces runs again, while
                // MacStatisticRxInstance still refers to what was registered for the previous
                // port.
                UnRegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);
                m_portId = m_simplifiedTestConfig.PortId;
                GetInterfaceandRegisterWrapper();
            }

        }

        /// <summary>
        /// Loads the interfaces from the connected Instrument and registers a wrapper for the
        /// resulting MacStatisticRxInstance. Both OnConnect and a port change rely on this pair to
        /// make GetMacStatisticRxClone return data for the current port.
        /// </summary>
        private void GetInterfaceandRegisterWrapper()
        {
            InterfaceLoader.GetInterfaces(Instrument);
            RegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);

        }

        /// <summary>
        /// Wires each element to a display-state getter and a value, error or counter getter from
        /// this class. Some elements share a display-state getter: both utilization elements use
        /// GetUtilizationDisplayState, and the frame-rate and frame-count elements both use
        /// GetFrameCountRxDisplayState.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            m_alignment.DisplayStateCallback = new GetDisplayStateCallback(GetAlignmentErrorDisplayState);
            m_alignment.ErrorGetterCallback = new GetValueCallback<IError>(GetAlignmentError);
            m_fcs.DisplayStateCallback = new GetDisplayStateCallback(GetFcsErrorDisplayState);
            m_fcs.ErrorGetterCallback = new GetValueCallback<IError>(GetFcsError);
            m_jabber.DisplayStateCallback = new GetDisplayStateCallback(GetJabberErrorDisplayState);
            m_jabber.ErrorGetterCallback = new GetValueCallback<IError>(GetJabberError);
            m_runt.DisplayStateCallback = new GetDisplayStateCallback(GetRuntErrorDisplayState);
            m_runt.ErrorGetterCallback = new GetValueCallback<IError>(GetRuntError);
            m_undersize.DisplayStateCallback = new GetDisplayStateCallback(GetUndersizeErrorDisplayState);
            m_undersize.ErrorGetterCallback = new GetValueCallback<IError>(GetUndersizeError);
            m_utilization.DisplayStateCallback = new GetDisplayStateCallback(GetUtilizationDisplayState);
            m_utilization.ValueGetterCallback = new GetValueCallback<double>(GetUtilization);
            m_utilizationBps.DisplayStateCallback = new GetDisplayStateCallback(GetUtilizationDisplayState);
            m_utilizationBps.ValueGetterCallback = new GetValueCallback<double>(GetUtilizationBps);
            m_bandwidth.DisplayStateCallback = new GetDisplayStateCallback(GetBandwidthDisplayState);
            m_bandwidth.ValueGetterCallback = new GetValueCallback<double>(GetBandwidth);
            // The frame-rate element gets the last-second count and the frame-count element gets
            // the running total, both from MacCounterFramesTotal.
            m_frameRate.DisplayStateCallback = new GetDisplayStateCallback(GetFrameCountRxDisplayState);
            m_frameRate.ValueGetterCallback = new GetValueCallback<long>(GetFrameCountRxRate);
            m_rxFrameCount.DisplayStateCallback = new GetDisplayStateCallback(GetFrameCountRxDisplayState);
            m_rxFrameCount.ValueGetterCallback = new GetValueCallback<long>(GetFrameCountRx);
            m_utilizationDataHistoryInPercent.DisplayStateCallback = new GetDisplayStateCallback(GetUtilizationDataHistoryInPercentDisplayState);
            m_utilizationDataHistoryInPercent.ValueGetterCallback = new GetValueCallback<IDataHistory>(GetUtilizationDataHistoryInPercent);
            m_utilizationDataHistoryInBps.DisplayStateCallback = new GetDisplayStateCallback(GetUtilizationDataHistoryInBpsDisplayState);
            m_utilizationDataHistoryInBps.ValueGetterCallback = new GetValueCallback<IDataHistory>(GetUtilizationDataHistoryInBps);
            m_rxMulticastFrameCount.DisplayStateCallback = new GetDisplayStateCallback(GetMulticastRxDisplayState);
            m_rxMulticastFrameCount.ValueGetterCallback = new GetValueCallback<long>(GetMulticastRx);
            m_rxBroadcastFrameCount.DisplayStateCallback = new GetDisplayStateCallback(GetBroadcastRxDisplayState);
            m_rxBroadcastFrameCount.ValueGetterCallback = new GetValueCallback<long>(GetBroadcastRx);
            m_rxUnicastFrameCount.DisplayStateCallback = new GetDisplayStateCallback(GetUnicastRxDisplayState);
            m_rxUnicastFrameCount.ValueGetterCallback = new GetValueCallback<long>(GetUnicastRx);
            m_rxNUnicastFrameCount.DisplayStateCallback = new GetDisplayStateCallback(GetNUnicastRxDisplayState);
            m_rxNUnicastFrameCount.ValueGetterCallback = new GetValueCallback<long>(GetNUnicastRx);
            m_pause.DisplayStateCallback = new GetDisplayStateCallback(GetPauseDisplayState);
            m_pause.ErrorGetterCallback = new GetValueCallback<IError>(GetPause);
            m_macCounterFramesLess64Octets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFramesLess64OctetsDisplayState);
            m_macCounterFramesLess64Octets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFramesLess64Octets);
            m_macCounterFrames64Octets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFrames64OctetsDisplayState);
            m_macCounterFrames64Octets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFrames64OctetsRate);
            m_macCounterFrames65to127Octets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFrames65to127OctetsDisplayState);
            m_macCounterFrames65to127Octets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFrames65to127OctetsRate);
            m_macCounterFrames128to255Octets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFrames128to255OctetsDisplayState);
            m_macCounterFrames128to255Octets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFrames128to255OctetsRate);
            m_macCounterFrames256to511Octets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFrames256to511OctetsDisplayState);
            m_macCounterFrames256to511Octets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFrames256to511OctetsRate);
            m_macCounterFrames512to1023Octets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFrames512to1023OctetsDisplayState);
            m_macCounterFrames512to1023Octets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFrames512to1023OctetsRate);
            m_macCounterFrames1024to1518Octets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFrames1024to1518OctetsDisplayState);
            m_macCounterFrames1024to1518Octets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFrames1024to1518OctetsRate);
            m_macCounterFrames1519toMaxOctets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFrames1519toMaxOctetsDisplayState);
            m_macCounterFrames1519toMaxOctets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFrames1519toMaxOctetsRate);
            m_macCounterFramesTotalOctets.DisplayStateCallback = new GetDisplayStateCallback(GetMacCounterFramesTotalOctetsDisplayState);
            m_macCounterFramesTotalOctets.CounterGetterCallback = new GetValueCallback<ICounter>(GetMacCounterFramesTotalOctetsRate);
            m_maximumPauseTime.DisplayStateCallback = new GetDisplayStateCallback(GetMaximumPauseTimeDisplayState);
            m_maximumPauseTime.ValueGetterCallback = new GetValueCallback<IPauseTime>(GetMaximumPauseTime);
            m_totalPauseTime.DisplayStateCallback = new GetDisplayStateCallback(GetTotalPauseTimeDisplayState);
            m_totalPauseTime.ValueGetterCallback = new GetValueCallback<IPauseTime>(GetTotalPauseTime);
            m_pauseFramesRxCount.DisplayStateCallback = new GetDisplayStateCallback(GetPauseFramesRxCountDisplayState);
            // The non-zero pause-frame counter is read by GetpauseFramesRxCount, whose lowercase p
            // must match when renaming.
            m_pauseFramesRxCount.ValueGetterCallback = new GetValueCallback<long>(GetpauseFramesRxCount);
            m_abortFramesRxCount.DisplayStateCallback = new GetDisplayStateCallback(GetAbortFramesRxCountDisplayState);
            m_abortFramesRxCount.ValueGetterCallback = new GetValueCallback<long>(GetAbortFramesRxCount);
            // Feeds the element exposed as TotalRxFrameCount from the MacCounterPauseFrames total,
            // with the "PauseFrames" member state.
            m_totalRxCount.DisplayStateCallback = new GetDisplayStateCallback(GetTotalRxCountDisplayState);
            m_totalRxCount.ValueGetterCallback = new GetValueCallback<long>(GetTotalRxCount);
            m_totalRXRateMbps.DisplayStateCallback = new GetDisplayStateCallback(GetTotalRXRateMbpsDisplayState);
            m_totalRXRateMbps.ValueGetterCallback = new GetValueCallback<double>(GetTotalRXRateMbps);
            m_totalRXRatePercent.DisplayStateCallback = new GetDisplayStateCallback(GetTotalRXRateDisplayState);
            m_totalRXRatePercent.ValueGetterCallback = new GetValueCallback<double>(GetTotalRXRate);
        }

        /// <summary>
        /// Order matters. m_portId is first set to the configured port, so the following call finds
        /// no difference and only fills m_simplifiedTestConfig. GetInterfaceandRegisterWrapper then
        /// does the initial load and registration. Subscribing comes last because it needs
        /// m_simplifiedTestConfig to be non-null.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            m_portId = ((MacPort2InterfaceLoader)InterfaceLoader).SimplifiedTestConfig.PortId;
            LoadInterfacesAccordingPortSelection();
            GetInterfaceandRegisterWrapper();
            // Later port changes in the configuration reach m_testConfig_BaseObjectChanged through
            // this subscription.
            m_simplifiedTestConfig.BaseObjectChanged += new Design.Instrument.NotifyObjectChangedEventHandler(m_testConfig_BaseObjectChanged);
        }

        /// <summary>
        /// Detaches the configuration handler after the base disconnect. A new delegate for the
        /// same target and method removes the one added in OnConnect, because delegate removal
        /// compares target and method.
        /// </summary>
        protected override void OnDisconnect()
        {
            base.OnDisconnect();
            m_simplifiedTestConfig.BaseObjectChanged -= new Design.Instrument.NotifyObjectChangedEventHandler(m_testConfig_BaseObjectChanged);
        }

        /// <summary>
        /// Every error getter follows this pattern: fetch the current statistic source, then ask
        /// for the IError of one EMacErrorType.
        /// </summary>
        private IError GetAlignmentError()
        {
            return GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypeAlignment);
        }

        private DisplayState GetAlignmentErrorDisplayState()
        {
            // The display state comes from GetMemberState with a member-name string, and the
            // result is cast straight to DisplayState. Each getter uses its own member name, so a
            // misspelled name changes what state is shown.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Alignment"));
        }
        private IError GetFcsError()
        {
            return GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypeBadFcs);
        }

        private DisplayState GetFcsErrorDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("BadFcs"));
        }
        private IError GetJabberError()
        {
            return GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypeJabber);
        }

        private DisplayState GetJabberErrorDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Jabber"));
        }

        private IError GetRuntError()
        {
            return GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypeRunt);
        }

        private DisplayState GetRuntErrorDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Runt"));
        }

        private IError GetUndersizeError()
        {
            return GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypeUndersize);
        }

        private DisplayState GetUndersizeErrorDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Undersize"));
        }
        /// <summary>
        /// Returns the raw Utilization double. Formatting is left to the element's DoubleFormatter
        /// set in the constructor.
        /// </summary>
        private double GetUtilization()
        {
            return GetMacStatisticRxClone().Utilization;
        }

        private double GetUtilizationBps()
        {
            return GetMacStatisticRxClone().UtilizationInBps;
        }

        private DisplayState GetUtilizationDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Utilization"));
        }

        private double GetBandwidth()
        {
            return GetMacStatisticRxClone().Bandwidth;
        }

        private DisplayState GetBandwidthDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Bandwidth"));
        }

        /// <summary>
        /// Reads the running total of MacCounterFramesTotal. TotalCount arrives as a COM currency
        /// value and is converted to Int64 by the shared utility.
        /// </summary>
        private long GetFrameCountRx()
        {
            var frames = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(frames.TotalCount);
        }

        /// <summary>
        /// Same counter as GetFrameCountRx, but reads LastSecondCount, which backs the frame-rate
        /// element.
        /// </summary>
        private long GetFrameCountRxRate()
        {
            var frames = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(frames.LastSecondCount);
        }

        private DisplayState GetFrameCountRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesTotal"));
        }

        private DisplayState GetUtilizationDataHistoryInPercentDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UtilizationPercentHistory"));
        }
        private DisplayState GetUtilizationDataHistoryInBpsDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UtilizationBpsHistory"));
        }
        /// <summary>
        /// Both history getters call GetUtilizationHistoryData and differ only in the
        /// EThresholdUnit passed, percent here and bps in the next one.
        /// </summary>
        private ComDataHistory GetUtilizationDataHistoryInPercent()
        {
            return GetMacStatisticRxClone().GetUtilizationHistoryData(EThresholdUnit.ThresholdUnitPercent);
        }
        private ComDataHistory GetUtilizationDataHistoryInBps()
        {
            return GetMacStatisticRxClone().GetUtilizationHistoryData(EThresholdUnit.ThresholdUnitBps);
        }

        /// <summary>
        /// The four cast-type getters each read TotalCount of one EMacCounter and convert it the
        /// same way as GetFrameCountRx.
        /// </summary>
        private long GetMulticastRx()
        {
            var counter = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterMulticastFrames);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(counter.TotalCount);
        }

        private DisplayState GetMulticastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("MulticastFrames"));
        }

        private long GetBroadcastRx()
        {
            var counter = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterBroadcastFrames);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(counter.TotalCount);
        }

        private DisplayState GetBroadcastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("BroadcastFrames"));
        }

        private long GetUnicastRx()
        {
            var counter = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterUnicastFrames);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(counter.TotalCount);
        }

        private DisplayState GetUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UnicastFrames"));
        }

        private long GetNUnicastRx()
        {
            var counter = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterNonUnicastFrames);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(counter.TotalCount);
        }

        private DisplayState GetNUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("NonUnicastFrames"));
        }

        /// <summary>
        /// Pause errors come through the same GetError path as the other MAC errors, using
        /// MacErrorTypePauseFrames.
        /// </summary>
        private IError GetPause()
        {
            var error = GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypePauseFrames);
            return error;
        }

        private DisplayState GetPauseDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("PauseFrames"));
        }

        private DisplayState GetMaximumPauseTimeDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("MaxPauseTime"));
        }

        /// <summary>
        /// Returns the interface's ComPauseTime unchanged, and GetTotalPauseTime does the same for
        /// TotalPauseTime. The element callbacks are typed for IPauseTime.
        /// </summary>
        private ComPauseTime GetMaximumPauseTime()
        {
            return GetMacStatisticRxClone().MaxPauseTime;
        }

        private DisplayState GetTotalPauseTimeDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("TotalPauseTime"));
        }
        private ComPauseTime GetTotalPauseTime()
        {
            return GetMacStatisticRxClone().TotalPauseTime;
        }

        /// <summary>
        /// The display state uses the "NonZeroPauseFrames" member, which matches the counter read
        /// by GetpauseFramesRxCount.
        /// </summary>
        private DisplayState GetPauseFramesRxCountDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("NonZeroPauseFrames"));
        }

        private long GetpauseFramesRxCount()
        {
            var counter = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterNonZeroPauseFrames);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(counter.TotalCount);
        }


        /// <summary>
        /// The display state uses "AbortPauseFrames", which matches MacCounterAbortPauseFrames read
        /// below.
        /// </summary>
        private DisplayState GetAbortFramesRxCountDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("AbortPauseFrames"));
        }
        private long GetAbortFramesRxCount()
        {
            var counter = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterAbortPauseFrames);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(counter.TotalCount);
        }



        /// <summary>
        /// Uses the "PauseFrames" member state, the same one GetPauseDisplayState reads.
        /// </summary>
        private DisplayState GetTotalRxCountDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("PauseFrames"));
        }

        /// <summary>
        /// Returns the converted TotalCount of MacCounterPauseFrames. This is the value shown by
        /// the TotalRxFrameCount element.
        /// </summary>
        private long GetTotalRxCount()
        {
            var counter = GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterPauseFrames);
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(counter.TotalCount);
        }


        /// <summary>
        /// Uses the "FramesTotal" state, which the frame-rate and frame-count elements also use.
        /// </summary>
        private DisplayState GetMacCounterFramesTotalOctetsDisplayState()
        {
            DisplayState framesTotalStatus = (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesTotal"));
            return framesTotalStatus;
        }

        /// <summary>
        /// Hands the whole MacCounterFramesTotal ICounter to the counter element, so both
        /// TotalCount and LastSecondCount stay available to it.
        /// </summary>
        private ICounter GetMacCounterFramesTotalOctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal);
        }

        /// <summary>
        /// The frame-size bins pair a member-state name with the EMacCounter of the same range.
        /// Each ...Rate getter returns the full counter, not just a rate.
        /// </summary>
        private DisplayState GetMacCounterFrames1519toMaxOctetsDisplayState()
        {
            DisplayState frames1519toMaxStatus = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames1519ToMaxOctets"));
            return frames1519toMaxStatus;
        }
        private ICounter GetMacCounterFrames1519toMaxOctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames1519ToMaxOctets);
        }

        private DisplayState GetMacCounterFrames1024to1518OctetsDisplayState()
        {
            DisplayState frames1024to1518Status = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames1024To1518Octets"));
            return frames1024to1518Status;
        }
        private ICounter GetMacCounterFrames1024to1518OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames1024To1518Octets);
        }
        private DisplayState GetMacCounterFrames512to1023OctetsDisplayState()
        {
            DisplayState frames512to1023Status = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames512To1023Octets"));
            return frames512to1023Status;
        }
        private ICounter GetMacCounterFrames512to1023OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames512To1023Octets);
        }
        private DisplayState GetMacCounterFrames256to511OctetsDisplayState()
        {
            DisplayState framesl256to511Status = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames256To511Octets"));
            return framesl256to511Status;
        }
        private ICounter GetMacCounterFrames256to511OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames256To511Octets);
        }
        private DisplayState GetMacCounterFrames128to255OctetsDisplayState()
        {
            DisplayState frames128to255Status = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames128To255Octets"));
            return frames128to255Status;
        }
        private ICounter GetMacCounterFrames128to255OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames128To255Octets);
        }
        private DisplayState GetMacCounterFrames65to127OctetsDisplayState()
        {
            DisplayState frames65to127Status = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames65To127Octets"));
            return frames65to127Status;
        }
        private ICounter GetMacCounterFrames65to127OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames65To127Octets);
        }
        private DisplayState GetMacCounterFrames64OctetsDisplayState()
        {
            DisplayState frames64Status = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames64Octets"));
            return frames64Status;
        }
        private ICounter GetMacCounterFrames64OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames64Octets);

        }
        private DisplayState GetMacCounterFramesLess64OctetsDisplayState()
        {
            DisplayState framesLess64Status = (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesLess64Octets"));
            return framesLess64Status;
        }
        /// <summary>
        /// Unlike the other bins, this getter has no Rate suffix, but it likewise returns the full
        /// ICounter.
        /// </summary>
        private ICounter GetMacCounterFramesLess64Octets()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesLess64Octets);
        }
        /// <summary>
        /// The Mbps rate element shows the "UtilizationBps" state, while GetUtilizationDisplayState
        /// reads "Utilization". So the two elements that show UtilizationInBps can display
        /// different states.
        /// </summary>
        private DisplayState GetTotalRXRateMbpsDisplayState()
        {
            DisplayState totalRXRateMbpsStatus = (DisplayState)(GetMacStatisticRxClone().GetMemberState("UtilizationBps"));
            return totalRXRateMbpsStatus;
        }
        /// <summary>
        /// Returns UtilizationInBps with no scaling, the same value as GetUtilizationBps.
        /// </summary>
        private double GetTotalRXRateMbps()
        {
            return GetMacStatisticRxClone().UtilizationInBps;
        }

        private DisplayState GetTotalRXRateDisplayState()
        {
            DisplayState totalRXRatePercentStatus = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Utilization"));
            return totalRXRatePercentStatus;
        }
        /// <summary>
        /// Returns the same Utilization value as GetUtilization, with the "Utilization" state from
        /// the getter above.
        /// </summary>
        private double GetTotalRXRate()
        {
            return GetMacStatisticRxClone().Utilization;
        }

        #endregion
    }

}
