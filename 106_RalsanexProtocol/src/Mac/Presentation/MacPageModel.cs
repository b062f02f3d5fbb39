/*
 * Builds the page model behind a MAC statistics view, in which each field is a display element
 * that pulls its value and display state on demand from two instrument interop objects, one for
 * received and one for transmitted MAC statistics. The constructor creates the elements and, when
 * given, lets a configuration loader adjust the model. LoadStrings attaches labels, OnInitialize
 * binds every element to a private getter pair, and OnConnect registers both interop instances.
 * Each getter first asks the base class for a clone of its interop object, falls back to the live
 * instance, then reads an error, counter, rate or pause time and casts a named member state to
 * DisplayState.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Mac.Presentation
{
    /// <summary>
    /// Page model typed on IMacStringLoader for labels and IMacInterfaceLoader for the receive and
    /// transmit statistic instances. StringLoader, InterfaceLoader, m_cloneAccessKey,
    /// GetCloneForWrapper and RegisterWrapperInstance are not declared in this class, so they come
    /// from InstrumentPageModel.
    /// </summary>
    public class MacPageModel :
        InstrumentPageModel<IMacStringLoader, IMacInterfaceLoader>
    {
        #region Private fields

        /// <summary>
        /// Transmit-side collision indicators. OnInitialize binds all three to GetError on the
        /// transmit statistics object, with the collision, late collision and excessive collision
        /// error types.
        /// </summary>
        private readonly BitErrorModelElement m_collision;
        private readonly BitErrorModelElement m_lateCollision;
        private readonly BitErrorModelElement m_excessiveCollision;

        /// <summary>
        /// Receive-side frame error indicators (alignment, bad FCS, jabber, runt, undersize). They
        /// are read from the receive statistics object, not the transmit one.
        /// </summary>
        private readonly BitErrorModelElement m_alignment;
        private readonly BitErrorModelElement m_fcs;
        private readonly BitErrorModelElement m_jabber;
        private readonly BitErrorModelElement m_runt;
        private readonly BitErrorModelElement m_undersize;

        /// <summary>
        /// Rate values. m_utilization, m_utilizationBps and m_bandwidth read the receive object,
        /// while m_utilizationTx and m_bandwidthTx read the transmit object. m_frameRate holds the
        /// receive FramesTotal counter's LastSecondCount, not a running total.
        /// </summary>
        private readonly DoubleModelElement m_utilization;
        private readonly DoubleModelElement m_utilizationTx;
        private readonly DoubleModelElement m_utilizationBps;
        private readonly DoubleModelElement m_bandwidth;
        private readonly DoubleModelElement m_bandwidthTx;
        private readonly Int64ModelElement m_frameRate;

        /// <summary>
        /// Running totals of all frames sent and received. Each reads the FramesTotal counter's
        /// TotalCount from the object for its own direction.
        /// </summary>
        private readonly Int64ModelElement m_txFrameCount;
        private readonly Int64ModelElement m_rxFrameCount;

        /// <summary>
        /// Per-direction cast-type counts. Each tx/rx pair reads the same EMacCounter value and the
        /// same member state name, so the only difference within a pair is which clone helper
        /// supplies the statistics object.
        /// </summary>
        private readonly Int64ModelElement m_txMulticastFrameCount;
        private readonly Int64ModelElement m_rxMulticastFrameCount;
        private readonly Int64ModelElement m_txBroadcastFrameCount;
        private readonly Int64ModelElement m_rxBroadcastFrameCount;
        private readonly Int64ModelElement m_txUnicastFrameCount;
        private readonly Int64ModelElement m_rxUnicastFrameCount;
        private readonly Int64ModelElement m_txNUnicastFrameCount;
        private readonly Int64ModelElement m_rxNUnicastFrameCount;

        /// <summary>
        /// Pause indicator plus the receive frame-size buckets. The bucket elements hold the
        /// instrument's ICounter object rather than a converted number.
        /// m_macCounterFramesTotalOctets reads the same FramesTotal counter as m_rxFrameCount.
        /// </summary>
        private readonly BitErrorModelElement m_pause;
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
        /// Pause statistics, all from the receive object. m_pauseFramesRxCount counts the
        /// NonZeroPauseFrames counter. m_totalRxCount counts the PauseFrames counter and shares the
        /// PauseFrames member state with m_pause.
        /// </summary>
        private readonly PauseTimeModelElement m_maximumPauseTime;
        private readonly PauseTimeModelElement m_totalPauseTime;
        private readonly Int64ModelElement m_pauseFramesRxCount;
        private readonly Int64ModelElement m_abortFramesRxCount;
        private readonly Int64ModelElement m_totalRxCount;

        /// <summary>
        /// A second view of the receive rate. m_totalRXRateMbps reads UtilizationInBps and
        /// m_totalRXRatePercent reads Utilization, the same values m_utilizationBps and
        /// m_utilization read. The Mbps element takes its display state from the UtilizationBps
        /// member instead.
        /// </summary>
        private readonly DoubleModelElement m_totalRXRateMbps;
        private readonly DoubleModelElement m_totalRXRatePercent;

        #endregion

        #region Constructors/destructors

        /// <summary>
        ///		Initializes a new instance of the <see cref="MacPageModel"></see> type.
        /// </summary>
        /// <param name="exceptionObserver">Exception observer. Must be non-null.</param>
        /// <param name="pageModelID">Page identifier which is dependent on application UI application type.</param>
        /// <param name="stringLoader">String loader that the model should use. Must be non-null.</param>
        /// <param name="interfaceLoader">Interface loader that the model should use.</param>
        /// <param name="configurationLoader">Configuration loader</param>
        public MacPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IMacStringLoader stringLoader, IConfigurationLoader<MacPageModel, Design.Instrument.ProtocolInstrument> configurationLoader, IMacInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element is built with the page's single m_cloneAccessKey. None has a data
            // source yet; their getters are assigned in OnInitialize, not here.
            m_collision = new BitErrorModelElement(true, m_cloneAccessKey);
            m_lateCollision = new BitErrorModelElement(true, m_cloneAccessKey);
            m_excessiveCollision = new BitErrorModelElement(true, m_cloneAccessKey);

            m_alignment = new BitErrorModelElement(true, m_cloneAccessKey);
            m_fcs = new BitErrorModelElement(true, m_cloneAccessKey);
            m_jabber = new BitErrorModelElement(true, m_cloneAccessKey);
            m_runt = new BitErrorModelElement(true, m_cloneAccessKey);
            m_undersize = new BitErrorModelElement(true, m_cloneAccessKey);

            m_utilization = new DoubleModelElement(true, m_cloneAccessKey);
            m_utilizationTx = new DoubleModelElement(true, m_cloneAccessKey);
            m_utilizationBps = new DoubleModelElement(true, m_cloneAccessKey);
            m_bandwidth = new DoubleModelElement(true, m_cloneAccessKey);
            m_bandwidthTx = new DoubleModelElement(true, m_cloneAccessKey);
            m_frameRate = new Int64ModelElement(true, m_cloneAccessKey);

            m_txFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxFrameCount = new Int64ModelElement(true, m_cloneAccessKey);

            // Only the two utilization elements get an explicit DoubleFormatter(3, true); the
            // other double elements keep whatever formatter DoubleModelElement starts with. These
            // assignments must follow the element creation just above, otherwise they would
            // dereference null fields.
            m_utilization.Formatter = new DoubleFormatter(3, true);
            m_utilizationTx.Formatter = new DoubleFormatter(3, true);

            // The cast counters are created in a different order from their declaration. This is
            // harmless, because no constructor call here depends on another element.
            m_txMulticastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxBroadcastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxMulticastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxNUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_rxUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_txBroadcastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_txNUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_txUnicastFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_pause = new BitErrorModelElement(true, m_cloneAccessKey);
            // The nine size-bucket elements are CountModelElement, which OnInitialize feeds
            // through a counter callback rather than a value callback.
            m_macCounterFramesLess64Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames64Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames65to127Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames128to255Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames256to511Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames512to1023Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames1024to1518Octets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFrames1519toMaxOctets = new CountModelElement(true, m_cloneAccessKey);
            m_macCounterFramesTotalOctets = new CountModelElement(true, m_cloneAccessKey);
            // Unlike the other elements, the pause time elements take only the access key.
            m_maximumPauseTime = new PauseTimeModelElement(m_cloneAccessKey);
            m_totalPauseTime = new PauseTimeModelElement(m_cloneAccessKey);
            m_pauseFramesRxCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_abortFramesRxCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_totalRxCount = new Int64ModelElement(true, m_cloneAccessKey);
            m_totalRXRateMbps = new DoubleModelElement(true, m_cloneAccessKey);
            m_totalRXRatePercent = new DoubleModelElement(true, m_cloneAccessKey);
            
            // The configuration loader is optional; when it is null, the model keeps the state
            // built above. It is called last so that every readonly element already exists when
            // LoadConfiguration receives this instance.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the total Rx rate Mbps.
        /// </summary>
        /// <value>The total rx rate mbps.</value>
        public IRangeValueModelElement<string> TotalRXRateMbps
        {
            // Exposes m_totalRXRateMbps through IRangeValueModelElement<string>. Its getter
            // returns UtilizationInBps from the receive object unchanged.
            get { return m_totalRXRateMbps; }
        }

        /// <summary>
        /// Gets the total Rx rate percent.
        /// </summary>
        /// <value>The total rx rate percent.</value>
        public IRangeValueModelElement<string> TotalRXRatePercent
        {
            // Exposes m_totalRXRatePercent, whose getter returns the receive Utilization value,
            // the same value the Utilization property shows.
            get { return m_totalRXRatePercent; }
        }

        /// <summary>
        /// Gets the maximum pause time typed.
        /// </summary>
        /// <value>The maximum pause time typed.</value>
        public IPauseTimeModelElement MaximumPauseTimeTyped
        {
            // Typed access to the receive MaxPauseTime, a ComPauseTime returned as-is by
            // GetMaximumPauseTime.
            get { return m_maximumPauseTime; }
        }
        /// <summary>
        /// Gets the total pause time typed.
        /// </summary>
        /// <value>The total pause time typed.</value>
        public IPauseTimeModelElement TotalPauseTimeTyped
        {
            // Typed access to the receive TotalPauseTime, also returned unchanged as a
            // ComPauseTime.
            get { return m_totalPauseTime; }
        }
        /// <summary>
        /// Gets the pause frames rx count.
        /// </summary>
        /// <value>The pause frames rx count.</value>
        public IValueModelElement<string> PauseFramesRxCount
        {
            // Count of the receive NonZeroPauseFrames counter, exposed as a display string.
            get { return m_pauseFramesRxCount; }
        }
        /// <summary>
        /// Gets the abort frames rx count.
        /// </summary>
        /// <value>The abort frames rx count.</value>
        public IValueModelElement<string> AbortFramesRxCount
        {
            // Count of the receive AbortPauseFrames counter.
            get { return m_abortFramesRxCount; }
        }
        /// <summary>
        /// Gets the rx count.
        /// </summary>
        /// <value>The rx count.</value>
        public IValueModelElement<string> TotalRxFrameCount
        {
            // Returns m_totalRxCount, which GetTotalRxCount fills from the receive PauseFrames
            // counter. The count of all received frames is the TotalRxCount property further down.
            get { return m_totalRxCount; }
        }
        /// <summary>
        /// Gets the Mac counter's frames less 64 octets.
        /// </summary>
        /// <value>The Mac's frames less 64 octets.</value>
        public ICounterModelElement MacCounterFramesLess64Octets
        {
            // Bucket properties are exposed as ICounterModelElement. The element's callback hands
            // back the whole instrument ICounter for that bucket, so the view can reach both
            // TotalCount and LastSecondCount.
            get { return m_macCounterFramesLess64Octets; }
        }
        /// <summary>
        /// Gets the Mac counter's frames equal 64 octets.
        /// </summary>
        /// <value>The Mac's frames equal 64 octets.</value>
        public ICounterModelElement MacCounterFrames64Octets
        {
            get { return m_macCounterFrames64Octets; }
        }
        /// <summary>
        /// Gets the Mac counter's frames 65 to 127 octets.
        /// </summary>
        /// <value>The Mac's frames 65 to 127 octets.</value>
        public ICounterModelElement MacCounterFrames65to127Octets
        {
            get { return m_macCounterFrames65to127Octets; }
        }
        /// <summary>
        /// Gets the Mac's frame at 128 to 255 octets.
        /// </summary>
        /// <value>The Mac's frames 128 to 255 octets.</value>
        public ICounterModelElement MacCounterFrames128to255Octets
        {
            get { return m_macCounterFrames128to255Octets; }
        }
        /// <summary>
        /// Gets the Mac's frame at 256 to 511 octets.
        /// </summary>
        /// <value>The Mac's frames 256 to 511 octets.</value>
        public ICounterModelElement MacCounterFrames256to511Octets
        {
            get { return m_macCounterFrames256to511Octets; }
        }
        /// <summary>
        /// Gets the Mac's frame at 512 to 1023 octets.
        /// </summary>
        /// <value>The Mac's frames 512 to 1023 octets.</value>
        public ICounterModelElement MacCounterFrames512to1023Octets
        {
            get { return m_macCounterFrames512to1023Octets; }
        }
        /// <summary>
        /// Gets the Mac's frame at 1024 to 1518 octets.
        /// </summary>
        /// <value>The Mac's frames 1024 to 1518 octets.</value>
        public ICounterModelElement MacCounterFrames1024to1518Octets
        {
            get { return m_macCounterFrames1024to1518Octets; }
        }
        /// <summary>
        /// Gets the Mac's frames 1519 to max octets.
        /// </summary>
        /// <value>The Mac's frames 1519 to max octets.</value>
        public ICounterModelElement MacCounterFrames1519toMaxOctets
        {
            get { return m_macCounterFrames1519toMaxOctets; }
        }
        /// <summary>
        /// Gets the Mac's frame total octets.
        /// </summary>
        /// <value>The Mac's frame total octets.</value>
        public ICounterModelElement MacCounterFramesTotalOctets
        {
            // Backed by the FramesTotal counter, the same source TotalRxCount reads. It does not
            // sum the buckets above.
            get { return m_macCounterFramesTotalOctets; }
        }
        /// <summary>
        /// Gets the pause.
        /// </summary>
        /// <value>The pause.</value>
        
        public IErrorModelElement Pause
        {
            // Indicator for received pause frames, from GetError with MacErrorTypePauseFrames on
            // the receive object.
            get { return m_pause; }
        }

        /// <summary>
        /// Each tx and rx count property below returns one Int64ModelElement through its string
        /// interface. Its getter converts the instrument counter's TotalCount to a long.
        /// </summary>
        public IValueModelElement<string> MulticastTxCount
        {
            get { return m_txMulticastFrameCount; }
        }

        
        public IValueModelElement<string> UnicastTxCount
        {
            get { return m_txUnicastFrameCount; }
        }

        
        public IValueModelElement<string> NUnicastTxCount
        {
            get { return m_txNUnicastFrameCount; }
        }

        
        public IValueModelElement<string> BroadcastTxCount
        {
            get { return m_txBroadcastFrameCount; }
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
        /// Utilization and UtilizationTyped return the same m_utilization object, once as a string
        /// element and once as a double element. Both therefore show the same receive Utilization
        /// value and share the DoubleFormatter set in the constructor.
        /// </summary>
        public IValueModelElement<string> Utilization
        {
            get { return m_utilization; }
        }

        
        public IValueModelElement<double> UtilizationTyped
        {
            get { return m_utilization; }
        }

        
        /// <summary>
        /// The bits-per-second utilization has only this typed view. Its display state comes from
        /// the Utilization member, not from a separate state of its own.
        /// </summary>
        public IValueModelElement<double> UtilizationBpsTyped
        {
            get { return m_utilizationBps; }
        }

        
        /// <summary>
        /// String view of m_utilizationTx; UtilizationTxTyped returns the same object as a double
        /// element.
        /// </summary>
        public IValueModelElement<string> UtilizationTx
        {
            get { return m_utilizationTx; }
        }

        public IValueModelElement<double> UtilizationTxTyped
        {
            get { return m_utilizationTx; }
        }

        
        /// <summary>
        /// Receive bandwidth, from the Bandwidth property of the receive object.
        /// </summary>
        public IValueModelElement<string> Bandwidth
        {
            get { return m_bandwidth; }
        }

        
        /// <summary>
        /// Transmit bandwidth, from BandwidthTx on the transmit object.
        /// </summary>
        public IValueModelElement<string> BandwidthTx
        {
            get { return m_bandwidthTx; }
        }

        
        /// <summary>
        /// Received frames in the last second, from the FramesTotal counter's LastSecondCount. Its
        /// display state is the same FramesTotal state that TotalRxCount uses.
        /// </summary>
        public IValueModelElement<string> FrameRate
        {
            get { return m_frameRate; }
        }

        
        /// <summary>
        /// The three collision properties read the transmit object. The remaining error properties
        /// read the receive object.
        /// </summary>
        public IErrorModelElement Collision
        {
            get { return m_collision; }
        }

        
        public IErrorModelElement LateCollision
        {
            get { return m_lateCollision; }
        }

        
        public IErrorModelElement ExcessiveCollision
        {
            get { return m_excessiveCollision; }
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
        /// All frames sent, from the transmit FramesTotal counter.
        /// </summary>
        public IValueModelElement<string> TotalTxCount
        {
            get { return m_txFrameCount; }
        }

        /// <summary>
        /// All frames received, from the receive FramesTotal counter.
        /// </summary>
        public IValueModelElement<string> TotalRxCount
        {
            get { return m_rxFrameCount; }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// 	<para>Loads the strings that belong to this page model.</para>
        /// </summary>
        protected override void LoadStrings()
        {
            // The base strings load first, then each element takes its label from the typed
            // StringLoader. Several elements share one label: Utilization for both utilization
            // elements; Total for the octet total, the total pause time and m_totalRxCount; and
            // TotalRXRate for both total receive rate elements.
            base.LoadStrings();
            m_collision.SetLabel(StringLoader.Collision);
            m_lateCollision.SetLabel(StringLoader.LateCollision);
            m_excessiveCollision.SetLabel(StringLoader.ExcessiveCollision);
            m_alignment.SetLabel(StringLoader.Alignment);
            m_fcs.SetLabel(StringLoader.FCS);
            m_jabber.SetLabel(StringLoader.Jabber);
            m_runt.SetLabel(StringLoader.Runt);
            m_undersize.SetLabel(StringLoader.Undersize);
            m_utilization.SetLabel(StringLoader.Utilization);
            m_utilizationBps.SetLabel(StringLoader.Utilization);
            m_utilizationTx.SetLabel(StringLoader.UtilizationTx);
            m_frameRate.SetLabel(StringLoader.FrameRate);
            m_bandwidth.SetLabel(StringLoader.Bandwidth);
            m_bandwidthTx.SetLabel(StringLoader.BandwidthTx);

            // The frame totals use TotalRxFrameCount and TotalTxFrameCount labels, although the
            // property named TotalRxFrameCount returns a different element.
            m_rxFrameCount.SetLabel(StringLoader.TotalRxFrameCount);
            m_txFrameCount.SetLabel(StringLoader.TotalTxFrameCount);

            m_txBroadcastFrameCount.SetLabel(StringLoader.Broadcast);
            m_txMulticastFrameCount.SetLabel(StringLoader.Multicast);
            m_txUnicastFrameCount.SetLabel(StringLoader.Unicast);
            m_txNUnicastFrameCount.SetLabel(StringLoader.NonUnicast);

            // m_pause takes the PauseLed label, while the pause counts below use PauseFrames and
            // AbortFrames.
            m_pause.SetLabel(StringLoader.PauseLed);
            m_macCounterFramesLess64Octets.SetLabel(StringLoader.FramesLess64);
            m_macCounterFrames64Octets.SetLabel(StringLoader.FramesEqual64);
            m_macCounterFrames65to127Octets.SetLabel(StringLoader.Frames65to127);
            m_macCounterFrames128to255Octets.SetLabel(StringLoader.Frames128to255);
            m_macCounterFrames256to511Octets.SetLabel(StringLoader.Frames256to511);
            m_macCounterFrames512to1023Octets.SetLabel(StringLoader.Frames512to1023);
            m_macCounterFrames1024to1518Octets.SetLabel(StringLoader.Frames1024to1518);
            m_macCounterFrames1519toMaxOctets.SetLabel(StringLoader.Frames1519toMax);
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
        /// Returns the receive statistics object that every receive getter reads.
        /// GetCloneForWrapper is asked for a clone of the live instance; when it returns null, the
        /// live InterfaceLoader instance is used instead. It is called anew on every read, so each
        /// callback sees whatever clone the base holds at that moment rather than one cached here.
        /// </summary>
        private IMacStatisticRx GetMacStatisticRxClone()
        {
            IMacStatisticRx macStatisticRxClone = GetCloneForWrapper<IMacStatisticRx>(InterfaceLoader.MacStatisticRxInstance);
            if (macStatisticRxClone != null)
            {
                return macStatisticRxClone;
            }
            return InterfaceLoader.MacStatisticRxInstance;
        }

        /// <summary>
        /// Transmit counterpart of GetMacStatisticRxClone, with the same clone-first,
        /// live-instance-fallback order.
        /// </summary>
        private IMacStatisticTx GetMacStatisticTxClone()
        {
            IMacStatisticTx macStatisticTxClone = GetCloneForWrapper<IMacStatisticTx>(InterfaceLoader.MacStatisticTxInstance);
            if (macStatisticTxClone != null)
            {
                return macStatisticTxClone;
            }
            return InterfaceLoader.MacStatisticTxInstance;
        }

        /// <summary>
        /// 	<para>Initializes this type.</para>
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first. Then each element gets a DisplayStateCallback plus
            // one getter for its error, value or counter. Each getter calls a clone helper on
            // every read, so these bindings do not capture a statistics object now.
            base.OnInitialize();

            m_collision.DisplayStateCallback = GetCollisionErrorDisplayState;
            m_collision.ErrorGetterCallback = GetCollisionError;

            m_lateCollision.DisplayStateCallback = GetLateCollisionDisplayState;
            m_lateCollision.ErrorGetterCallback = GetLateCollision;

            m_excessiveCollision.DisplayStateCallback = GetExcessiveCollisionDisplayState;
            m_excessiveCollision.ErrorGetterCallback = GetExcessiveCollision;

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

            // Both utilization elements share GetUtilizationDisplayState, the receive Utilization
            // member state, even though m_utilizationBps reads UtilizationInBps.
            m_utilization.DisplayStateCallback = GetUtilizationDisplayState;
            m_utilization.ValueGetterCallback = GetUtilization;

            m_utilizationBps.DisplayStateCallback = GetUtilizationDisplayState;
            m_utilizationBps.ValueGetterCallback = GetUtilizationBps;

            m_utilizationTx.DisplayStateCallback = GetUtilizationTxDisplayState;
            m_utilizationTx.ValueGetterCallback = GetUtilizationTx;

            m_bandwidth.DisplayStateCallback = GetBandwidthDisplayState;
            m_bandwidth.ValueGetterCallback = GetBandwidth;

            m_bandwidthTx.DisplayStateCallback = GetBandwidthTxDisplayState;
            m_bandwidthTx.ValueGetterCallback = GetBandwidthTx;

            // The frame rate and the receive frame total share GetFrameCountRxDisplayState, the
            // FramesTotal member state. Only their value getters differ: LastSecondCount for the
            // rate, TotalCount for the total.
            m_frameRate.DisplayStateCallback = GetFrameCountRxDisplayState;
            m_frameRate.ValueGetterCallback = GetFrameCountRxRate;

            m_txFrameCount.DisplayStateCallback = GetFrameCountTxDisplayState;
            m_txFrameCount.ValueGetterCallback = GetFrameCountTx;

            m_rxFrameCount.DisplayStateCallback = GetFrameCountRxDisplayState;
            m_rxFrameCount.ValueGetterCallback = GetFrameCountRx;

            m_txBroadcastFrameCount.DisplayStateCallback = GetBroadcastTxDisplayState;
            m_txBroadcastFrameCount.ValueGetterCallback = GetBroadcastTx;

            m_rxMulticastFrameCount.DisplayStateCallback = GetMulticastRxDisplayState;
            m_rxMulticastFrameCount.ValueGetterCallback = GetMulticastRx;

            m_rxBroadcastFrameCount.DisplayStateCallback = GetBroadcastRxDisplayState;
            m_rxBroadcastFrameCount.ValueGetterCallback = GetBroadcastRx;

            m_txMulticastFrameCount.DisplayStateCallback = GetMulticastTxDisplayState;
            m_txMulticastFrameCount.ValueGetterCallback = GetMulticastTx;

            m_txUnicastFrameCount.DisplayStateCallback = GetUnicastTxDisplayState;
            m_txUnicastFrameCount.ValueGetterCallback = GetUnicastTx;

            m_rxUnicastFrameCount.DisplayStateCallback = GetUnicastRxDisplayState;
            m_rxUnicastFrameCount.ValueGetterCallback = GetUnicastRx;

            m_rxNUnicastFrameCount.DisplayStateCallback = GetNUnicastRxDisplayState;
            m_rxNUnicastFrameCount.ValueGetterCallback = GetNUnicastRx;

            m_txNUnicastFrameCount.DisplayStateCallback = GetNUnicastTxDisplayState;
            m_txNUnicastFrameCount.ValueGetterCallback = GetNUnicastTx;

            m_pause.DisplayStateCallback = GetPauseDisplayState;
            m_pause.ErrorGetterCallback = GetPause;

            // Bucket elements take a CounterGetterCallback, which returns the instrument ICounter
            // unconverted. Only the below-64 getter lacks the Rate suffix in its name.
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

            // The pause time elements take a getter that returns ComPauseTime straight from the
            // receive object.
            m_maximumPauseTime.DisplayStateCallback = GetMaximumPauseTimeDisplayState;
            m_maximumPauseTime.ValueGetterCallback = GetMaximumPauseTime;

            m_totalPauseTime.DisplayStateCallback = GetTotalPauseTimeDisplayState;
            m_totalPauseTime.ValueGetterCallback = GetTotalPauseTime;

            m_pauseFramesRxCount.DisplayStateCallback = GetPauseFramesRxCountDisplayState;
            m_pauseFramesRxCount.ValueGetterCallback = GetpauseFramesRxCount;

            m_abortFramesRxCount.DisplayStateCallback = GetAbortFramesRxCountDisplayState;
            m_abortFramesRxCount.ValueGetterCallback = GetAbortFramesRxCount;

            // m_totalRxCount is bound to the PauseFrames counter and the PauseFrames member state.
            m_totalRxCount.DisplayStateCallback = GetTotalRxCountDisplayState;
            m_totalRxCount.ValueGetterCallback = GetTotalRxCount;

            // The Mbps element takes its state from the UtilizationBps member and the percent
            // element from the Utilization member. Their values match GetUtilizationBps and
            // GetUtilization.
            m_totalRXRateMbps.DisplayStateCallback = GetTotalRXRateMbpsDisplayState;
            m_totalRXRateMbps.ValueGetterCallback = GetTotalRXRateMbps;

            m_totalRXRatePercent.DisplayStateCallback = GetTotalRXRateDisplayState;
            m_totalRXRatePercent.ValueGetterCallback = GetTotalRXRate;
        }

        /// <summary>
        /// Called when [connect].
        /// </summary>
        protected override void OnConnect()
        {
            // After the base connect step, both interop instances are registered. These are the
            // same instances the clone helpers later pass to GetCloneForWrapper, so the
            // registration and the lookups refer to the same objects.
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.MacStatisticTxInstance);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Collision errors come from the transmit object's GetError for the given EMacErrorType.
        /// </summary>
        private IError GetCollisionError()
        {
            return GetMacStatisticTxClone().GetError(EMacErrorType.MacErrorTypeCollision);
        }
        private DisplayState GetCollisionErrorDisplayState()
        {
            // GetMemberState takes the member name as text, and its result is cast straight to
            // DisplayState, so the string must match the interop member name exactly. The C# cast
            // does not check the number: if GetMemberState returned 7 and DisplayState defined no
            // 7, the result would still be (DisplayState)7.
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("Collision"));
        }

        private IError GetLateCollision()
        {
            return GetMacStatisticTxClone().GetError(EMacErrorType.MacErrorTypeLateCollision);
        }
        private DisplayState GetLateCollisionDisplayState()
        {
            // The member name LateCollision matches the error type read by GetLateCollision.
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("LateCollision"));
        }

        private IError GetExcessiveCollision()
        {
            return GetMacStatisticTxClone().GetError(EMacErrorType.MacErrorTypeExcessiveCollision);
        }
        private DisplayState GetExcessiveCollisionDisplayState()
        {
            // The member name ExcessiveCollision matches the error type read by
            // GetExcessiveCollision.
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("ExcessiveCollision"));
        }

        private long GetFrameCountTx()
        {
            // The counter's TotalCount is passed through Utility.ConvertComCurrencyToInt64 to get
            // the long that Int64ModelElement expects. Every long-returning counter getter in this
            // class uses the same conversion.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterFramesTotal).TotalCount);
        }
        private DisplayState GetFrameCountTxDisplayState()
        {
            // The transmit FramesTotal state drives the display of the sent-frame total only.
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("FramesTotal"));
        }

        private IError GetAlignmentError()
        {
            // Alignment and the other frame errors below are read from the receive object.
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
            // The FCS member state is named BadFcs, matching the MacErrorTypeBadFcs error type
            // rather than the FCS label.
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

        private double GetUtilization()
        {
            // Returns the raw double from the receive object. Formatting for display is left to
            // the element's formatter.
            return GetMacStatisticRxClone().Utilization;
        }
        private double GetUtilizationBps()
        {
            // Bits-per-second utilization from the receive object. GetTotalRXRateMbps reads this
            // same property.
            return GetMacStatisticRxClone().UtilizationInBps;
        }
        private double GetUtilizationTx()
        {
            // Transmit utilization has its own UtilizationTx property and member state on the
            // transmit object.
            return GetMacStatisticTxClone().UtilizationTx;
        }
        private DisplayState GetUtilizationDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Utilization"));
        }
        private DisplayState GetUtilizationTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("UtilizationTx"));
        }
        private double GetBandwidth()
        {
            // Receive bandwidth is returned as a double without conversion.
            return GetMacStatisticRxClone().Bandwidth;
        }
        private DisplayState GetBandwidthDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Bandwidth"));
        }
        private double GetBandwidthTx()
        {
            // Transmit bandwidth, returned as read from BandwidthTx.
            return GetMacStatisticTxClone().BandwidthTx;
        }
        private DisplayState GetBandwidthTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("BandwidthTx"));
        }

        private long GetFrameCountRx()
        {
            // Receive frame total, using the same FramesTotal counter and conversion as the
            // transmit version, but on the receive object.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal).TotalCount);
        }
        private DisplayState GetFrameCountRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesTotal"));
        }

        private long GetFrameCountRxRate()
        {
            // Reads LastSecondCount instead of TotalCount, so this is the count over the last
            // second rather than the running total. It uses the same conversion to long.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal).LastSecondCount);
        }

        private long GetBroadcastTx()
        {
            // Transmit broadcast count. The receive version below reads the same counter from the
            // receive object.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterBroadcastFrames).TotalCount);
        }
        private DisplayState GetBroadcastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("BroadcastFrames"));
        }

        private long GetMulticastRx()
        {
            // Receive multicast count, paired with the MulticastFrames member state.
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

        private long GetMulticastTx()
        {
            // Transmit multicast count, with the same MulticastFrames state name as the receive
            // version.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterMulticastFrames).TotalCount);
        }
        private DisplayState GetMulticastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("MulticastFrames"));
        }

        private long GetUnicastTx()
        {
            // Transmit unicast count from MacCounterUnicastFrames.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterUnicastFrames).TotalCount);
        }
        private DisplayState GetUnicastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("UnicastFrames"));
        }

        private long GetUnicastRx()
        {
            // Receive unicast count from the same counter type.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterUnicastFrames).TotalCount);
        }
        private DisplayState GetUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UnicastFrames"));
        }

        private long GetNUnicastTx()
        {
            // Non-unicast counts use MacCounterNonUnicastFrames and the NonUnicastFrames state on
            // each side.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticTxClone().GetCounter(EMacCounter.MacCounterNonUnicastFrames).TotalCount);
        }
        private DisplayState GetNUnicastTxDisplayState()
        {
            return (DisplayState)(GetMacStatisticTxClone().GetMemberState("NonUnicastFrames"));
        }

        private long GetNUnicastRx()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterNonUnicastFrames).TotalCount);
        }
        private DisplayState GetNUnicastRxDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("NonUnicastFrames"));
        }

        private IError GetPause()
        {
            // The pause indicator uses the PauseFrames error type. Its state name PauseFrames is
            // also used by GetTotalRxCountDisplayState.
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
        private ComPauseTime GetMaximumPauseTime()
        {
            // The maximum pause time is returned as the instrument's ComPauseTime without
            // conversion.
            return GetMacStatisticRxClone().MaxPauseTime;
        }

        private DisplayState GetTotalPauseTimeDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("TotalPauseTime"));
        }
        private ComPauseTime GetTotalPauseTime()
        {
            // The total pause time is returned the same way, from TotalPauseTime.
            return GetMacStatisticRxClone().TotalPauseTime;
        }

        private DisplayState GetPauseFramesRxCountDisplayState()
        {
            // The state name NonZeroPauseFrames matches the counter that GetpauseFramesRxCount
            // reads.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("NonZeroPauseFrames"));
        }
        private long GetpauseFramesRxCount()
        {
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterNonZeroPauseFrames).TotalCount);
        }

        private DisplayState GetAbortFramesRxCountDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("AbortPauseFrames"));
        }
        private long GetAbortFramesRxCount()
        {
            // Abort pause frames use the AbortPauseFrames counter and the member state of the same
            // name.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterAbortPauseFrames).TotalCount);
        }

        private DisplayState GetTotalRxCountDisplayState()
        {
            // This is the same PauseFrames member state the pause indicator uses.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("PauseFrames"));
        }
        private long GetTotalRxCount()
        {
            // Running total of the PauseFrames counter, converted to long. It backs the
            // TotalRxFrameCount property.
            return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterPauseFrames).TotalCount);
        }

        private DisplayState GetMacCounterFramesTotalOctetsDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesTotal"));
        }
        private ICounter GetMacCounterFramesTotalOctetsRate()
        {
            // Hands over the whole FramesTotal ICounter, including TotalCount and LastSecondCount.
            // m_rxFrameCount reads TotalCount from this same counter.
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesTotal);
        }

        private DisplayState GetMacCounterFrames1519toMaxOctetsDisplayState()
        {
            // The largest bucket. Each bucket pair below follows the same pattern: a state name
            // and an EMacCounter value naming the same octet range.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames1519ToMaxOctets"));
        }
        private ICounter GetMacCounterFrames1519toMaxOctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames1519ToMaxOctets);
        }

        private DisplayState GetMacCounterFrames1024to1518OctetsDisplayState()
        {
            // State name for the 1024 to 1518 octet bucket, matching
            // MacCounterFrames1024To1518Octets.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames1024To1518Octets"));
        }
        private ICounter GetMacCounterFrames1024to1518OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames1024To1518Octets);
        }

        private DisplayState GetMacCounterFrames512to1023OctetsDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames512To1023Octets"));
        }
        private ICounter GetMacCounterFrames512to1023OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames512To1023Octets);
        }

        private DisplayState GetMacCounterFrames256to511OctetsDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames256To511Octets"));
        }
        private ICounter GetMacCounterFrames256to511OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames256To511Octets);
        }

        private DisplayState GetMacCounterFrames128to255OctetsDisplayState()
        {
            // The value is stored in a local before returning, but the behaviour is the same as
            // the other bucket state getters.
            DisplayState displayState = (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames128To255Octets"));
            return displayState;
        }
        private ICounter GetMacCounterFrames128to255OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames128To255Octets);
        }

        private DisplayState GetMacCounterFrames65to127OctetsDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames65To127Octets"));
        }
        private ICounter GetMacCounterFrames65to127OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames65To127Octets);
        }

        private DisplayState GetMacCounterFrames64OctetsDisplayState()
        {
            // The bucket for frames of exactly 64 octets has its own state name, Frames64Octets.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Frames64Octets"));
        }
        private ICounter GetMacCounterFrames64OctetsRate()
        {
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFrames64Octets);
        }

        private DisplayState GetMacCounterFramesLess64OctetsDisplayState()
        {
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("FramesLess64Octets"));
        }
        private ICounter GetMacCounterFramesLess64Octets()
        {
            // The below-64 bucket returns its ICounter directly, like every other bucket getter.
            return GetMacStatisticRxClone().GetCounter(EMacCounter.MacCounterFramesLess64Octets);
        }

        private DisplayState GetTotalRXRateMbpsDisplayState()
        {
            // The state comes from UtilizationBps, whereas GetUtilizationDisplayState, which
            // m_utilizationBps uses, reads Utilization.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("UtilizationBps"));
        }
        private double GetTotalRXRateMbps()
        {
            // Same UtilizationInBps value as GetUtilizationBps; no unit conversion is applied
            // here.
            return GetMacStatisticRxClone().UtilizationInBps;
        }
        private DisplayState GetTotalRXRateDisplayState()
        {
            // Same Utilization member state as GetUtilizationDisplayState.
            return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Utilization"));
        }
        private double GetTotalRXRate()
        {
            // Same receive Utilization value that GetUtilization returns.
            return GetMacStatisticRxClone().Utilization;
        }

        #endregion
    }
}
