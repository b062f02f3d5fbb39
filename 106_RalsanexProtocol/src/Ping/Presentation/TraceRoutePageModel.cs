/*
 * Exposes trace route settings (destination IPv4 and IPv6 address, timeout, maximum hop count) and
 * a results table as model elements for a page. Each element's value, bounds and display state are
 * read from a trace route injection wrapper, and user edits are written back to the live injection
 * instance. OnInitialize pairs each element with its setter and getter callbacks, and OnConnect
 * registers the injection and statistic instances as wrappers with the base class. Results from
 * the statistic wrapper are gathered into a bounded local queue with one entry per attempt number.
 * A clear empties that queue at once and then waits for the statistic's ListCleared event, and the
 * string loader below supplies the localized labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Ping.Instrument;
namespace Ralsanex.Protocol.Ping.Presentation
{
/// <summary>
/// Page model for the Trace Route Page
/// </summary>
    public class TraceRoutePageModel : InstrumentPageModel<ITraceRouteStringLoader, ITraceRouteInterfaceLoader>
    {

        #region Fields
        /// <summary>
        /// Capacity passed to the m_traceRouteRecords queue; MaxRecordCount exposes the same value
        /// to callers.
        /// </summary>
        private const int MaxTraceRouteRecordCount = 255;
        private readonly RangeValueModelElement<string> m_destinationIpV6Address;
        private readonly RangeValueModelElement<string> m_IpAddress;
        private readonly Int32ModelElement m_maxHopCount;
        private readonly RecordTableModelElement<TraceRouteRecord> m_resultsTable;
        private readonly ListValueModelElement<int> m_timeoutItems;
        private readonly Int32ModelElement m_timeoutValue;
        /// <summary>
        /// Records gathered across repeated GetResultsTable calls, so rows already shown stay in
        /// place and only new attempts are added; emptied by ClearTraceRouteRecords and by the
        /// ListCleared handler.
        /// </summary>
        private readonly LimitedQueue<TraceRouteRecord> m_traceRouteRecords;
        /// <summary>
        /// Created on the first GetStandardTahomaFont call and reused afterwards; stays null until
        /// then.
        /// </summary>
        private System.Drawing.Font m_standardTahomaFont;
        /// <summary>
        /// True from a ClearTraceRouteRecords call until the statistic raises ListCleared; while it
        /// is set, GetResultsTable returns the local queue without reading the statistic.
        /// </summary>
        private bool m_waitForTraceRouteRecordClear;
        #endregion

        #region Constructors / Destructor

/// <summary>
/// Constructor
/// </summary>
        public TraceRoutePageModel(IExceptionObserver exceptionObserver,
                                   PageModelID pageModelID,
                                   ITraceRouteStringLoader stringLoader,
                                   IConfigurationLoader<TraceRoutePageModel, ProtocolInstrument> configurationLoader,
                                   ITraceRouteInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element is created with the base class's m_cloneAccessKey, and the element
            // callbacks are attached later, in OnInitialize.
            m_destinationIpV6Address = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_IpAddress = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_timeoutValue = new Int32ModelElement(true, m_cloneAccessKey);
            m_maxHopCount = new Int32ModelElement(true, m_cloneAccessKey);
            m_timeoutItems = new ListValueModelElement<int>(true, m_cloneAccessKey);
            m_resultsTable = new RecordTableModelElement<TraceRouteRecord>(m_cloneAccessKey);
            m_traceRouteRecords = new LimitedQueue<TraceRouteRecord>(MaxTraceRouteRecordCount);
            // Configuration is optional; when a loader is given it runs after every element above
            // exists, so it can fill them in.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
            // Assigned after configuration loading, so it overrides any value the loader set for
            // this property.
            TimerBasedNotification = false;
        }

        #endregion

        #region Events Declaration
/// <summary>
/// This event is raised when the trace route list has been cleared
/// </summary>
        public event MethodInvoker TraceRouteRecordListCleared;

        #endregion

        #region Constants / Enums

        #endregion

        #region Properties

        /// <summary>
        /// Max number of records
        /// </summary>
        public int MaxRecordCount
        {
            get
            {
                return TraceRoutePageModel.MaxTraceRouteRecordCount;
            }
        }

/// <summary>
/// Destination Ip V6 Address
/// </summary>
        public IRangeValueModelElement<string> DestinationIpV6Address
        {
            get
            {
                return m_destinationIpV6Address;
            }
        }

/// <summary>
/// Destination IP Address
/// </summary>
        public IRangeValueModelElement<string> DestinationIpAddress
        {
            get
            {
                return m_IpAddress;
            }
        }

/// <summary>
/// Timeout, unit in millisecond
/// </summary>
        public IRangeValueModelElement<string> Timeout
        {
            get
            {
                // The Int32ModelElement is returned through the string range interface, so that
                // type has to implement IRangeValueModelElement<string> for this to compile;
                // MaxHopCount below does the same.
                return m_timeoutValue;
            }
        }

/// <summary>
/// Max Hop Count
/// </summary>
        public IRangeValueModelElement<string> MaxHopCount
        {
            get
            {
                return m_maxHopCount;
            }
        }

/// <summary>
/// Timeout Items
/// </summary>
        public IListValueModelElement TimeoutItems
        {
            get
            {
                return m_timeoutItems;
            }
        }

        /// <summary>
        /// Rows come from GetResultsTable and the display state from the statistic's object state,
        /// both attached in OnInitialize.
        /// </summary>
        public IRecordTableModelElement<TraceRouteRecord> ResultsTable
        {
            get
            {
                return m_resultsTable;
            }
        }

        #endregion

        #region Methods

/// <summary>
/// Load strings
/// </summary>
        protected override void LoadStrings()
        {
            // Base strings load first, then each element gets its label from the trace route
            // string loader.
            base.LoadStrings();
            m_maxHopCount.SetLabel(StringLoader.MaxHopCount);
            m_IpAddress.SetLabel(StringLoader.IPAddress);
            // The timeout list and the timeout value share one label, the combined "timeout (ms)"
            // text built by the string loader.
            m_timeoutItems.SetLabel(StringLoader.Timeout);
            m_timeoutValue.SetLabel(StringLoader.Timeout);
            m_destinationIpV6Address.SetLabel(StringLoader.IPv6Address);
        }


        /// <summary>
        /// The getters read through this method: it prefers the clone that GetCloneForWrapper
        /// returns for the live injection instance and falls back to the live instance when that
        /// result is null. The setters below skip it and write to the live instance directly.
        /// </summary>
        private ITraceRouteInjection GetTraceRouteInjectionClone()
        {
            ITraceRouteInjection traceRouteInjection = GetCloneForWrapper<ITraceRouteInjection>(InterfaceLoader.TraceRouteInjectionInstance);
            if (traceRouteInjection != null)
            {
                return traceRouteInjection;
            }
            return InterfaceLoader.TraceRouteInjectionInstance;
        }

        /// <summary>
        /// Same clone-or-live fallback as GetTraceRouteInjectionClone, used for the statistic that
        /// supplies the results and their display state.
        /// </summary>
        private ITraceRouteStatistic GetTraceRouteStatisticClone()
        {
            ITraceRouteStatistic traceRouteStatistic = GetCloneForWrapper<ITraceRouteStatistic>(InterfaceLoader.TraceRouteStatisticInstance);
            if (traceRouteStatistic != null)
            {
                return traceRouteStatistic;
            }
            return (InterfaceLoader.TraceRouteStatisticInstance);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Each registration pairs an element with the method that writes its edited value
            // back; the results table and the IPv6 element get no setter here.
            RegisterModelElement(m_IpAddress, SetIpAddress);
            RegisterModelElement(m_timeoutValue, SetTimeout);
            RegisterModelElement(m_maxHopCount, SetMaxHopCount);
            RegisterModelElement(m_timeoutItems, SetSelectedTimeout);

            // Value, bounds and display state for the IPv4 address are pulled from the injection's
            // "DestinationIp" member whenever the element asks.
            m_IpAddress.DisplayStateCallback = GetDestIpAddressDisplayState;
            m_IpAddress.MaxGetterCallback = GetDestIpAddressMax;
            m_IpAddress.MinGetterCallback = GetDestIpAddressMin;
            m_IpAddress.ValueGetterCallback = GetDestIpAddress;

            m_timeoutValue.DisplayStateCallback = GetTimeoutDisplayState;
            m_timeoutValue.MaxGetterCallback = GetTimeoutMax;
            m_timeoutValue.MinGetterCallback = GetTimeoutMin;
            m_timeoutValue.ValueGetterCallback = GetTimeout;

            m_maxHopCount.DisplayStateCallback = GetMaxHopCountDisplayState;
            m_maxHopCount.MaxGetterCallback = GetMaxHopCountMax;
            m_maxHopCount.MinGetterCallback = GetMaxHopCountMin;
            m_maxHopCount.ValueGetterCallback = GetMaxHopCount;

            m_timeoutItems.DisplayStateCallback = GetTimeoutItemsDisplayState;
            m_timeoutItems.SelectedValueGetterCallback = GetTimeoutItemsSelectedValue;

            // The results table only reads, so it gets a display state callback and a record
            // source but no setter.
            m_resultsTable.DisplayStateCallback = GetResultsDisplayState;
            m_resultsTable.RecordsCallback = GetResultsTable;

            // The IPv6 element gets display state and bounds callbacks but no value getter, so its
            // value is not read from the injection here.
            m_destinationIpV6Address.DisplayStateCallback = GetDestinationIPV6AddressDisplayState;
            m_destinationIpV6Address.MinGetterCallback = GetDestIpv6AddressMin;
            m_destinationIpV6Address.MaxGetterCallback = GetDestIpv6AddressMax;
        }


        protected override void OnConnect()
        {
            base.OnConnect();
            // Both instances are registered after the base connect logic, and GetCloneForWrapper
            // is later called with these same instances.
            RegisterWrapperInstance(InterfaceLoader.TraceRouteInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.TraceRouteStatisticInstance);
        }

/// <summary>
/// Font method
/// </summary>
        public System.Drawing.Font GetStandardTahomaFont()
        {
            // Lazy creation: the first call builds a 9 point Tahoma font, and later calls return
            // that same instance.
            if (m_standardTahomaFont == null)
            {
                m_standardTahomaFont = new System.Drawing.Font("Tahoma", 9f);
            }
            return m_standardTahomaFont;
        }


        private DisplayState GetTimeoutItemsDisplayState()
        {
            // The timeout list always reports Unapplicable, whatever the instrument state.
            return DisplayState.Unapplicable;
        }


        private int GetTimeoutItemsSelectedValue()
        {
            // The selected timeout index is fixed at 0.
            return 0;
        }

        private int GetMaxHopCountMax()
        {
            // Bounds are looked up by member name. The result is unboxed with a cast to int, so
            // anything other than a boxed int throws InvalidCastException.
            return (int)GetTraceRouteInjectionClone().GetMemberMaxValue("MaxHopCount");
        }


        private int GetMaxHopCountMin()
        {
            return (int)GetTraceRouteInjectionClone().GetMemberMinValue("MaxHopCount");
        }


        private DisplayState GetMaxHopCountDisplayState()
        {
            // The member state is converted numerically to DisplayState, so both enumerations must
            // share the same numeric values for the cast to mean anything.
            DisplayState value = (DisplayState)(GetTraceRouteInjectionClone().GetMemberState("MaxHopCount"));
            return value;
        }


        private int GetMaxHopCount()
        {
            return GetTraceRouteInjectionClone().MaxHopCount;
        }

        private int GetTimeoutMax()
        {
            return (int)GetTraceRouteInjectionClone().GetMemberMaxValue("Timeout");
        }


        private int GetTimeoutMin()
        {
            return (int)GetTraceRouteInjectionClone().GetMemberMinValue("Timeout");
        }


        private DisplayState GetTimeoutDisplayState()
        {
            DisplayState value = (DisplayState)(GetTraceRouteInjectionClone().GetMemberState("Timeout"));
            return value;
        }


        private int GetTimeout()
        {
            // Read from the clone when one exists, so it can differ from the value a setter just
            // wrote to the live instance.
            return GetTraceRouteInjectionClone().Timeout;
        }


        /// <summary>
        /// Get destination IP address max value.
        /// </summary>
        private string GetDestIpAddressMax()
        {
            // IP address bounds come back as strings, unlike the integer bounds used for timeout
            // and hop count.
            return (string)GetTraceRouteInjectionClone().GetMemberMaxValue("DestinationIp");
        }


        /// <summary>
        /// Get destination IP address min value.
        /// </summary>
        private string GetDestIpAddressMin()
        {
            return (string)GetTraceRouteInjectionClone().GetMemberMinValue("DestinationIp");
        }


        /// <summary>
        /// Get destination IP address state.
        /// </summary>
        private DisplayState GetDestIpAddressDisplayState()
        {
            DisplayState value = (DisplayState)(GetTraceRouteInjectionClone().GetMemberState("DestinationIp"));
            return value;
        }


        /// <summary>
        /// Get destination IP address
        /// </summary>
        private string GetDestIpAddress()
        {
            return GetTraceRouteInjectionClone().DestinationIp;
        }


        /// <summary>
        /// Get trace route results display state.
        /// </summary>
        private DisplayState GetResultsDisplayState()
        {
            // The whole results table takes the statistic's object-level state, not a per-member
            // state.
            return (DisplayState)(GetTraceRouteStatisticClone().GetObjectState());
        }

        /// <summary>
        /// Clears right away for the UI, then waits for the statistic to confirm its own clear. It
        /// empties the local queue, raises TraceRouteRecordListCleared and subscribes
        /// TraceRoutePageModel_ListCleared to ListCleared on the live statistic, but only when that
        /// instance is a concrete TraceRouteStatistic.
        /// </summary>
        public void ClearTraceRouteRecords()
        {
            if (m_traceRouteRecords != null)
            {
                m_traceRouteRecords.Clear();
                if (this.TraceRouteRecordListCleared != null)
                {
                    TraceRouteRecordListCleared();
                }
                var traceRouteStatistic = this.InterfaceLoader.TraceRouteStatisticInstance as TraceRouteStatistic;
                // If an earlier clear is still waiting, its subscription is removed first, so
                // repeated clears leave the handler attached only once.
                if (m_waitForTraceRouteRecordClear && traceRouteStatistic != null)
                {
                    traceRouteStatistic.ListCleared -= TraceRoutePageModel_ListCleared;
                }
                // The flag is set even when the statistic is not a TraceRouteStatistic; then no
                // handler is attached and nothing in this class resets the flag.
                m_waitForTraceRouteRecordClear = true;
                if (traceRouteStatistic != null)
                {
                    traceRouteStatistic.ListCleared += TraceRoutePageModel_ListCleared;
                }
            }
        }


        /// <summary>
        /// event handler for clear trace route list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TraceRoutePageModel_ListCleared(object sender, EventArgs e)
        {
            // The handler unsubscribes itself first, so it runs once for each
            // ClearTraceRouteRecords call.
            var traceRouteStatistic = this.InterfaceLoader.TraceRouteStatisticInstance as TraceRouteStatistic;
            if (traceRouteStatistic != null)
            {
                traceRouteStatistic.ListCleared -= TraceRoutePageModel_ListCleared;
            }
            // Empties the queue and notifies listeners a second time, now that the statistic has
            // cleared its own list.
            m_traceRouteRecords.Clear();
            if (this.TraceRouteRecordListCleared != null)
            {
                TraceRouteRecordListCleared();
            }
            // Once the flag is false, the next GetResultsTable call reads the statistic's list
            // again.
            m_waitForTraceRouteRecordClear = false;
        }

        /// <summary>
        /// Merges the statistic's current record list into the local queue and returns that queue,
        /// which is the same instance on every call.
        /// </summary>
        private IList<TraceRouteRecord> GetResultsTable()
        {
            if (m_waitForTraceRouteRecordClear == true)
            {
                // While a clear is pending the statistic is not read, so stale rows from its list
                // cannot return before ListCleared arrives.
                return m_traceRouteRecords;
            }
            ITraceRouteRecordList list=null;
            // Any exception while reading RecordList is swallowed and handled like a missing list.
            try
            {
                list=GetTraceRouteStatisticClone().RecordList;
            }
            catch(Exception)
            {
            }
            if (list == null)
            {
                // When there is no list, null is returned instead of the local queue, even if the
                // queue holds records.
                return null;
            }
            foreach (ITraceRouteRecord record in list)
            {
                // Entries that are not the concrete TraceRouteRecord type are skipped.
                var result = record as TraceRouteRecord;
                if (result != null)
                {
                    //only add the new result to the list
                    if (!m_traceRouteRecords.Exists(delegate(TraceRouteRecord traceRouteRecord) { return traceRouteRecord.AttemptNumber == result.AttemptNumber; }))
                    {
                        m_traceRouteRecords.Enqueue(record as TraceRouteRecord);
                    }
                }
            }
            return m_traceRouteRecords;
        }


        private string GetDestIpv6AddressMax()
        {
            // IPv6 bounds come from the injection's "DestinationIpv6" member; these two methods
            // are the ones attached in OnInitialize.
            return (string)GetTraceRouteInjectionClone().GetMemberMaxValue("DestinationIpv6");
        }


        private string GetDestIpv6AddressMin()
        {
            return (string)GetTraceRouteInjectionClone().GetMemberMinValue("DestinationIpv6");
        }


        private DisplayState GetDestinationIPV6AddressDisplayState()
        {
            return (DisplayState)(GetTraceRouteInjectionClone().GetMemberState("DestinationIpv6"));
        }


        private string GetDestinationIPV6AddressMin()
        {
            return (string)GetTraceRouteInjectionClone().GetMemberMinValue("DestinationIpv6");
        }


        private string GetDestinationIPV6AddressMax()
        {
            return (string)GetTraceRouteInjectionClone().GetMemberMaxValue("DestinationIpv6");
        }


        private void SetIpAddress(ISetterArgs setterArgs)
        {
            // The args are cast to SetterArgs<string>, so any other args type throws
            // InvalidCastException. The value goes to the live injection instance, not to a clone.
            SetterArgs<string> setterArgsValue = (SetterArgs<string>)setterArgs;
            InterfaceLoader.TraceRouteInjectionInstance.DestinationIp = setterArgsValue.Value;
        }


        private void SetTimeout(ISetterArgs setterArgs)
        {
            SetterArgs<int> setterArgsValue = (SetterArgs<int>)setterArgs;
            // Same pattern with an int payload; SetMaxHopCount below works the same way for the
            // hop count.
            InterfaceLoader.TraceRouteInjectionInstance.Timeout = setterArgsValue.Value;
        }


        private void SetMaxHopCount(ISetterArgs setterArgs)
        {
            SetterArgs<int> setterArgsValue = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TraceRouteInjectionInstance.MaxHopCount = setterArgsValue.Value;
        }

        /// <summary>
        /// The body is empty, so changing the timeout list selection writes nothing to the
        /// injection.
        /// </summary>
        private void SetSelectedTimeout(ISetterArgs setterArgs)
        {
        }

        #endregion
    }

    /// <summary>
    /// Returns localized strings by passing a language ID and a key to the base GetString; each
    /// property looks up its string each time it is read.
    /// </summary>
    public class TraceRouteStringLoader : StringLoader, ITraceRouteStringLoader
    {



        #region Constructors / Destructor
/// <summary>
/// Initialises a new instance of the <see cref="TraceRouteStringLoader"/> class.
/// </summary>
/// <param name="globalizationServices">The globalization services.</param>
        public TraceRouteStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }
        #endregion
        #region Constants / Enums
        #endregion
        #region Properties

/// <summary>
/// Number
/// </summary>
        public string Number
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.No");
            }
        }

/// <summary>
/// Status
/// </summary>
        public string Status
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Status");
            }
        }

/// <summary>
/// Replied From
/// </summary>
        public string RepliedFrom
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Results.RepliedFrom");
            }
        }

/// <summary>
/// Time
/// </summary>
        public string Time
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Time");
            }
        }

/// <summary>
/// IP Address
/// </summary>
        public string IPAddress
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.IPAddress");
            }
        }

/// <summary>
/// Timeout
/// </summary>
        public string Timeout
        {
            get
            {
                // Joins two lookups as "{0} ({1})". For example, strings "Timeout" and "ms" would
                // give "Timeout (ms)", which both timeout elements use as their label.
                return string.Format("{0} ({1})", this.GetString(LanguagePing.ID, "Ping.State.PingStateTimeout"), this.GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

/// <summary>
/// MaxHopCount
/// </summary>
        public string MaxHopCount
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.MaxHopCount");
            }
        }

/// <summary>
/// Report
/// </summary>
        public string Report
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Presentation.Report");
            }
        }

/// <summary>
/// Title.QuickPing
/// </summary>
        public string QuickPing
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.Title.QuickPing");
            }
        }

/// <summary>
/// IPv6 address
/// </summary>
        public string IPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.IPv6Address");
            }
        }

/// <summary>
/// Source IP Address
/// </summary>
        public string SourceIPAddress
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceIPAddress");
            }
        }

/// <summary>
/// Source Link Local IPv6 Address
/// </summary>
        public string SourceLinkLocalIPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceLinkLocalIPv6Address");
            }
        }

/// <summary>
/// Source Global IPv6 Address
/// </summary>
        public string SourceGlobalIPv6Address
        {
            get
            {
                return GetString(LanguagePing.ID, "Ping.SourceGlobalIPv6Address");
            }
        }

/// <summary>
/// IPv4 Config
/// </summary>
        public string IPv4Config
        {
            get
            {
                // The two config labels come from the Stream language table instead of the Ping or
                // Design tables.
                return GetString(LanguageStream.ID, "Stream.IPv4Config");
            }
        }

/// <summary>
/// IPv6 Config
/// </summary>
        public string IPv6Config
        {
            get
            {
                return GetString(LanguageStream.ID, "Stream.IPv6Config");
            }
        }

        #endregion



        #region Methods



/// <summary>
/// Gets the abbreviated trace route state string.
/// </summary>
/// <param name="traceRouteState"></param>
/// <returns>String</returns>
        public string GetTraceRouteStateItem(string traceRouteState)
        {
            // The key is the fixed prefix with the state appended, so a state "Done" looks up
            // "TraceRoute.State.Abbreviate.Done" in the Ping language table.
            return GetString(LanguagePing.ID, string.Format("TraceRoute.State.Abbreviate.{0}", traceRouteState));
        }
        #endregion


    }


}
