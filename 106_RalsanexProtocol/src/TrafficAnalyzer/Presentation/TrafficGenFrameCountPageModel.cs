/*
 * Presents ten frame counters as string model elements: total, broadcast, multicast, unicast and
 * non-unicast, each for Tx and Rx. The constructor creates the elements and then lets an optional
 * configuration loader adjust them. OnInitialize gives each element a value getter and a
 * display-state getter. OnConnect registers the interface loader's MAC Rx and Tx statistic
 * instances with the base class. Each getter asks the base for a clone of the matching registered
 * instance and falls back to the live instance when none comes back, then reads one counter kind
 * from it.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    public class TrafficGenFrameCountPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenFrameCountInterfaceLoader>

    {
        #region construction / destruction

        /// <summary>
        /// The configuration loader may be null, in which case no configuration step runs.
        /// </summary>
        public TrafficGenFrameCountPageModel(IExceptionObserver exceptionObserver,PageModelID pageModelID, ITrafficGenStringLoader stringLoader, IConfigurationLoader<TrafficGenFrameCountPageModel, Design.Instrument.ProtocolInstrument> configurationLoader, ITrafficGenFrameCountInterfaceLoader interfaceLoader)
            : base(exceptionObserver,pageModelID,stringLoader, interfaceLoader)
        {
            // All ten elements are built the same way and share the base class's clone access key.
            m_txFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxBroadcastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_txBroadcastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxMulticastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_txMulticastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_txUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxNUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_txNUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);

            // Runs last so every element already exists when the loader touches the page model.
            if (configurationLoader != null) configurationLoader.LoadConfiguration(this);
        }

        #endregion construction / destruction

        #region ITrafficGenFrameCountPageModel implementation

        /// <summary>
        /// Each property returns an Int64 element typed as a string value element, so callers see
        /// the counter through its string form.
        /// </summary>
        public IValueModelElement<string> NUnicastTxCount { get => m_txNUnicastFrameCount; }
        public IValueModelElement<string> NUnicastRxCount { get => m_rxNUnicastFrameCount; }
        public IValueModelElement<string> UnicastTxCount { get => m_txUnicastFrameCount; }
        public IValueModelElement<string> UnicastRxCount { get => m_rxUnicastFrameCount; }
        public IValueModelElement<string> MulticastTxCount { get => m_txMulticastFrameCount; }
        public IValueModelElement<string> MulticastRxCount { get => m_rxMulticastFrameCount; }
        public IValueModelElement<string> BroadcastTxCount { get => m_txBroadcastFrameCount; }
        public IValueModelElement<string> BroadcastRxCount { get => m_rxBroadcastFrameCount; }
        public IValueModelElement<string> TotalTxCount { get => m_txFrameCount; }
        public IValueModelElement<string> TotalRxCount { get => m_rxFrameCount; }
        #endregion ITrafficGenFrameCountPageModel implementation

        /// <summary>
        /// The base strings load first. The Tx type breakdown and both totals then take their label
        /// text from the string loader.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_rxFrameCount.SetLabel(StringLoader.TotalRxFrameCount);
            m_txFrameCount.SetLabel(StringLoader.TotalTxFrameCount);
            m_txBroadcastFrameCount.SetLabel(StringLoader.Broadcast);
            m_txMulticastFrameCount.SetLabel(StringLoader.Multicast);
            m_txUnicastFrameCount.SetLabel(StringLoader.Unicast);
            m_txNUnicastFrameCount.SetLabel(StringLoader.NonUnicast);
        }

        #region data members
        /// <summary>
        /// Each element is created in the constructor and wired to its callbacks in OnInitialize.
        /// </summary>
        private Int64ModelElement m_txFrameCount;
        private Int64ModelElement m_rxFrameCount;
        private readonly Int64ModelElement m_rxBroadcastFrameCount;
        private readonly Int64ModelElement m_txBroadcastFrameCount;
        private readonly Int64ModelElement m_rxMulticastFrameCount;
        private readonly Int64ModelElement m_txMulticastFrameCount;
        private readonly Int64ModelElement m_rxUnicastFrameCount;
        private readonly Int64ModelElement m_txUnicastFrameCount;
        private readonly Int64ModelElement m_rxNUnicastFrameCount;
        private readonly Int64ModelElement m_txNUnicastFrameCount;

        /// <summary>
        /// Returns the clone registered for the Rx wrapper when one exists, otherwise the live Rx
        /// instance held by the interface loader.
        /// </summary>
        private IMacStatisticRx GetMacStatisticRxClone()
        {
            var macStatisticRxClone = GetCloneForWrapper<IMacStatisticRx>(InterfaceLoader.MacStatisticRxInstance);
            return macStatisticRxClone != null ? macStatisticRxClone : InterfaceLoader.MacStatisticRxInstance;
        }
        /// <summary>
        /// Tx counterpart of the Rx lookup above, with the same fallback to the live instance.
        /// </summary>
        private IMacStatisticTx GetMacStatisticTxClone()
        {
            var macStatisticTxClone = GetCloneForWrapper<IMacStatisticTx>(InterfaceLoader.MacStatisticTxInstance);
            return macStatisticTxClone != null ? macStatisticTxClone : InterfaceLoader.MacStatisticTxInstance;
        }
        #endregion data memebers

        #region PageModel override
        /// <summary>
        /// The base initializes first. Each element is then paired with a value getter and a
        /// display-state getter that read the same counter kind in the same direction.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            m_txFrameCount.DisplayStateCallback = GetFrameCountTxDisplayState;
            m_txFrameCount.ValueGetterCallback = GetFrameCountTx;

            m_rxFrameCount.DisplayStateCallback = GetFrameCountRxDisplayState;
            m_rxFrameCount.ValueGetterCallback = GetFrameCountRx;

            m_rxBroadcastFrameCount.DisplayStateCallback = GetBroadcastRxDisplayState;
            m_rxBroadcastFrameCount.ValueGetterCallback = GetBroadcastRx;

            m_txBroadcastFrameCount.DisplayStateCallback = GetBroadcastTxDisplayState;
            m_txBroadcastFrameCount.ValueGetterCallback = GetBroadcastTx;

            m_rxMulticastFrameCount.DisplayStateCallback = GetMulticastRxDisplayState;
            m_rxMulticastFrameCount.ValueGetterCallback = GetMulticastRx;

            m_txMulticastFrameCount.DisplayStateCallback = GetMulticastTxDisplayState;
            m_txMulticastFrameCount.ValueGetterCallback = GetMulticastTx;

            m_rxUnicastFrameCount.DisplayStateCallback = GetUnicastRxDisplayState;
            m_rxUnicastFrameCount.ValueGetterCallback = GetUnicastRx;

            m_txUnicastFrameCount.DisplayStateCallback = GetUnicastTxDisplayState;
            m_txUnicastFrameCount.ValueGetterCallback = GetUnicastTx;

            m_rxNUnicastFrameCount.DisplayStateCallback = GetNUnicastRxDisplayState;
            m_rxNUnicastFrameCount.ValueGetterCallback = GetNUnicastRx;

            m_txNUnicastFrameCount.DisplayStateCallback = GetNUnicastTxDisplayState;
            m_txNUnicastFrameCount.ValueGetterCallback = GetNUnicastTx;
        }

        /// <summary>
        /// Registers whichever Rx and Tx instances the interface loader holds at that moment. The
        /// clone lookups use these registrations.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.MacStatisticTxInstance);
        }
        #endregion PageModel override
        #region callbacks

        #region NonUnicast
        /// <summary>
        /// Reads the non-unicast counter's TotalCount, a COM currency value, and converts it to
        /// Int64 with the shared utility. Every value getter below follows this pattern with its
        /// own counter and direction.
        /// </summary>
        private long GetNUnicastTx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterNonUnicastFrames).TotalCount);
        }

        /// <summary>
        /// Member state is looked up by name, and the result is cast to DisplayState. The string
        /// must match the statistic object's member name, here "NonUnicastFrames".
        /// </summary>
        private DisplayState GetNUnicastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("NonUnicastFrames"));
        }

        /// <summary>
        /// Same counter as the Tx getter, read from the Rx clone or live instance.
        /// </summary>
        private long GetNUnicastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterNonUnicastFrames).TotalCount);
        }

        private DisplayState GetNUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("NonUnicastFrames"));
        }
        #endregion NonUnicast

        #region Unicast
        /// <summary>
        /// Unicast getters pair EMacCounter.MacCounterUnicastFrames with the member name
        /// "UnicastFrames".
        /// </summary>
        private long GetUnicastTx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterUnicastFrames).TotalCount);
        }

        private DisplayState GetUnicastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("UnicastFrames"));
        }

        private long GetUnicastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterUnicastFrames).TotalCount);
        }

        private DisplayState GetUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UnicastFrames"));
        }
        #endregion Unicast

        #region Multicast
        /// <summary>
        /// Multicast getters pair MacCounterMulticastFrames with "MulticastFrames".
        /// </summary>
        private long GetMulticastTx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterMulticastFrames).TotalCount);
        }

        private DisplayState GetMulticastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("MulticastFrames"));
        }

        private long GetMulticastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterMulticastFrames).TotalCount);
        }

        private DisplayState GetMulticastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("MulticastFrames"));
        }
        #endregion Multicast

        #region Broadcast
        /// <summary>
        /// Broadcast getters pair MacCounterBroadcastFrames with "BroadcastFrames".
        /// </summary>
        private long GetBroadcastTx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterBroadcastFrames).TotalCount);
        }

        private DisplayState GetBroadcastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("BroadcastFrames"));
        }

        private long GetBroadcastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterBroadcastFrames).TotalCount);
        }

        private DisplayState GetBroadcastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("BroadcastFrames"));
        }
        #endregion Broadcast

        #region FramesTotal
        /// <summary>
        /// Total getters pair MacCounterFramesTotal with "FramesTotal" and feed the TotalTxCount
        /// and TotalRxCount elements.
        /// </summary>
        private long GetFrameCountTx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterFramesTotal).TotalCount);
        }

        private DisplayState GetFrameCountTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("FramesTotal"));
        }

        private long GetFrameCountRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal).TotalCount);
        }

        private DisplayState GetFrameCountRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesTotal"));
        }
        #endregion FramesTotal
        #endregion callbacks
    }
}
