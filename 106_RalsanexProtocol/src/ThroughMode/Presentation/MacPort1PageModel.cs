/*
 * Presents receive-side MAC statistics for one instrument port as UI model elements: error
 * indicators, frame counts by cast type and by size band, utilization, bandwidth, pause times and
 * utilization history. The constructor builds every element and lets the optional configuration
 * loader apply settings, LoadStrings gives them labels, and OnInitialize binds each element to a
 * pair of private callbacks that return its display state and its current value. Every callback
 * reads through GetMacStatisticRxClone, which prefers the clone of the registered statistic
 * instance and otherwise uses the live one. OnConnect fetches interfaces for the port named in the
 * simplified test configuration and subscribes to that configuration, so a later port change
 * unregisters the old statistic instance and registers the new one; OnDisconnect removes that
 * subscription.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    /// <summary>
    /// The generic arguments fix the string loader and interface loader types; LoadStrings and the
    /// callbacks read members of those types through StringLoader and InterfaceLoader.
    /// </summary>
    public class MacPort1PageModel : InstrumentPageModel<IThroughModeStringLoader, IMacPort1InterfaceLoader>
    {
        #region Member Variables
        /// <summary>
        /// Each field is a readonly model element created once in the constructor and never
        /// replaced; the page hands them out through interface-typed properties and fills them only
        /// through callbacks set in OnInitialize.
        /// </summary>
        readonly Int64ModelElement          m_abortFramesRxCount;
        readonly BitErrorModelElement          m_alignment;
        readonly DoubleModelElement         m_bandwidth;
        readonly BitErrorModelElement          m_fcs;
        readonly Int64ModelElement          m_frameRate;
        readonly BitErrorModelElement          m_jabber;
        /// <summary>
        /// Size-band counter elements; unlike the value elements, their getters return the whole
        /// ICounter rather than a number already converted to long.
        /// </summary>
        readonly CountModelElement m_macCounterFrames1024to1518Octets;
        readonly CountModelElement m_macCounterFrames128to255Octets;
        readonly CountModelElement m_macCounterFrames1519toMaxOctets;
        readonly CountModelElement m_macCounterFrames256to511Octets;
        readonly CountModelElement m_macCounterFrames512to1023Octets;
        readonly CountModelElement m_macCounterFrames64Octets;
        readonly CountModelElement m_macCounterFrames65to127Octets;
        readonly CountModelElement m_macCounterFramesLess64Octets;
        readonly CountModelElement m_macCounterFramesTotalOctets;
        /// <summary>
        /// Pause-time elements are built without the boolean argument the other value elements
        /// receive, and their getters return a ComPauseTime.
        /// </summary>
        readonly PauseTimeModelElement      m_maximumPauseTime;
        readonly BitErrorModelElement          m_pause;
        readonly Int64ModelElement          m_pauseFramesRxCount;
        readonly BitErrorModelElement          m_runt;
        readonly Int64ModelElement          m_rxBroadcastFrameCount;
        readonly Int64ModelElement          m_rxFrameCount;
        readonly Int64ModelElement          m_rxMulticastFrameCount;
        readonly Int64ModelElement          m_rxNUnicastFrameCount;
        readonly Int64ModelElement          m_rxUnicastFrameCount;
        readonly PauseTimeModelElement      m_totalPauseTime;

        /// <summary>
        /// Bound in OnInitialize to the pause-frame counter and the PauseFrames member state, and
        /// exposed through the TotalRxFrameCount property.
        /// </summary>
        readonly Int64ModelElement          m_totalRxCount;
        readonly DoubleModelElement         m_totalRXRateMbps;
        readonly DoubleModelElement         m_totalRXRatePercent;
        readonly BitErrorModelElement          m_undersize;
        readonly DoubleModelElement         m_utilization;
        readonly DoubleModelElement         m_utilizationBps;
        /// <summary>
        /// Utilization history elements; both read the same statistic method and differ only in the
        /// threshold unit they pass.
        /// </summary>
        readonly DataHistoryModelElement m_utilizationDataHistoryInBps;
        readonly DataHistoryModelElement m_utilizationDataHistoryInPercent;

        /// <summary>
        /// Port that the registered statistic instance belongs to; it is compared with the
        /// configuration's port to decide whether the interfaces must be fetched again.
        /// </summary>
        EPortId m_portId;
        /// <summary>
        /// Configuration taken from the interface loader; it carries the port selection and raises
        /// BaseObjectChanged, which this page listens to while connected.
        /// </summary>
        SimplifiedTestConfiguration m_simplifiedTestConfig;
        #endregion

        #region Constructor
        public MacPort1PageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID,
            IThroughModeStringLoader stringLoader, IConfigurationLoader<MacPort1PageModel, Design.Instrument.ProtocolInstrument> configurationLoader,
            IMacPort1InterfaceLoader interfaceLoader) :
            base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {

            // One error element per MAC receive error kind; each is tied to a single EMacErrorType
            // in OnInitialize.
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

            // Only the utilization element gets an explicit DoubleFormatter here; the other double
            // elements keep the formatter they were created with.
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
            // Configuration is optional and is applied last, after every element exists, so it can
            // reach all of them; with a null loader the elements keep their constructed state.
            if(configurationLoader != null)
                configurationLoader.LoadConfiguration(this);
        }
        #endregion

        #region Event Handling Method and Callback Functions
        //new mac statistic rx fields
        public IRangeValueModelElement<string> TotalRXRateMbps { get { return m_totalRXRateMbps; } }
        /// <summary>
        /// Shares its label with TotalRXRateMbps above; this element reads Utilization while the
        /// Mbps one reads UtilizationInBps.
        /// </summary>
        public IRangeValueModelElement<string> TotalRXRatePercent { get { return m_totalRXRatePercent; } }

        /// <summary>
        /// Pause times are exposed only through IPauseTimeModelElement; there is no string-typed
        /// view as there is for the counts.
        /// </summary>
        public IPauseTimeModelElement MaximumPauseTimeTyped { get { return m_maximumPauseTime; } }
        public IPauseTimeModelElement TotalPauseTimeTyped { get { return m_totalPauseTime; } }

        public IValueModelElement<string> PauseFramesRxCount { get { return m_pauseFramesRxCount; } }
        public IValueModelElement<string> AbortFramesRxCount { get { return m_abortFramesRxCount; } }

        /// <summary>
        /// Returns m_totalRxCount, which is fed from the pause-frame counter; the frame total is
        /// exposed by TotalRxCount further down.
        /// </summary>
        public IValueModelElement<string> TotalRxFrameCount { get { return m_totalRxCount; } }
        public IDataHistoryModelElement UtilizationDataHistoryInPercent { get { return m_utilizationDataHistoryInPercent; } }
        public IDataHistoryModelElement UtilizationDataHistoryInBps { get { return m_utilizationDataHistoryInBps; } }


        /// <summary>
        /// Size-band counters; the band each one shows is set by the EMacCounter value its getter
        /// requests.
        /// </summary>
        public ICounterModelElement MacCounterFramesLess64Octets { get { return m_macCounterFramesLess64Octets; } }

        public ICounterModelElement MacCounterFrames64Octets { get { return m_macCounterFrames64Octets; } }

        public ICounterModelElement MacCounterFrames65to127Octets { get { return m_macCounterFrames65to127Octets; } }

        public ICounterModelElement MacCounterFrames128to255Octets { get { return m_macCounterFrames128to255Octets; } }

        public ICounterModelElement MacCounterFrames256to511Octets { get { return m_macCounterFrames256to511Octets; } }

        public ICounterModelElement MacCounterFrames512to1023Octets { get { return m_macCounterFrames512to1023Octets; } }

        public ICounterModelElement MacCounterFrames1024to1518Octets { get { return m_macCounterFrames1024to1518Octets; } }

        public ICounterModelElement MacCounterFrames1519toMaxOctets { get { return m_macCounterFrames1519toMaxOctets; } }

        public ICounterModelElement MacCounterFramesTotalOctets { get { return m_macCounterFramesTotalOctets; } }

        public IErrorModelElement Pause { get { return m_pause; } }

        public IValueModelElement<string> MulticastRxCount { get { return m_rxMulticastFrameCount; } }

        public IValueModelElement<string> UnicastRxCount { get { return m_rxUnicastFrameCount; } }

        public IValueModelElement<string> NUnicastRxCount { get { return m_rxNUnicastFrameCount; } }

        public IValueModelElement<string> BroadcastRxCount { get { return m_rxBroadcastFrameCount; } }

        /// <summary>
        /// Utilization and UtilizationTyped return the same element, once as text and once as a
        /// double, so both views always show one value.
        /// </summary>
        public IValueModelElement<string> Utilization { get { return m_utilization; } }

        public IValueModelElement<double> UtilizationTyped { get { return m_utilization; } }

        /// <summary>
        /// The bps utilization has only this typed view; no string-typed property returns
        /// m_utilizationBps.
        /// </summary>
        public IValueModelElement<double> UtilizationBpsTyped { get { return m_utilizationBps; } }

        public IValueModelElement<string> Bandwidth { get { return m_bandwidth; } }

        public IValueModelElement<string> FrameRate { get { return m_frameRate; } }

        public IErrorModelElement Alignment { get { return m_alignment; } }

        public IErrorModelElement FCS { get { return m_fcs; } }

        public IErrorModelElement Jabber { get { return m_jabber; } }

        public IErrorModelElement Runt { get { return m_runt; } }

        public IErrorModelElement Undersize { get { return m_undersize; } }

        /// <summary>
        /// Returns m_rxFrameCount, the element fed from the frame total counter; TotalRxFrameCount
        /// above returns a different field.
        /// </summary>
        public IValueModelElement<string> TotalRxCount { get { return m_rxFrameCount; } }

        /// <summary>
        ///  Load all localized strings to presentation model element
        /// </summary>
        protected override void LoadStrings()
        {
            // Base labels load first; the assignments below only touch this page's own elements.
            base.LoadStrings();

            m_alignment.SetLabel(StringLoader.Alignment);
            m_fcs.SetLabel(StringLoader.FCS);
            m_jabber.SetLabel(StringLoader.Jabber);
            m_runt.SetLabel(StringLoader.Runt);
            m_undersize.SetLabel(StringLoader.Undersize);

            // Utilization and its bps form share one label, as do the two total RX rate elements
            // at the end of this method.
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
            // The Total string labels three elements in this method: this counter, the total pause
            // time and m_totalRxCount.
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
        /// Returns the statistic interface every callback reads. GetCloneForWrapper is asked for
        /// the clone tied to the live instance registered in GetInterfaceandRegisterWrapper; when
        /// it returns null, the live instance from the interface loader is returned instead, so
        /// this method yields null only if that instance is null as well.
        /// </summary>
        private IMacStatisticRx GetMacStatisticRxClone()
        {
            IMacStatisticRx statisticRx = GetCloneForWrapper<IMacStatisticRx>(InterfaceLoader.MacStatisticRxInstance);

            if (statisticRx != null)
                return statisticRx;

            return InterfaceLoader.MacStatisticRxInstance;
        }



        /// <summary>
        /// Handles BaseObjectChanged from the simplified test configuration; while the page is
        /// Disconnected the change is ignored and no interfaces are fetched.
        /// </summary>
        private void m_testConfig_BaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            if (State == PageModelState.Disconnected)
                return;

            LoadInterfacesAccordingPortSelection();
        }

        /// <summary>
        /// Re-reads the configuration and swaps the wrapper only when its port differs from
        /// m_portId. Example: m_portId holds port A and the configuration now names port B, so the
        /// instance returned before the fetch is unregistered, m_portId becomes B and the instance
        /// returned afterwards is registered; a second change event still naming B finds the ports
        /// equal and does nothing.
        /// </summary>
        private void LoadInterfacesAccordingPortSelection()
        {
            // The cast requires the interface loader to be a MacPort1InterfaceLoader; any other
            // implementation throws InvalidCastException here.
            m_simplifiedTestConfig = ((MacPort1InterfaceLoader)InterfaceLoader).SimplifiedTestConfig;
            if (m_portId != m_simplifiedTestConfig.PortId)
            {
                // Unregistering happens before GetInterfaces runs, while InterfaceLoader still
                // returns the instance that was registered.
                UnRegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);
                // The port is stored before the fetch so m_portId matches the instance about to be
                // registered.
                m_portId = m_simplifiedTestConfig.PortId;
                GetInterfaceandRegisterWrapper();
            }
        }

        /// <summary>
        /// Fetches interfaces for the current Instrument and registers the loader's statistic
        /// instance; LoadInterfacesAccordingPortSelection unregisters the previous instance before
        /// calling this.
        /// </summary>
        private void GetInterfaceandRegisterWrapper()
        {
            InterfaceLoader.GetInterfaces(Instrument);
            //Register this as the wrapper instance, so cloning is done automatically
            RegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);
        }

        protected override void OnInitialize()
        {
            // After base initialization each element is bound to its callbacks; the elements call
            // them to pull state and value, and this class pushes no values itself.
            base.OnInitialize();

            // Error elements take an ErrorGetterCallback, value elements a ValueGetterCallback and
            // counter elements a CounterGetterCallback, each matching what its getter returns.
            m_alignment.DisplayStateCallback = GetAlignmentErrorDisplayState;
            m_alignment.ErrorGetterCallback = GetAlignmentError;

            m_fcs.DisplayStateCallback = GetFcsErrorDisplayState;
            m_fcs.ErrorGetterCallback = GetFcsError;

            m_jabber.DisplayStateCallback = GetJabberErrorDisplayState;
            m_jabber.ErrorGetterCallback = GetJabberError;

            m_runt.DisplayStateCallback = GetRuntErrorDisplayState;
            m_runt.ErrorGetterCallback = GetRuntError;

            m_undersize.DisplayStateCallback = GetUndersizeErrorDisplayState;
            m_undersize.ErrorGetterCallback = GetUndersizeError;

            // Both utilization elements share one display-state callback, so the bps value is
            // shown or hidden under the Utilization member state.
            m_utilization.DisplayStateCallback = GetUtilizationDisplayState;
            m_utilization.ValueGetterCallback = GetUtilization;

            m_utilizationBps.DisplayStateCallback = GetUtilizationDisplayState;
            m_utilizationBps.ValueGetterCallback = GetUtilizationBps;

            m_bandwidth.DisplayStateCallback = GetBandwidthDisplayState;
            m_bandwidth.ValueGetterCallback = GetBandwidth;

            // Frame rate and frame total share the FramesTotal display state; the rate getter
            // reads that counter's LastSecondCount and the total getter its TotalCount.
            m_frameRate.DisplayStateCallback = GetFrameCountRxDisplayState;
            m_frameRate.ValueGetterCallback = GetFrameCountRxRate;

            m_utilizationDataHistoryInPercent.DisplayStateCallback = GetUtilizationDataHistoryInPercentDisplayState;
            m_utilizationDataHistoryInBps.DisplayStateCallback = GetUtilizationDataHistoryInBpsDisplayState;

            m_utilizationDataHistoryInPercent.ValueGetterCallback = GetUtilizationDataHistoryInPercent;
            m_utilizationDataHistoryInBps.ValueGetterCallback = GetUtilizationDataHistoryInBps;

            m_rxFrameCount.DisplayStateCallback = GetFrameCountRxDisplayState;
            m_rxFrameCount.ValueGetterCallback = GetFrameCountRx;

            m_rxMulticastFrameCount.DisplayStateCallback = GetMulticastRxDisplayState;
            m_rxMulticastFrameCount.ValueGetterCallback = GetMulticastRx;

            m_rxBroadcastFrameCount.DisplayStateCallback = GetBroadcastRxDisplayState;
            m_rxBroadcastFrameCount.ValueGetterCallback = GetBroadcastRx;

            m_rxUnicastFrameCount.DisplayStateCallback = GetUnicastRxDisplayState;
            m_rxUnicastFrameCount.ValueGetterCallback = GetUnicastRx;

            m_rxNUnicastFrameCount.DisplayStateCallback = GetNUnicastRxDisplayState;
            m_rxNUnicastFrameCount.ValueGetterCallback = GetNUnicastRx;

            m_pause.DisplayStateCallback = GetPauseDisplayState;
            m_pause.ErrorGetterCallback = GetPause;

            // Counter getters hand the whole ICounter to the element instead of converting a
            // single field.
            m_macCounterFramesLess64Octets.DisplayStateCallback = GetMacCounterFramesLess64OctetsDisplayState;
            m_macCounterFramesLess64Octets.CounterGetterCallback = GetMacCounterFramesLess64Octets;

            m_macCounterFrames64Octets.DisplayStateCallback = GetMacCounterFrames64OctetsDisplayState;
            m_macCounterFrames64Octets.CounterGetterCallback = GetMacCounterFrames64OctetsRate;

            m_macCounterFrames65to127Octets.DisplayStateCallback = GetMacCounterFrames65to127OctetsDisplayState;
            m_macCounterFrames65to127Octets.CounterGetterCallback = GetMacCounterFrames65to127OctetsRate;

            m_macCounterFrames128to255Octets.DisplayStateCallback = GetMacCounterFrames128to255OctetsDisplayState;
            m_macCounterFrames128to255Octets.CounterGetterCallback = GetMacCounterFrames128to255OctetsRate;

            m_macCounterFrames256to511Octets.DisplayStateCallback = GetMacCounterFrames256to511OctetsDisplayState;
            m_macCounterFrames256to511Octets.CounterGetterCallback = GetMacCounterFrames256to511OctetsRate;

            m_macCounterFrames512to1023Octets.DisplayStateCallback = GetMacCounterFrames512to1023OctetsDisplayState;
            m_macCounterFrames512to1023Octets.CounterGetterCallback = GetMacCounterFrames512to1023OctetsRate;

            m_macCounterFrames1024to1518Octets.DisplayStateCallback = GetMacCounterFrames1024to1518OctetsDisplayState;
            m_macCounterFrames1024to1518Octets.CounterGetterCallback = GetMacCounterFrames1024to1518OctetsRate;

            m_macCounterFrames1519toMaxOctets.DisplayStateCallback = GetMacCounterFrames1519toMaxOctetsDisplayState;
            m_macCounterFrames1519toMaxOctets.CounterGetterCallback = GetMacCounterFrames1519toMaxOctetsRate;

            m_macCounterFramesTotalOctets.DisplayStateCallback = GetMacCounterFramesTotalOctetsDisplayState;
            m_macCounterFramesTotalOctets.CounterGetterCallback = GetMacCounterFramesTotalOctetsRate;

            m_maximumPauseTime.DisplayStateCallback = GetMaximumPauseTimeDisplayState;
            m_maximumPauseTime.ValueGetterCallback = GetMaximumPauseTime;

            m_totalPauseTime.DisplayStateCallback = GetTotalPauseTimeDisplayState;
            m_totalPauseTime.ValueGetterCallback = GetTotalPauseTime;

            m_pauseFramesRxCount.DisplayStateCallback = GetPauseFramesRxCountDisplayState;
            m_pauseFramesRxCount.ValueGetterCallback = GetpauseFramesRxCount;

            m_abortFramesRxCount.DisplayStateCallback = GetAbortFramesRxCountDisplayState;
            m_abortFramesRxCount.ValueGetterCallback = GetAbortFramesRxCount;

            // m_totalRxCount is fed by the PauseFrames member state and the pause-frame counter.
            m_totalRxCount.DisplayStateCallback = GetTotalRxCountDisplayState;
            m_totalRxCount.ValueGetterCallback = GetTotalRxCount;


            m_totalRXRateMbps.DisplayStateCallback = GetTotalRXRateMbpsDisplayState;
            m_totalRXRateMbps.ValueGetterCallback = GetTotalRXRateMbps;

             m_totalRXRatePercent.DisplayStateCallback = GetTotalRXRateDisplayState;
            m_totalRXRatePercent.ValueGetterCallback = GetTotalRXRate;

        }

        /// <summary>
        /// m_portId is set from the configuration before LoadInterfacesAccordingPortSelection runs,
        /// so the ports compare equal and that call only caches m_simplifiedTestConfig without
        /// unregistering anything; the next call then does the first fetch and registration.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            
            //Perform first time actions.
            m_portId = ((MacPort1InterfaceLoader)InterfaceLoader).SimplifiedTestConfig.PortId;

            LoadInterfacesAccordingPortSelection();
            GetInterfaceandRegisterWrapper();
            // Subscribing needs m_simplifiedTestConfig, which the call above assigned; moving this
            // line earlier would dereference null on a first connect.
            m_simplifiedTestConfig.BaseObjectChanged += m_testConfig_BaseObjectChanged;
        }

        /// <summary>
        /// Relies on OnConnect having run, because m_simplifiedTestConfig is only assigned there or
        /// in a port-change check.
        /// </summary>
        protected override void OnDisconnect()
        {
            base.OnDisconnect();
            m_simplifiedTestConfig.BaseObjectChanged -= m_testConfig_BaseObjectChanged;
        }



        /// <summary>
        /// Each display-state getter asks the statistic interface for the state of a member named
        /// by a string and casts the result to DisplayState by numeric value, so the two sets of
        /// values must line up; a mistyped or renamed member string is not caught at compile time.
        /// </summary>
        private DisplayState GetUtilizationDataHistoryInPercentDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UtilizationPercentHistory"));
        }


        private DisplayState GetUtilizationDataHistoryInBpsDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UtilizationBpsHistory"));
        }



        /// <summary>
        /// Both history getters call the same method; only the EThresholdUnit argument chooses
        /// percent or bps data.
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
        /// Error getters map each element to one EMacErrorType and return the IError object
        /// unchanged.
        /// </summary>
        private IError GetAlignmentError()
        {
            return GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypeAlignment);
        }
        private DisplayState GetAlignmentErrorDisplayState()
        {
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
        /// Returned unchanged; m_utilization formats it with the DoubleFormatter set in the
        /// constructor.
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
        /// The counter's TotalCount arrives as a COM currency value and is converted to long;
        /// GetFrameCountRxRate reads LastSecondCount from the same counter.
        /// </summary>
        private long GetFrameCountRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal).TotalCount);
        }
        private DisplayState GetFrameCountRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesTotal"));
        }

        private long GetFrameCountRxRate()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal).LastSecondCount);
        }

        /// <summary>
        /// Cast-type counts each read TotalCount from their own EMacCounter and convert it the same
        /// way as GetFrameCountRx, with a matching member-state name for display.
        /// </summary>
        private long GetMulticastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterMulticastFrames).TotalCount);
        }
        private DisplayState GetMulticastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("MulticastFrames"));
        }

        private long GetBroadcastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterBroadcastFrames).TotalCount);
        }
        private DisplayState GetBroadcastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("BroadcastFrames"));
        }

        private long GetUnicastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterUnicastFrames).TotalCount);
        }
        private DisplayState GetUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UnicastFrames"));
        }

        private long GetNUnicastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterNonUnicastFrames).TotalCount);
        }
        private DisplayState GetNUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("NonUnicastFrames"));
        }

        /// <summary>
        /// The pause indicator is read as an error of type PauseFrames; its PauseFrames member
        /// state is also used by GetTotalRxCountDisplayState.
        /// </summary>
        private IError GetPause()
        {
            return GetMacStatisticRxClone().GetError(EMacErrorType.MacErrorTypePauseFrames);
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
        /// Pause times are returned as ComPauseTime with no conversion.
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

        private DisplayState GetPauseFramesRxCountDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("NonZeroPauseFrames"));
        }

        /// <summary>
        /// Reads the nonzero pause frame counter, whose display state comes from the
        /// NonZeroPauseFrames member.
        /// </summary>
        private long GetpauseFramesRxCount()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterNonZeroPauseFrames).TotalCount);
        }

        private DisplayState GetAbortFramesRxCountDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("AbortPauseFrames"));
        }

        /// <summary>
        /// Abort pause frames take their display state from the AbortPauseFrames member.
        /// </summary>
        private long GetAbortFramesRxCount()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterAbortPauseFrames).TotalCount);
        }

        private DisplayState GetTotalRxCountDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("PauseFrames"));
        }

        /// <summary>
        /// Reads the pause-frame counter; this value backs m_totalRxCount.
        /// </summary>
        private long GetTotalRxCount()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterPauseFrames).TotalCount);
        }




        /// <summary>
        /// The total octets counter uses the FramesTotal member state, the same one the frame total
        /// and frame rate elements use, so all three are shown or hidden together.
        /// </summary>
        private DisplayState GetMacCounterFramesTotalOctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesTotal"));

            return state;
        }

        /// <summary>
        /// Returns the ICounter itself so the element can read its fields, unlike GetFrameCountRx,
        /// which converts TotalCount to long.
        /// </summary>
        private ICounter GetMacCounterFramesTotalOctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal);
        }

        private DisplayState GetMacCounterFrames1519toMaxOctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames1519ToMaxOctets"));

            return state;
        }

        private ICounter GetMacCounterFrames1519toMaxOctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames1519ToMaxOctets);
        }

        private DisplayState GetMacCounterFrames1024to1518OctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames1024To1518Octets"));

            return state;
        }

        private ICounter GetMacCounterFrames1024to1518OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames1024To1518Octets);
        }

        private DisplayState GetMacCounterFrames512to1023OctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames512To1023Octets"));

            return state;
        }

        private ICounter GetMacCounterFrames512to1023OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames512To1023Octets);
        }

        private DisplayState GetMacCounterFrames256to511OctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames256To511Octets"));

            return state;
        }

        private ICounter GetMacCounterFrames256to511OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames256To511Octets);
        }

        private DisplayState GetMacCounterFrames128to255OctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames128To255Octets"));

            return state;
        }

        private ICounter GetMacCounterFrames128to255OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames128To255Octets);
        }

        private DisplayState GetMacCounterFrames65to127OctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames65To127Octets"));

            return state;
        }

        private ICounter GetMacCounterFrames65to127OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames65To127Octets);
        }

        private DisplayState GetMacCounterFrames64OctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames64Octets"));

            return state;
        }

        private ICounter GetMacCounterFrames64OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames64Octets);
        }

        private DisplayState GetMacCounterFramesLess64OctetsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesLess64Octets"));

            return state;
        }

        /// <summary>
        /// Returns the ICounter the same way as its siblings even though its name lacks the Rate
        /// suffix.
        /// </summary>
        private ICounter GetMacCounterFramesLess64Octets()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesLess64Octets);
        }

        private DisplayState GetTotalRXRateMbpsDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("UtilizationBps"));

            return state;
        }

        /// <summary>
        /// Returns UtilizationInBps unchanged, the same value GetUtilizationBps reads; its display
        /// state comes from the UtilizationBps member.
        /// </summary>
        private double GetTotalRXRateMbps()
        {
            return GetMacStatisticRxClone().UtilizationInBps;
        }

        private DisplayState GetTotalRXRateDisplayState()
        {
            DisplayState state = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Utilization"));

            return state;
        }

        /// <summary>
        /// Same value as GetUtilization, with display state taken from the Utilization member.
        /// </summary>
        private double GetTotalRXRate()
        {
            return GetMacStatisticRxClone().Utilization;
        }

        #endregion
    }
}
