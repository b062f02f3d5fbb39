/*
 * Presents an RFC 2544 frame-loss test to the UI as model elements whose values, ranges and
 * display states are read on demand from instrument wrapper objects supplied by the interface
 * loader. The constructor builds every element and a results grid sized by the loader's
 * flow-direction count and the frame-size enum count, applies an optional configuration loader,
 * then fills the grid. OnInitialize binds getter callbacks and setters to those elements, and
 * OnConnect registers each wrapper instance, including one statistic list per flow direction and
 * frame size. Every getter reads through a helper that returns the object from GetCloneForWrapper,
 * or the live loader instance when that result is null. Writes to test duration and maximum rate
 * go straight to the live instances; maximum rate first asks for confirmation and converts COM
 * exceptions.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.Instrument.Interop;
    using CF = Ralsanex.Protocol.Client.Framework;

    /// <summary>
    /// PageModel of the RFC2544 FrameLoss
    /// </summary>
    public class Rfc2544FrameLossPageModel : InstrumentPageModel<IRfc2544FrameLossStringLoader, IRfc2544FrameLossInterfaceLoader>
    {
        #region members    

        /// <summary>
        /// Test duration element. Its value, range and display state come from the "Duration"
        /// member of the test configuration, and writes reach SetTestTime through
        /// RegisterModelElement in OnInitialize.
        /// </summary>
        private DoubleModelElement m_testTime;
        /// <summary>
        /// Maximum rate of the local frame-loss configuration, used for the default direction
        /// Flow1. SetMaximumRate is its validation method, so edits go through a confirmation step
        /// before they reach the instrument.
        /// </summary>
        private BandwidthModelElement m_maximumRate;
        /// <summary>
        /// Maximum rate of the remote frame-loss configuration. It mirrors m_maximumRate but every
        /// getter and the setter target the remote configuration instance instead.
        /// </summary>
        private BandwidthModelElement m_maximumRateRemote;
        /// <summary>
        /// One step-rate list per flow direction, indexed by casting Rfc2544FlowDirection to uint.
        /// The lists are refilled by LoadRfc2544FrameLossTestStatistic whenever the test statistic
        /// wrapper invokes that callback.
        /// </summary>
        private ListDoubleValueModelElement<double>[] m_displayedStep;
        /// <summary>
        /// Jagged grid: the outer length is the loader's NumberOfFlowDirection and each inner
        /// length is NumberOfFrames. With 2 directions and a 7-value enum, for example, it holds 2
        /// × 7 = 14 result elements.
        /// </summary>
        private Rfc2544FrameLossResultsModelElement[][] m_lstRfc2544FrameLossResults; // First Index : Flowdirection Second Index : FrameSize
        /// <summary>
        /// Received frame total of the local flow statistic, read from RxFrameCount.TotalCount.
        /// </summary>
        private Int64ModelElement m_framesCountRx;
        /// <summary>
        /// Transmitted frame total of the local flow statistic, read from TxFrameCount.TotalCount.
        /// </summary>
        private Int64ModelElement m_framesCountTx;
        /// <summary>
        /// Received frame total of the remote flow statistic.
        /// </summary>
        private Int64ModelElement m_framesCountRemoteRx;
        /// <summary>
        /// Transmitted frame total of the remote flow statistic.
        /// </summary>
        private Int64ModelElement m_framesCountRemoteTx;
        /// <summary>
        /// Localized test state text, produced by passing the statistic's TestState name to the
        /// string loader.
        /// </summary>
        private ValueModelElement<string> m_testState;
        /// <summary>
        /// Localized status message text, looked up through the string loader by the StatusMessage
        /// name.
        /// </summary>
        private ValueModelElement<string> m_statusMessage;
        /// <summary>
        /// Current test step. The same element is exposed both as a string view (CurrentStep) and
        /// as an int view (CurrentStepTyped).
        /// </summary>
        private Int32ModelElement m_currentStep;
        /// <summary>
        /// Frame size currently under test, taken from the statistic's CurrentFrameIdx cast to
        /// Rfc2544UserFrameSize.
        /// </summary>
        private ValueModelElement<Rfc2544UserFrameSize> m_currentFrameSize;
        /// <summary>
        /// Elapsed test time read from the concrete test statistic class.
        /// </summary>
        private TimeSpanModelElement m_elapsedTime;
        /// <summary>
        /// Count of Rfc2544FrameSize enum values. As a field initializer it is set before the
        /// constructor body runs, so InitializeRfc2544Results can size the inner result arrays, and
        /// OnConnect uses it as its frame loop bound.
        /// </summary>
        private readonly int NumberOfFrames = Ralsanex.Protocol.Design.Presentation.CF.EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

        #endregion members

        #region Construction

        /// <summary>
        /// Initializes a new instance of the Rfc2544FrameLossPageModel class.
        /// </summary>
        /// <param name="exceptionObserver">
        /// The exception observer implementation that is used to convert COMExceptions to ProtocolExceptions.
        /// </param>
        /// <param name="pageModelID">
        /// Instance identifier of PageModel
        /// </param>
        /// <param name="stringLoader">
        /// The string loader.
        /// </param>
        /// <param name="configurationLoader">
        /// The configuration Loader.
        /// </param>
        /// <param name="interfaceLoader">
        /// The interface loader.
        /// </param>
        public Rfc2544FrameLossPageModel(IExceptionObserver exceptionObserver,
             PageModelID pageModelID,
             IRfc2544FrameLossStringLoader stringLoader,
             IConfigurationLoader<Rfc2544FrameLossPageModel, ProtocolInstrument> configurationLoader,
             IRfc2544FrameLossInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // All elements share m_cloneAccessKey. They are created before the configuration
            // loader runs, so the loader finds them already in place.
            m_testTime = new DoubleModelElement(true, m_cloneAccessKey);
            m_maximumRate = new BandwidthModelElement(m_cloneAccessKey);
            m_maximumRateRemote = new BandwidthModelElement(m_cloneAccessKey);
            // The loader's direction count sizes the step lists here. InitializeRfc2544Results,
            // OnConnect and LoadRfc2544FrameLossTestStatistic read it again and index these arrays
            // with it, so the value must not change over the page model's lifetime.
            int numberOfFlowDirection = this.InterfaceLoader.NumberOfFlowDirection;
            this.m_displayedStep = new ListDoubleValueModelElement<double>[numberOfFlowDirection];
            for (int i = 0; i < numberOfFlowDirection; i++)
            {
                // Each direction gets its own list element, so step rates of one flow never
                // overwrite those of another.
                this.m_displayedStep[i] = new ListDoubleValueModelElement<double>(true, this.m_cloneAccessKey);
                // Each list gets its own formatter instance rather than a shared one.
                this.m_displayedStep[i].Formatter = new DoubleFormatter(3, true);
            }

            // Frame count elements receive their callbacks later, in OnInitialize, and their
            // labels in LoadStrings.
            m_framesCountRx = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountTx = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountRemoteRx = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountRemoteTx = new Int64ModelElement(true, m_cloneAccessKey);
            m_testState = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_statusMessage = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_currentStep = new Int32ModelElement(true, m_cloneAccessKey);
            m_currentFrameSize = new ValueModelElement<Rfc2544UserFrameSize>(true, m_cloneAccessKey);
            m_elapsedTime = new TimeSpanModelElement(true, m_cloneAccessKey);

            // The configuration loader is optional; a null loader simply skips configuration.
            if (configurationLoader != null)
            {
                // LoadConfiguration runs while every field element exists but before the results
                // grid is filled at the next step.
                configurationLoader.LoadConfiguration(this);
            }

            // Must come after m_displayedStep is built, because it sets the label of each
            // direction's step list. Every result slot is replaced with a fresh element here.
            this.InitializeRfc2544Results();
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Gets the Remote Maximum Rate element.
        /// </summary>
        public IBandwidthModelElement MaximumRateRemote
        {
            // Remote counterpart of MaximumRate. Its getters and setter use the remote
            // configuration instance.
            get
            {
                return m_maximumRateRemote;
            }
        }

        /// <summary>
        /// Gets the Test Time element.
        /// </summary>
        public IRangeValueModelElement<string> TestTime
        {
            // The double duration element is exposed through a string range interface.
            get
            {
                return m_testTime;
            }
        }

        /// <summary>
        /// Gets the Maximum Rate element of the default flow direction (Flow1)
        /// </summary>
        public IBandwidthModelElement MaximumRate
        {
            // Validation runs through SetMaximumRate, so a write can be declined or raise a
            // converted COM exception.
            get
            {
                return m_maximumRate;
            }
        }

        /// <summary>
        /// Gets the transmitted frame count element.
        /// </summary>
        public IValueModelElement<string> TransmittedFrames
        {
            // Exposes the Int64 element as a string view; the number comes from GetFramesCountTx.
            get
            {
                return m_framesCountTx;
            }
        }

        /// <summary>
        /// Gets the received frame count element.
        /// </summary>
        public IValueModelElement<string> ReceivedFrames
        {
            // String view of the local received-frame total from GetFramesCountRx.
            get
            {
                return m_framesCountRx;
            }
        }

        /// <summary>
        /// Gets the remote transmitted frame count element.
        /// </summary>
        public IValueModelElement<string> TransmittedFramesRemote
        {
            // String view of the remote transmitted-frame total.
            get
            {
                return m_framesCountRemoteTx;
            }
        }

        /// <summary>
        /// Gets the remote received frame count element.
        /// </summary>
        public IValueModelElement<string> ReceivedFramesRemote
        {
            // String view of the remote received-frame total.
            get
            {
                return m_framesCountRemoteRx;
            }
        }

        /// <summary>
        /// Gets the Rfc2544 test state element.
        /// </summary>
        public IValueModelElement<string> TestState
        {
            get
            {
                // Value text is already localized by GetTestState.
                return m_testState;
            }
        }

        /// <summary>
        /// Gets the Rfc2544 status message element.
        /// </summary>
        public IValueModelElement<string> StatusMessage
        {
            get
            {
                // Value text is already localized by GetStatusMessage.
                return m_statusMessage;
            }
        }

        /// <summary>
        /// Gets the Rfc2544 current step element.
        /// </summary>
        public IValueModelElement<string> CurrentStep
        {
            get
            {
                // Returns the same object as CurrentStepTyped, viewed as a string.
                return m_currentStep;
            }
        }

        /// <summary>
        /// Gets the Rfc2544 current step typed element.
        /// </summary>
        public IValueModelElement<int> CurrentStepTyped
        {
            get
            {
                // Returns the same object as CurrentStep, viewed as an int.
                return m_currentStep;
            }
        }

        /// <summary>
        /// Gets the current frame size element.
        /// </summary>
        public IValueModelElement<Rfc2544UserFrameSize> CurrentFrameSizeTyped
        {
            get
            {
                // The value comes from CurrentFrameIdx cast to the enum in GetCurrentFrameSize.
                return m_currentFrameSize;
            }
        }

        /// <summary>
        /// Gets the List Strings for test results display
        /// (Displayed steps of the default flow direction)
        /// </summary>
        /// <returns>
        /// The displayed step ListDoubleValue model element of the default flow direction(Flow1)
        /// </returns>
        public IListValueModelElement GetDisplayedStep()
        {
            // Shortcut for Flow1, which sits at index 0.
            return GetDisplayedStep(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1);
        }

        /// <summary>
        /// Gets the List Strings for test results display
        /// </summary>
        public IListValueModelElement GetDisplayedStep(Rfc2544FlowDirection flowDirection)
        {
            // The enum value is used directly as the array index, so a direction at or beyond
            // NumberOfFlowDirection throws IndexOutOfRangeException.
            return this.m_displayedStep[(uint)flowDirection];
        }

        /// <summary>
        /// Gets the RFC2544 Frame Loss result model element
        /// (Results of the default flow direction(Flow1))
        /// </summary>
        /// <returns>
        /// The RFC2544 Frame Loss Result model element.
        /// </returns>
        public IRFC2544FrameLossResultModelElement GetRFC2544FrameLossResultModelElement(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Shortcut for Flow1 results of the given frame size.
            return GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }

        /// <summary>
        /// Gets the RFC2544 Frame Loss result model element
        /// </summary>
        /// <returns>
        /// The RFC2544 Frame Loss Result model element.
        /// </returns>
        public IRFC2544FrameLossResultModelElement GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Both enums index the grid directly. For example, Flow2 with frame size 3 reads
            // position [1][2] if those enums number from zero as the OnInitialize bindings assume.
            return this.m_lstRfc2544FrameLossResults[(uint)flowDirection][(uint)frameSizeIndex];
        }

        /// <summary>
        /// Gets the elapsed time element.
        /// </summary>
        public IRangeValueModelElement<string> ElapsedTime
        {
            get
            {
                // The value comes from the concrete statistic class's ElapsedTime.
                return m_elapsedTime;
            }
        }

        /// <summary>
        /// Callback passed with the test statistic in OnConnect. For each direction it takes the
        /// available step rates and refills that direction's list, so the displayed steps follow
        /// the instrument's current rate set.
        /// </summary>
        private void LoadRfc2544FrameLossTestStatistic()
        {
            int numberOfFlowDirection = this.InterfaceLoader.NumberOfFlowDirection;
            for (int i = 0; i < numberOfFlowDirection; i++)
            {
                // The clone is fetched again on each pass. The loop index is cast to
                // ERFC2544FlowDirection, which assumes direction numbering starts at zero and
                // matches array order.
                IRFC2544FrameLossStepRatesList availableStepRates = this.GetRfc2544FrameLossTestStatisticClone().GetAvailableStepRates((ERFC2544FlowDirection)i);
                // FillFromList replaces the list content with the rates reported for direction i.
                this.m_displayedStep[i].FillFromList(availableStepRates);
            }
        }

        /// <summary>
        /// Loads all string displayed in the PageModel for all results labels
        /// </summary>
        protected override void LoadStrings()
        {
            // Base labels are applied first. Step list labels are set in InitializeRfc2544Results
            // instead of here.
            base.LoadStrings();
            m_testTime.SetLabel(StringLoader.TestTime);
            m_statusMessage.SetLabel(StringLoader.StatusMessage);
            m_maximumRate.SetLabel(StringLoader.MaximumRate);
            m_currentStep.SetLabel(StringLoader.CurrentStep);
            m_framesCountRx.SetLabel(StringLoader.ReceivedFrames);
            m_framesCountTx.SetLabel(StringLoader.TransmittedFrames);
            m_elapsedTime.SetLabel(StringLoader.ElapsedTime);
        }

        /// <summary>
        /// Returns the RfcFlowStatistic clone.
        /// </summary>
        /// <returns>
        /// RfcFlowStatistic clone
        /// </returns>
        private IRFC2544FlowStatistic GetRfc2544FlowStatisticClone()
        {
            // GetCloneForWrapper is asked for an object tied to the live instance; when it returns
            // null the live instance itself is used. Every getter below relies on this fallback.
            IRFC2544FlowStatistic rfcFrameLossFlowStatisticClone = GetCloneForWrapper<IRFC2544FlowStatistic>(this.InterfaceLoader.Rfc2544FlowStatisticInstance);
            return rfcFrameLossFlowStatisticClone ?? this.InterfaceLoader.Rfc2544FlowStatisticInstance;
        }

        /// <summary>
        /// Gets the Rfc flow statistic remote clone.
        /// </summary>
        /// <returns>flow statistic remote clone</returns>
        private IRFC2544FlowStatistic GetRfc2544FlowStatisticRemoteClone()
        {
            // Same clone-or-live fallback for the remote flow statistic that feeds the remote
            // frame counts.
            IRFC2544FlowStatistic rfcFrameLossFlowStatisticRemoteClone = GetCloneForWrapper<IRFC2544FlowStatistic>(this.InterfaceLoader.Rfc2544FlowStatisticRemoteInstance);
            return rfcFrameLossFlowStatisticRemoteClone ?? this.InterfaceLoader.Rfc2544FlowStatisticRemoteInstance;
        }

        /// <summary>
        /// Returns the RfcFrameLossConfiguration clone.
        /// </summary>
        /// <returns>RfcFrameLossConfiguration clone</returns>
        private IRFC2544FrameLossConfiguration GetRfc2544FrameLossConfigurationClone()
        {
            // Clone-or-live lookup for the local configuration that supplies maximum rate value,
            // range and state.
            IRFC2544FrameLossConfiguration rfcFrameLossConfigurationClone = GetCloneForWrapper<IRFC2544FrameLossConfiguration>(this.InterfaceLoader.Rfc2544FrameLossConfigurationInstance);
            return rfcFrameLossConfigurationClone ?? this.InterfaceLoader.Rfc2544FrameLossConfigurationInstance;
        }

        /// <summary>
        /// Returns the RfcFrameLossRemoteConfiguration clone.
        /// </summary>
        /// <returns>
        /// The remote RfcFrameLossRemoteConfiguration clone
        /// </returns>
        private IRFC2544FrameLossConfiguration GetRfc2544FrameLossConfigurationRemoteClone()
        {
            // The generic type is inferred here. When no clone is returned, the loader's remote
            // configuration property is read a second time.
            IRFC2544FrameLossConfiguration rfcFrameLossConfigurationRemoteClone = GetCloneForWrapper(this.InterfaceLoader.Rfc2544FrameLossConfigurationRemoteInstance);
            return rfcFrameLossConfigurationRemoteClone ?? this.InterfaceLoader.Rfc2544FrameLossConfigurationRemoteInstance;
        }

        /// <summary>
        /// Returns the RfcFrameLossTestConfiguration clone.
        /// </summary>
        /// <returns>RfcFrameLossTestConfiguration clone</returns>
        private IRFC2544FrameLossTestConfiguration GetRfc2544FrameLossTestConfigurationClone()
        {
            // Clone-or-live lookup for the test configuration that holds Duration.
            IRFC2544FrameLossTestConfiguration rfcFrameLossTestConfigurationClone = GetCloneForWrapper<IRFC2544FrameLossTestConfiguration>(this.InterfaceLoader.Rfc2544FrameLossTestConfigurationInstance);
            return rfcFrameLossTestConfigurationClone ?? this.InterfaceLoader.Rfc2544FrameLossTestConfigurationInstance;
        }

        /// <summary>
        /// Returns the RfcFrameLossTestStatistic clone
        /// </summary>
        /// <returns>RfcFrameLossTestStatistic clone</returns>
        private IRFC2544FrameLossTestStatistic GetRfc2544FrameLossTestStatisticClone()
        {
            // Clone-or-live lookup for the test statistic behind test state, status, step, frame
            // size, elapsed time and step rates.
            IRFC2544FrameLossTestStatistic rfcFrameLossTestStatisticClone = GetCloneForWrapper<IRFC2544FrameLossTestStatistic>(this.InterfaceLoader.Rfc2544FrameLossTestStatisticInstance);
            return rfcFrameLossTestStatisticClone ?? this.InterfaceLoader.Rfc2544FrameLossTestStatisticInstance;
        }

        /// <summary>
        /// Returns the RfcFrameLossStatisticList clone
        /// </summary>
        /// <returns>
        /// RfcFrameLossStatisticList clone
        /// </returns>
        private IRFC2544FrameLossStatisticList GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // The loader is called once for the clone lookup and, when no clone exists, a second
            // time for the fallback, with the same direction and frame size.
            IRFC2544FrameLossStatisticList rfcFrameLossStatisticListClone = GetCloneForWrapper(this.InterfaceLoader.GetRfc2544FrameLossStatisticListInstance(flowDirection, frameSizeIndex));
            return rfcFrameLossStatisticListClone ?? this.InterfaceLoader.GetRfc2544FrameLossStatisticListInstance(flowDirection, frameSizeIndex);
        }

        /// <summary>
        /// Builds the result grid and labels the step lists. It keeps any outer or inner array that
        /// already exists and allocates only the missing ones.
        /// </summary>
        private void InitializeRfc2544Results()
        {
            int numberOfFlowDirection = this.InterfaceLoader.NumberOfFlowDirection;
            // Allocates the outer array only when none has been assigned yet.
            if (this.m_lstRfc2544FrameLossResults == null)
            {
                this.m_lstRfc2544FrameLossResults = new Rfc2544FrameLossResultsModelElement[numberOfFlowDirection][];
            }

            for (int i = 0; i < numberOfFlowDirection; i++)
            {
                if (this.m_lstRfc2544FrameLossResults[i] == null)
                {
                    // Each inner array holds one slot per frame-size enum value.
                    this.m_lstRfc2544FrameLossResults[i] = new Rfc2544FrameLossResultsModelElement[this.NumberOfFrames];
                }

                // Every direction's step list gets the same label text.
                this.m_displayedStep[i].SetLabel(this.StringLoader.DisplayedStep);

                // Every slot is overwritten with a new element even when the inner array already
                // existed, so any element held there before is dropped.
                for (uint j = 0; j < this.NumberOfFrames; ++j)
                {
                    this.m_lstRfc2544FrameLossResults[i][j] = new Rfc2544FrameLossResultsModelElement(true, this.m_cloneAccessKey);
                }
            }
        }

        /// <summary>
        /// Called to initialize the PageModel.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs before any callback is bound.
            base.OnInitialize();

            // Register all ModelElements for concurrency respect and management of command settings.
            RegisterModelElement(m_testTime, SetTestTime);

            // Maximum rate elements route edits through a bandwidth validation method instead of
            // RegisterModelElement, so SetMaximumRate and SetMaximumRateRemote receive the unit
            // and value pair.
            m_maximumRate.BandwidthValidationMethod = SetMaximumRate;
            m_maximumRateRemote.BandwidthValidationMethod = SetMaximumRateRemote;

            // Bind Test Time functions
            m_testTime.DisplayStateCallback = GetTestTimeDisplayState;
            // Range limits are read from the "Duration" member metadata each time they are
            // requested, so the allowed range follows the instrument.
            m_testTime.MaxGetterCallback = GetTestTimeMax;
            m_testTime.MinGetterCallback = GetTestTimeMin;
            m_testTime.ValueGetterCallback = GetTestTime;

            // Bind Maximum Rate functions (for Flow1)
            m_maximumRate.DisplayStateCallback = GetMaximumRateDisplayState;
            // Limits come from the "MaximumRate" member of the local configuration.
            m_maximumRate.MaxGetterCallback = GetMaximumRateMax;
            m_maximumRate.MinGetterCallback = GetMaximumRateMin;
            m_maximumRate.ValueGetterCallback = GetMaximumRate;

            // Bind Maximum Rate Remote functions (for Flow2)
            m_maximumRateRemote.DisplayStateCallback = GetMaximumRateRemoteDisplayState;
            // Limits come from the "MaximumRate" member of the remote configuration.
            m_maximumRateRemote.MaxGetterCallback = GetMaximumRateRemoteMax;
            m_maximumRateRemote.MinGetterCallback = GetMaximumRateRemoteMin;
            m_maximumRateRemote.ValueGetterCallback = GetMaximumRateRemote;

            // Bind Frame Count Rx functions
            m_framesCountRx.DisplayStateCallback = GetFramesCountRxDisplayState;
            // Counts are read live from the local flow statistic on each request.
            m_framesCountRx.ValueGetterCallback = GetFramesCountRx;

            // Bind Frame Count Tx functions
            m_framesCountTx.DisplayStateCallback = GetFramesCountTxDisplayState;
            // Transmit total of the local flow statistic.
            m_framesCountTx.ValueGetterCallback = GetFramesCountTx;

            // Bind Frame Count Remote Rx functions
            m_framesCountRemoteRx.DisplayStateCallback = GetFramesCountRemoteRxDisplayState;
            // Remote flow statistic counts.
            m_framesCountRemoteRx.ValueGetterCallback = GetFramesCountRemoteRx;

            // Bind Frame Count Remote Tx functions
            m_framesCountRemoteTx.DisplayStateCallback = GetFramesCountRemoteTxDisplayState;
            // Remote transmit total.
            m_framesCountRemoteTx.ValueGetterCallback = GetFramesCountRemoteTx;

            // Bind Rfc2544 Statistics functions
            m_testState.DisplayStateCallback = GetTestStateDisplayState;
            // Maps the statistic's TestState through the string loader.
            m_testState.ValueGetterCallback = GetTestState;

            m_statusMessage.DisplayStateCallback = GetStatusMessageDisplayState;
            // Status message display state reuses the TestState member state.
            m_statusMessage.ValueGetterCallback = GetStatusMessage;

            m_currentStep.DisplayStateCallback = GetCurrentStepDisplayState;
            // Same value feeds both the string and the int view.
            m_currentStep.ValueGetterCallback = GetCurrentStep;

            m_currentFrameSize.DisplayStateCallback = GetCurrentFrameSizeState;
            // Frame size state uses the "CurrentFrameIdx" member.
            m_currentFrameSize.ValueGetterCallback = GetCurrentFrameSize;

            m_elapsedTime.DisplayStateCallback = GetElapsedTimeDisplayState;
            // Elapsed time state uses the "ElapsedTime" member.
            m_elapsedTime.ValueGetterCallback = GetElapsedTime;

            // Fixed positions for Flow1 and Flow2. The bindings below need at least two directions
            // in the grid.
            int flow1Index = 0;
            int flow2Index = 1;

            // A display state callback is bound here for the Flow1 step list only.
            if (this.m_displayedStep[flow1Index] != null)
            {
                this.m_displayedStep[flow1Index].DisplayStateCallback = this.GetDisplayedStepDisplayStateFlow1;
            }

            // Each block binds the state and value callbacks of one frame position for both
            // directions. Positions 0 to 6 are used, so each inner array needs at least seven
            // slots.
            int currentFrame = 0;

            // FrameSize 1 = 0
            currentFrame = 0;

            // First index defines the Flow direction, second index defines the frame.
            if (this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame] != null)
            {
                // Each result element gets a dedicated pair of methods tied to one direction and
                // one frame size, rather than a parameterized callback.
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow1FrameSize1;
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow1FrameSize1;
            }

            // Flow2 counterpart for frame position 0.
            if (this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow2FrameSize1;
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow2FrameSize1;
            }

            // FrameSize 2 = 1
            currentFrame = 1;

            // Frame position 1 for Flow1.
            if (this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow1FrameSize2;
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow1FrameSize2;
            }

            // Same frame position 1, now bound for Flow2.
            currentFrame = 1;

            if (this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow2FrameSize2;
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow2FrameSize2;
            }

            // FrameSize 3 = 2
            currentFrame = 2;

            // Frame position 2 for Flow1.
            if (this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow1FrameSize3;
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow1FrameSize3;
            }

            // Same frame position 2, now bound for Flow2.
            currentFrame = 2;

            if (this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow2FrameSize3;
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow2FrameSize3;
            }

            // FrameSize 4 = 3
            currentFrame = 3;

            // Frame position 3 for Flow1.
            if (this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow1FrameSize4;
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow1FrameSize4;
            }

            // Same frame position 3, now bound for Flow2.
            currentFrame = 3;

            if (this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow2FrameSize4;
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow2FrameSize4;
            }

            // FrameSize 5 = 4
            currentFrame = 4;

            // Frame position 4 for Flow1.
            if (this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow1FrameSize5;
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow1FrameSize5;
            }

            // Same frame position 4, now bound for Flow2.
            currentFrame = 4;

            if (this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow2FrameSize5;
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow2FrameSize5;
            }

            // FrameSize 6 = 5
            currentFrame = 5;

            // Frame position 5 for Flow1.
            if (this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow1FrameSize6;
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow1FrameSize6;
            }

            // Same frame position 5, now bound for Flow2.
            currentFrame = 5;

            if (this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow2FrameSize6;
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow2FrameSize6;
            }

            // FrameSize 7 = 6
            currentFrame = 6;

            // Frame position 6 for Flow1, the last bound position.
            if (this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow1FrameSize7;
                this.m_lstRfc2544FrameLossResults[flow1Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow1FrameSize7;
            }

            // Same frame position 6, now bound for Flow2.
            currentFrame = 6;

            if (this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame] != null)
            {
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultDisplayStateCallback = this.GetRfc2544ResultsStateFlow2FrameSize7;
                this.m_lstRfc2544FrameLossResults[flow2Index][currentFrame].ResultValueCallback = this.GetRfc2544ResultValueFlow2FrameSize7;
            }
        }

        /// <summary>
        /// Called to make the connect to the PageModel.
        /// </summary>
        protected override void OnConnect()
        {
            // Base connection runs before the Rfc2544 wrappers are registered.
            base.OnConnect();

            // Rfc2544 Instance Registration
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FlowStatisticInstance);
            // Both local and remote flow statistics are registered, and the frame count getters
            // read them.
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FlowStatisticRemoteInstance);

            // Rfc2544 Instance Registration
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FrameLossConfigurationInstance);
            // The remote configuration is registered alongside the local one, so both maximum rate
            // elements have a source.
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FrameLossConfigurationRemoteInstance);
            // The test configuration supplies Duration for the test time element.
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FrameLossTestConfigurationInstance);
            // This is the only registration here that carries a callback:
            // LoadRfc2544FrameLossTestStatistic, which rebuilds the step lists.
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FrameLossTestStatisticInstance, this.LoadRfc2544FrameLossTestStatistic);

            // One registration per direction and frame size. With 2 directions and a 7-value enum,
            // for example, this makes 14 calls.
            int numberOfFlowDirection = this.InterfaceLoader.NumberOfFlowDirection;
            for (int i = 0; i < numberOfFlowDirection; i++)
            {
                for (uint j = 0; j < this.NumberOfFrames; ++j)
                {
                    // Loop counters are cast to the direction and frame size enums, so their
                    // numbering must match the grid positions.
                    this.RegisterWrapperInstance(this.InterfaceLoader.GetRfc2544FrameLossStatisticListInstance((Rfc2544FlowDirection)i, (Rfc2544UserFrameSize)j));
                }
            }
        }

        private double GetTestTimeMax()
        {
            // The member name string must match the configuration member exactly. The boxed result
            // is cast to double.
            return (double)GetRfc2544FrameLossTestConfigurationClone().GetMemberMaxValue("Duration");
        }

        private double GetTestTimeMin()
        {
            // Lower bound of Duration from the same member metadata.
            return (double)GetRfc2544FrameLossTestConfigurationClone().GetMemberMinValue("Duration");
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetTestTimeDisplayState()
        {
            // The instrument's state for Duration is cast straight to the UI DisplayState enum, so
            // the two enums must share numbering.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossTestConfigurationClone().GetMemberState("Duration"));
            return displayState;
        }

        private double GetTestTime()
        {
            // Reads Duration from the clone or live configuration on each request.
            return GetRfc2544FrameLossTestConfigurationClone().Duration;
        }

        private IBandwidthRate GetMaximumRateMax()
        {
            // The max value is returned as an object and cast to IBandwidthRate; another type
            // would throw InvalidCastException.
            return (IBandwidthRate)GetRfc2544FrameLossConfigurationClone().GetMemberMaxValue("MaximumRate");
        }

        private IBandwidthRate GetMaximumRateMin()
        {
            // Lower bound of the local maximum rate.
            return (IBandwidthRate)GetRfc2544FrameLossConfigurationClone().GetMemberMinValue("MaximumRate");
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetMaximumRateDisplayState()
        {
            // Local maximum rate member state cast to DisplayState.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossConfigurationClone().GetMemberState("MaximumRate"));
            return displayState;
        }

        private IBandwidthRate GetMaximumRate()
        {
            // Value comes from the configuration's GetMaximumRate method rather than a property.
            return GetRfc2544FrameLossConfigurationClone().GetMaximumRate();
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetFramesCountRxDisplayState()
        {
            // Display state is taken from a member state of the local flow statistic.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FlowStatisticClone().GetMemberState("TxFrameCount"));
            return displayState;
        }

        private long GetFramesCountRx()
        {
            // The TotalCount of the receive counter is cast to long for the Int64 element.
            return (long)GetRfc2544FlowStatisticClone().RxFrameCount.TotalCount;
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetFramesCountTxDisplayState()
        {
            // Display state is taken from a member state of the local flow statistic.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FlowStatisticClone().GetMemberState("RxFrameCount"));
            return displayState;
        }

        private long GetFramesCountTx()
        {
            // Transmit counter total cast to long.
            return (long)GetRfc2544FlowStatisticClone().TxFrameCount.TotalCount;
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetFramesCountRemoteRxDisplayState()
        {
            // Display state is taken from the remote flow statistic.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FlowStatisticRemoteClone().GetMemberState("TxFrameCount"));
            return displayState;
        }

        private long GetFramesCountRemoteRx()
        {
            // Remote receive total cast to long.
            return (long)GetRfc2544FlowStatisticRemoteClone().RxFrameCount.TotalCount;
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetFramesCountRemoteTxDisplayState()
        {
            // Display state is taken from the remote flow statistic.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FlowStatisticRemoteClone().GetMemberState("RxFrameCount"));
            return displayState;
        }

        private long GetFramesCountRemoteTx()
        {
            // Remote transmit total cast to long.
            return (long)GetRfc2544FlowStatisticRemoteClone().TxFrameCount.TotalCount;
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetTestStateDisplayState()
        {
            // Visibility of the test state text follows the "TestState" member state.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossTestStatisticClone().GetMemberState("TestState"));
            return displayState;
        }

        private string GetTestState()
        {
            // The enum name produced by ToString is the lookup key, so renaming an enum member
            // changes which localized text is found.
            return this.StringLoader.GetTestStateItem(GetRfc2544FrameLossTestStatisticClone().TestState.ToString());
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetStatusMessageDisplayState()
        {
            // Uses the TestState member state, so the status message shows or hides together with
            // the test state.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossTestStatisticClone().GetMemberState("TestState"));
            return displayState;
        }

        private string GetStatusMessage()
        {
            // StatusMessage's ToString text is the key for the localized message.
            return StringLoader.GetStatusMessageItem(GetRfc2544FrameLossTestStatisticClone().StatusMessage.ToString());
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetCurrentStepDisplayState()
        {
            // Current step visibility follows the "CurrentStep" member.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossTestStatisticClone().GetMemberState("CurrentStep"));
            return displayState;
        }

        private int GetCurrentStep()
        {
            // Read directly as int for the Int32 element.
            return GetRfc2544FrameLossTestStatisticClone().CurrentStep;
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetCurrentFrameSizeState()
        {
            // Frame size visibility follows "CurrentFrameIdx".
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossTestStatisticClone().GetMemberState("CurrentFrameIdx"));
            return displayState;
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetElapsedTimeDisplayState()
        {
            // Elapsed time visibility follows the "ElapsedTime" member.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossTestStatisticClone().GetMemberState("ElapsedTime"));
            return displayState;
        }

        private TimeSpan GetElapsedTime()
        {
            // ElapsedTime is reached through the concrete Rfc.Instrument class, so an object of
            // any other type throws InvalidCastException here.
            return ((Rfc.Instrument.Rfc2544FrameLossTestStatistic)GetRfc2544FrameLossTestStatisticClone()).ElapsedTime;
        }

        private Rfc2544UserFrameSize GetCurrentFrameSize()
        {
            // The index is cast straight to Rfc2544UserFrameSize, so index numbering must match
            // the enum's values.
            return (Rfc2544UserFrameSize)GetRfc2544FrameLossTestStatisticClone().CurrentFrameIdx;
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetDisplayedStepDisplayStateFlow1()
        {
            // State of "StepRatesFlow1" controls the Flow1 step list only.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossTestStatisticClone().GetMemberState("StepRatesFlow1"));
            return displayState;
        }

        #region Results DisplayState and Value Callback per FrameSize and FlowDirection

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow1FrameSize1()
        {
            // Result state is the whole list object's state via GetObjectState, not a single
            // member state.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetObjectState());
        }

        /// <summary>
        /// Returns the whole statistic list for Flow1 at the first frame size; the result element
        /// reads its values from it.
        /// </summary>
        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow1FrameSize1()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow1FrameSize2()
        {
            // Same pattern for Flow1 at the second frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow1FrameSize2()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow1FrameSize3()
        {
            // Flow1, third frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow1FrameSize3()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow1FrameSize4()
        {
            // Flow1, fourth frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow1FrameSize4()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow1FrameSize5()
        {
            // Flow1, fifth frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow1FrameSize5()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow1FrameSize6()
        {
            // Flow1, sixth frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow1FrameSize6()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow1FrameSize7()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7).GetObjectState());
        }

        /// <summary>
        /// Flow1, seventh and last bound frame size.
        /// </summary>
        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow1FrameSize7()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
        }

        private IBandwidthRate GetMaximumRateRemoteMax()
        {
            // Upper bound of the remote maximum rate from the remote configuration's "MaximumRate"
            // member.
            return (IBandwidthRate)GetRfc2544FrameLossConfigurationRemoteClone().GetMemberMaxValue("MaximumRate");
        }

        private IBandwidthRate GetMaximumRateRemoteMin()
        {
            // Lower bound of the remote maximum rate.
            return (IBandwidthRate)GetRfc2544FrameLossConfigurationRemoteClone().GetMemberMinValue("MaximumRate");
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetMaximumRateRemoteDisplayState()
        {
            // Remote maximum rate member state cast to DisplayState.
            Ralsanex.Protocol.Services.UI.Controls.DisplayState displayState = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossConfigurationRemoteClone().GetMemberState("MaximumRate"));
            return displayState;
        }

        private IBandwidthRate GetMaximumRateRemote()
        {
            // Remote value via the remote configuration's GetMaximumRate.
            return GetRfc2544FrameLossConfigurationRemoteClone().GetMaximumRate();
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow2FrameSize1()
        {
            // Flow2 result state for the first frame size, using the same whole-object state as
            // Flow1.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetObjectState());
        }

        /// <summary>
        /// Flow2 statistic list for the first frame size.
        /// </summary>
        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow2FrameSize1()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow2FrameSize2()
        {
            // Flow2, second frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow2FrameSize2()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow2FrameSize3()
        {
            // Flow2, third frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow2FrameSize3()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow2FrameSize4()
        {
            // Flow2, fourth frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow2FrameSize4()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow2FrameSize5()
        {
            // Flow2, fifth frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow2FrameSize5()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow2FrameSize6()
        {
            // Flow2, sixth frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow2FrameSize6()
        {
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
        }

        private Ralsanex.Protocol.Services.UI.Controls.DisplayState GetRfc2544ResultsStateFlow2FrameSize7()
        {
            // Flow2, seventh frame size.
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7).GetObjectState());
        }

        private IRFC2544FrameLossStatisticList GetRfc2544ResultValueFlow2FrameSize7()
        {
            // Returns the Flow2 list for the seventh frame size, the last position bound in
            // OnInitialize.
            return this.GetRfc2544FrameLossStatisticListClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
        }

        #endregion Results DisplayState and Value Callback

        #region Set Methods

        /// <summary>
        /// Sets the test time.
        /// </summary>
        /// <param name="setterArgs">
        /// The setter Args.
        /// </param>
        private void SetTestTime(ISetterArgs setterArgs)
        {
            // The setter args must carry a double; any other SetterArgs type throws
            // InvalidCastException.
            var args = (SetterArgs<double>)setterArgs;
            // Writes go to the live test configuration, not the clone used for reading.
            InterfaceLoader.Rfc2544FrameLossTestConfigurationInstance.Duration = args.Value;
        }

        /// <summary>
        /// Sets the Rfc2544 Maximum Rate.
        /// </summary>
        /// <param name="bandwidthUnit">
        /// The bandwidth Unit.
        /// </param>
        /// <param name="bandwidthValue">
        /// The bandwidth Value.
        /// </param>
        private void SetMaximumRate(EBandwidthRate bandwidthUnit, double bandwidthValue)
        {
            // With no confirmation manager, the write proceeds without asking.
            bool confirm = true;
            if (m_maximumRate.OperationConfirmationManager != null)
            {
                // A confirmation manager can veto the change; false skips the instrument call.
                confirm = m_maximumRate.OperationConfirmationManager.GetConfirmation();
            }

            if (confirm)
            {
                try
                {
                    // Writes unit and value together to the live local configuration.
                    InterfaceLoader.Rfc2544FrameLossConfigurationInstance.SetMaximumRate(bandwidthUnit, bandwidthValue);
                }
                catch (System.Runtime.InteropServices.COMException exc)
                {
                    // COM failures are converted to the framework's exception type and rethrown
                    // through Guard.Throw.
                    Guard.Throw(ComExceptionConverterService.Convert(exc));
                }
            }
            else
            {
                // When the change is declined, nothing is written and a model change is raised, so
                // listeners re-read the current value.
                OnModelChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the Rfc2544 RemoteMaximum Rate on directionFlow 2.
        /// </summary>
        /// <param name="bandwidthRateUnit">
        /// The bandwidth unit.
        /// </param>
        /// <param name="bandwidthValue">
        /// The bandwidth value.
        /// </param>
        private void SetMaximumRateRemote(EBandwidthRate bandwidthRateUnit, double bandwidthValue)
        {
            // Same confirm-then-write flow as SetMaximumRate, but for the remote element and
            // configuration.
            bool confirm = true;
            if (m_maximumRateRemote.OperationConfirmationManager != null)
            {
                // The remote element's own confirmation manager decides.
                confirm = m_maximumRateRemote.OperationConfirmationManager.GetConfirmation();
            }

            if (confirm)
            {
                try
                {
                    // Writes to the live remote configuration.
                    InterfaceLoader.Rfc2544FrameLossConfigurationRemoteInstance.SetMaximumRate(bandwidthRateUnit, bandwidthValue);
                }
                catch (System.Runtime.InteropServices.COMException exc)
                {
                    // COM failures are converted and rethrown, as for the local rate.
                    Guard.Throw(ComExceptionConverterService.Convert(exc));
                }
            }
            else
            {
                // Declined edits raise a model change without writing anything.
                OnModelChanged(EventArgs.Empty);
            }
        }

        #endregion Set Methods

        #endregion Methods
    }
}
