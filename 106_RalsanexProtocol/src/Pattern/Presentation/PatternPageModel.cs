/*
 * Connects a pattern-test page to the instrument. The constructor creates fifteen model elements,
 * LoadStrings labels them, and OnInitialize wires them to setter callbacks that write to the
 * instrument and to getter callbacks that read back value, range and display state. OnConnect
 * registers five instrument interfaces from the interface loader, two of them with callbacks that
 * fill the choice lists for pattern and error type. Reads go through clones obtained with
 * GetCloneForWrapper and fall back to the live instance when no clone is returned, while every
 * setter writes straight to the live instance. The user-pattern members are addressed by the
 * current user-pattern index, so that index decides which pattern slot is read or written.
 */
namespace Ralsanex.Protocol.Pattern.Presentation
{
    using Ralsanex.Protocol.Capability.FrameworkTypes;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Services.UI.Controls;

    /// <summary>
    /// The generic arguments fix the types behind StringLoader and InterfaceLoader, which the
    /// members below use for labels, list items and instrument access.
    /// </summary>
    public class PatternPageModel : InstrumentPageModel<IPatternStringLoader, IPatternInterfaceLoader>
    {
        /// <summary>
        /// Choice list of test patterns; its items come from LoadPatternConfigurationTx and its
        /// selection is read through GetPatternSelectedValue.
        /// </summary>
        private ListValueModelElement<EPattern> m_testPattern;
        private Int32ModelElement m_userPattern;
        /// <summary>
        /// Selects which user-pattern slot the UserPattern element reads, writes and takes its
        /// range from.
        /// </summary>
        private Int32ModelElement m_currentUserPatternIndex;
        private BoolModelElement m_invertPatternStatus;
        /// <summary>
        /// Filled with the error types the injection interface offers for manual mode; it is a
        /// separate list from the automated one because each generation mode is queried for its own
        /// available types.
        /// </summary>
        private ListValueModelElement<EPatternErrorType> m_manualErrorInjectionType;
        private ListValueModelElement<EPatternErrorType> m_autoErrorInjectionType;
        private Int32ModelElement m_amountOfManualErrors;
        private DoubleModelElement m_automatedErrorRate;
        private BitErrorModelElement m_errorBitError;
        /// <summary>
        /// Pattern-loss alarm, read from the receive statistics rather than set by the user.
        /// </summary>
        private AlarmModelElement m_alarmPatternLoss;
        private ActionModelElement m_sendManualError;
        /// <summary>
        /// Verdict derived from the threshold-crossing indication of the threshold statistics
        /// interface.
        /// </summary>
        private ValueModelElement<ResultStatus> m_bitErrorVerdict;
        private BitErrorModelElement m_mismatch0;
        private BitErrorModelElement m_mismatch1;
        private AlarmModelElement m_noTraffic;

        public PatternPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID,
            IPatternStringLoader stringLoader,
            IConfigurationLoader<PatternPageModel, ProtocolInstrument> configurationLoader,
            IPatternInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element gets the same clone access key from the base class, and all of them
            // exist before the configuration loader below runs.
            this.m_testPattern = new ListValueModelElement<EPattern>(true, this.m_cloneAccessKey);
            this.m_userPattern = new Int32ModelElement(true, this.m_cloneAccessKey);
            this.m_currentUserPatternIndex = new Int32ModelElement(true, this.m_cloneAccessKey);
            this.m_invertPatternStatus = new BoolModelElement(true, this.m_cloneAccessKey);
            this.m_manualErrorInjectionType = new ListValueModelElement<EPatternErrorType>(true, this.m_cloneAccessKey);
            this.m_autoErrorInjectionType = new ListValueModelElement<EPatternErrorType>(true, this.m_cloneAccessKey);
            this.m_amountOfManualErrors = new Int32ModelElement(true, this.m_cloneAccessKey);
            this.m_automatedErrorRate = new DoubleModelElement(true, this.m_cloneAccessKey);
            this.m_errorBitError = new BitErrorModelElement(true, this.m_cloneAccessKey);
            this.m_alarmPatternLoss = new AlarmModelElement(true, this.m_cloneAccessKey);
            this.m_sendManualError = new ActionModelElement(true, this.m_cloneAccessKey);
            this.m_bitErrorVerdict = new ValueModelElement<ResultStatus>(true, this.m_cloneAccessKey);
            this.m_mismatch0 = new BitErrorModelElement(true, this.m_cloneAccessKey);
            this.m_mismatch1 = new BitErrorModelElement(true, this.m_cloneAccessKey);
            this.m_noTraffic = new AlarmModelElement(true, this.m_cloneAccessKey);

            // A null configuration loader skips configuration. When present it runs last in the
            // constructor, so it receives a page whose elements are all created.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        public IListValueModelElement TestPattern
        {
            get { return this.m_testPattern; }
        }

        /// <summary>
        /// Exposed as a string range element even though the backing element is an
        /// Int32ModelElement; UserPattern, AmountOfManualErrors and AutomatedErrorRate are exposed
        /// the same way.
        /// </summary>
        public IRangeValueModelElement<string> CurrentUserPatternIndex
        {
            get { return this.m_currentUserPatternIndex; }
        }

        public IRangeValueModelElement<string> UserPattern
        {
            get { return this.m_userPattern; }
        }

        /// <summary>
        /// InvertPattern and InvertPatternTyped return the same element under two interfaces, so a
        /// change made through one is seen through the other.
        /// </summary>
        public IRangeValueModelElement<bool> InvertPattern
        {
            get { return this.m_invertPatternStatus; }
        }

        public IValueModelElement<bool> InvertPatternTyped
        {
            get { return this.m_invertPatternStatus; }
        }

        public IListValueModelElement AutoErrorInjectionType
        {
            get { return this.m_autoErrorInjectionType; }
        }

        public IRangeValueModelElement<string> AmountOfManualErrors
        {
            get { return this.m_amountOfManualErrors; }
        }

        public IRangeValueModelElement<string> AutomatedErrorRate
        {
            get { return this.m_automatedErrorRate; }
        }

        /// <summary>
        /// Bit error element carrying both a count label and a rate label, set in LoadStrings.
        /// </summary>
        public IErrorModelElement BitError
        {
            get { return this.m_errorBitError; }
        }

        public IAlarmModelElement PatternLoss
        {
            get { return this.m_alarmPatternLoss; }
        }

        /// <summary>
        /// Action element; triggering it sends one manual error through SendActionManualError.
        /// </summary>
        public IActionModelElement ManualErrorAction
        {
            get { return this.m_sendManualError; }
        }

        public IValueModelElement<ResultStatus> BitErrorVerdict
        {
            get { return this.m_bitErrorVerdict; }
        }

        public IErrorModelElement Mismatch0
        {
            get { return this.m_mismatch0; }
        }

        public IErrorModelElement Mismatch1
        {
            get { return this.m_mismatch1; }
        }

        public IAlarmModelElement NoTraffic
        {
            get { return this.m_noTraffic; }
        }

        /// <summary>
        /// Builds the pattern list from the patterns the transmit configuration reports as
        /// available, turning each into a display item with GetPatternTypeItem.
        /// </summary>
        private void LoadPatternConfigurationTx()
        {
            this.m_testPattern.FillFromList(this.GetPatternConfigurationTxClone().GetAvailablePatterns(), this.StringLoader.GetPatternTypeItem);
        }

        private void LoadPatternInjection()
        {
            // One clone serves both queries, so both lists are built from the same injection
            // object.
            var patternInjection = this.GetPatternInjectionClone();
            this.m_manualErrorInjectionType.FillFromList(patternInjection.GetAvailableErrorTypes(EErrorGenerationMode.ErrorGenerationModeManual), this.StringLoader.GetPatternErrorTypeItem);
            this.m_autoErrorInjectionType.FillFromList(patternInjection.GetAvailableErrorTypes(EErrorGenerationMode.ErrorGenerationModeAutomated), this.StringLoader.GetPatternErrorTypeItem);
        }

        /// <summary>
        /// Returns the clone GetCloneForWrapper gives for the live transmit-configuration instance,
        /// or the live instance itself when that result is null, so readers still get an object
        /// while no clone is held.
        /// </summary>
        private IPatternConfigurationTx GetPatternConfigurationTxClone()
        {
            IPatternConfigurationTx cloneForWrapper = this.GetCloneForWrapper<IPatternConfigurationTx>(this.InterfaceLoader.PatternConfigurationTxInstance);

            if (cloneForWrapper != null)
            {
                return cloneForWrapper;
            }
            return this.InterfaceLoader.PatternConfigurationTxInstance;
        }

        /// <summary>
        /// Same clone-or-live fallback as GetPatternConfigurationTxClone, for the receive
        /// statistics that feed the errors and alarms.
        /// </summary>
        private IPatternStatisticRx GetPatternStatisticRxClone()
        {
            IPatternStatisticRx cloneForWrapper = this.GetCloneForWrapper<IPatternStatisticRx>(this.InterfaceLoader.PatternStatisticRxInstance);

            if (cloneForWrapper != null)
            {
                return cloneForWrapper;
            }
            return this.InterfaceLoader.PatternStatisticRxInstance;
        }

        /// <summary>
        /// Same clone-or-live fallback, for the error injection interface used by the error-type
        /// lists, amount, rate and send action.
        /// </summary>
        private IPatternInjection GetPatternInjectionClone()
        {
            IPatternInjection cloneForWrapper = this.GetCloneForWrapper<IPatternInjection>(this.InterfaceLoader.PatternInjectionInstance);

            if (cloneForWrapper != null)
            {
                return cloneForWrapper;
            }
            return this.InterfaceLoader.PatternInjectionInstance;
        }

        /// <summary>
        /// Same clone-or-live fallback, for the user-pattern configuration.
        /// </summary>
        private IUserPatternConfiguration GetUserPatternConfigurationClone()
        {
            IUserPatternConfiguration cloneForWrapper = this.GetCloneForWrapper<IUserPatternConfiguration>(this.InterfaceLoader.UserPatternConfigurationInstance);

            if (cloneForWrapper != null)
            {
                return cloneForWrapper;
            }
            return this.InterfaceLoader.UserPatternConfigurationInstance;
        }

        /// <summary>
        /// Same clone-or-live fallback for the threshold statistics; despite the name lacking
        /// Clone, it still prefers the clone.
        /// </summary>
        private IPatternThresholdStatistic GetPatternThresholdStatistic()
        {
            IPatternThresholdStatistic cloneForWrapper = this.GetCloneForWrapper<IPatternThresholdStatistic>(this.InterfaceLoader.PatternThreshodStatisticInstance);

            if (cloneForWrapper != null)
            {
                return cloneForWrapper;
            }
            return this.InterfaceLoader.PatternThreshodStatisticInstance;
        }

        /// <summary>
        /// Calls the base first, then sets the labels. The current index, both error-type lists,
        /// the automated rate and the verdict get no label here.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            this.m_testPattern.SetLabel(this.StringLoader.TestPattern);
            this.m_userPattern.SetLabel(this.StringLoader.UserPattern);
            this.m_invertPatternStatus.SetLabel(this.StringLoader.Invert);
            this.m_errorBitError.SetLabel(this.StringLoader.BitError);
            // The BitError string serves both as the main label and as the count label; only the
            // rate has its own string.
            this.m_errorBitError.SetCountLabel(this.StringLoader.BitError);
            this.m_errorBitError.SetRateLabel(this.StringLoader.BitErrorRate);
            this.m_alarmPatternLoss.SetLabel(this.StringLoader.PatternLoss);
            this.m_amountOfManualErrors.SetLabel(this.StringLoader.BitErrorAmount);
            this.m_sendManualError.SetLabel(this.StringLoader.SendError);
            this.m_mismatch0.SetLabel(this.StringLoader.Mismatch0);
            this.m_mismatch1.SetLabel(this.StringLoader.Mismatch1);
            this.m_noTraffic.SetLabel(this.StringLoader.NoTraffic);
        }

        /// <summary>
        /// Runs the base first, then registers the nine editable elements with the setter each
        /// change is forwarded to. The bit error, mismatch, alarm and verdict elements get no
        /// setter and only receive getter callbacks.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.RegisterModelElement(this.m_testPattern, this.SetSelectedTestPattern);
            this.RegisterModelElement(this.m_userPattern, this.SetUserPattern);
            this.RegisterModelElement(this.m_currentUserPatternIndex, this.SetCurrentUserPatternIndex);
            this.RegisterModelElement(this.m_invertPatternStatus, this.SetInvertPatternStatus); ;
            this.RegisterModelElement(this.m_manualErrorInjectionType, this.SetSelectedManualErrorInjectionType);
            this.RegisterModelElement(this.m_autoErrorInjectionType, this.SetSelectedAutoErrorInjectionType);
            this.RegisterModelElement(this.m_amountOfManualErrors, this.SetAmountOfManualErrors);
            this.RegisterModelElement(this.m_automatedErrorRate, this.SetAutomatedErrorRate);
            this.RegisterModelElement(this.m_sendManualError, this.SendActionManualError);

            // Each element receives a display-state callback plus its value getters, and every
            // getter reads through a clone helper, not through the live instance.
            this.m_testPattern.DisplayStateCallback = new GetDisplayStateCallback(this.GetPatternDisplayState);
            this.m_testPattern.SelectedValueGetterCallback = new GetValueCallback<EPattern>(this.GetPatternSelectedValue);
            // The user-pattern getters depend on the current index: with index 2 they call
            // GetUserPattern(2) and use the member named UserPattern2 for state and range.
            this.m_userPattern.DisplayStateCallback = new GetDisplayStateCallback(this.GetUserPatternDisplayState);
            this.m_userPattern.ValueGetterCallback = new GetValueCallback<int>(this.GetUserPattern);
            this.m_userPattern.MaxGetterCallback = new GetValueCallback<int>(this.GetUserPatternMax);
            this.m_userPattern.MinGetterCallback = new GetValueCallback<int>(this.GetUserPatternMin);
            this.m_currentUserPatternIndex.DisplayStateCallback = new GetDisplayStateCallback(this.GetCurrentUserPatternIndexDisplayState);
            this.m_currentUserPatternIndex.MaxGetterCallback = new GetValueCallback<int>(this.GetCurrentUserPatternIndexMax);
            this.m_currentUserPatternIndex.MinGetterCallback = new GetValueCallback<int>(this.GetCurrentUserPatternIndexMin);
            this.m_currentUserPatternIndex.ValueGetterCallback = new GetValueCallback<int>(this.GetCurrentUserPatternIndex);
            this.m_invertPatternStatus.DisplayStateCallback = new GetDisplayStateCallback(this.GetInvertedPatternStatusDisplayState);
            this.m_invertPatternStatus.ValueGetterCallback = new GetValueCallback<bool>(this.GetInvertedPatternStatus);

            // Both error-type lists read their selection from the same injection interface, told
            // apart only by the generation mode passed to GetErrorType.
            this.m_manualErrorInjectionType.DisplayStateCallback = new GetDisplayStateCallback(this.GetManualErrorInjectionTypeDisplayState);
            this.m_manualErrorInjectionType.SelectedValueGetterCallback = new GetValueCallback<EPatternErrorType>(this.GetManualErrorInjectionTypeSelectedValue);
            this.m_autoErrorInjectionType.DisplayStateCallback = new GetDisplayStateCallback(this.GetAutoErrorInjectionTypeDisplayState);
            this.m_autoErrorInjectionType.SelectedValueGetterCallback = new GetValueCallback<EPatternErrorType>(this.GetAutoErrorInjectionType);
            this.m_amountOfManualErrors.DisplayStateCallback = new GetDisplayStateCallback(this.GetAmountOfManualErrorsDisplayState);
            this.m_amountOfManualErrors.MaxGetterCallback = new GetValueCallback<int>(this.GetAmountOfManualErrorsMax);
            this.m_amountOfManualErrors.MinGetterCallback = new GetValueCallback<int>(this.GetAmountOfManualErrorsMin);
            this.m_amountOfManualErrors.ValueGetterCallback = new GetValueCallback<int>(this.GetAmountOfManualErrors);
            this.m_automatedErrorRate.DisplayStateCallback = new GetDisplayStateCallback(this.GetAutomatedErrorRateDisplayState);
            this.m_automatedErrorRate.MaxGetterCallback = new GetValueCallback<double>(this.GetAutomatedErrorRateMax);
            this.m_automatedErrorRate.MinGetterCallback = new GetValueCallback<double>(this.GetAutomatedErrorRateMin);
            this.m_automatedErrorRate.ValueGetterCallback = new GetValueCallback<double>(this.GetAutomatedErrorRate);

            // Error elements take an IError getter and alarm elements an IAlarm getter, both
            // served by the receive statistics.
            this.m_errorBitError.DisplayStateCallback = new GetDisplayStateCallback(this.GetErrorBitErrorDisplayState);
            this.m_errorBitError.ErrorGetterCallback = new GetValueCallback<IError>(this.GetErrorBitError);
            this.m_alarmPatternLoss.DisplayStateCallback = new GetDisplayStateCallback(this.GetAlarmPatternLossDisplayState);
            this.m_alarmPatternLoss.AlarmGetterCallback = new GetValueCallback<IAlarm>(this.GetAlarmPatternLoss);
            // The send action gets only a display state, since it has no value to read back.
            this.m_sendManualError.DisplayStateCallback = new GetDisplayStateCallback(this.GetSendManualErrorDisplayState);
            this.m_bitErrorVerdict.DisplayStateCallback = new GetDisplayStateCallback(this.GetBitErrorVerdictDisplayState);
            this.m_bitErrorVerdict.ValueGetterCallback = new GetValueCallback<ResultStatus>(this.GetBitErrorVerdict);

            this.m_mismatch0.DisplayStateCallback = new GetDisplayStateCallback(this.GetMismatch0DisplayState);
            this.m_mismatch0.ErrorGetterCallback = new GetValueCallback<IError>(this.GetMismatch0);
            this.m_mismatch1.DisplayStateCallback = new GetDisplayStateCallback(this.GetMismatch1DisplayState);
            this.m_mismatch1.ErrorGetterCallback = new GetValueCallback<IError>(this.GetMismatch1);
            this.m_noTraffic.AlarmGetterCallback = new GetValueCallback<IAlarm>(this.GetNoTraffic);
            this.m_noTraffic.DisplayStateCallback = new GetDisplayStateCallback(this.GetNoTrafficDisplayState);
        }

        /// <summary>
        /// Registers the five interfaces after the base connect. Only the transmit configuration
        /// and the injection interface carry a load callback, which fills the pattern list and the
        /// two error-type lists respectively.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            this.RegisterWrapperInstance(this.InterfaceLoader.PatternConfigurationTxInstance, this.LoadPatternConfigurationTx);
            this.RegisterWrapperInstance(this.InterfaceLoader.PatternInjectionInstance, this.LoadPatternInjection);
            this.RegisterWrapperInstance(this.InterfaceLoader.PatternStatisticRxInstance);
            this.RegisterWrapperInstance(this.InterfaceLoader.UserPatternConfigurationInstance);
            this.RegisterWrapperInstance(this.InterfaceLoader.PatternThreshodStatisticInstance);
        }

        private void SetSelectedTestPattern(ISetterArgs setterArgs)
        {
            // The cast requires the element to pass SetterArgs of EPattern; any other args type
            // throws InvalidCastException. The value goes to the live instance, not to a clone.
            var args = (SetterArgs<EPattern>)setterArgs;
            this.InterfaceLoader.PatternConfigurationTxInstance.Pattern = args.Value;
        }

        private void SetSelectedManualErrorInjectionType(ISetterArgs setterArgs)
        {
            // Both error-type setters call SetErrorType on the live injection instance; only the
            // mode argument differs between them.
            var args = (SetterArgs<EPatternErrorType>)setterArgs;
            this.InterfaceLoader.PatternInjectionInstance.SetErrorType(EErrorGenerationMode.ErrorGenerationModeManual, args.Value);
        }

        private void SetSelectedAutoErrorInjectionType(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<EPatternErrorType>)setterArgs;
            this.InterfaceLoader.PatternInjectionInstance.SetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated, args.Value);
        }

        /// <summary>
        /// The slot index comes from the index element's own value, so the new value goes to the
        /// slot that element holds; for example, index 1 and value 255 call SetUserPattern(1, 255).
        /// </summary>
        private void SetUserPattern(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            this.InterfaceLoader.UserPatternConfigurationInstance.SetUserPattern(this.m_currentUserPatternIndex.GetValue(), args.Value);
        }

        /// <summary>
        /// Changing the index changes which UserPatternN member the user-pattern getters query from
        /// then on.
        /// </summary>
        private void SetCurrentUserPatternIndex(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            this.InterfaceLoader.PatternConfigurationTxInstance.CurrentUserPatternIndex = args.Value;
        }

        private void SetInvertPatternStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<bool>)setterArgs;
            this.InterfaceLoader.PatternConfigurationTxInstance.InvertedPatternStatus = args.Value;
        }

        /// <summary>
        /// The amount is not checked here against the bounds that GetAmountOfManualErrorsMin and
        /// GetAmountOfManualErrorsMax report.
        /// </summary>
        private void SetAmountOfManualErrors(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<int>)setterArgs;
            this.InterfaceLoader.PatternInjectionInstance.AmountOfManualErrors = args.Value;
        }
        
        private void SetAutomatedErrorRate(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<double>)setterArgs;
            this.InterfaceLoader.PatternInjectionInstance.AutomatedErrorRate = args.Value;
        }

        /// <summary>
        /// The setter args carry no value for an action and are not read.
        /// </summary>
        private void SendActionManualError(ISetterArgs setterArgs)
        {
            this.InterfaceLoader.PatternInjectionInstance.SendManualError();
        }
        
        /// <summary>
        /// The verdict's display state and its value come from the same threshold-crossing
        /// indication for the key Bit, cast here to DisplayState and below to ResultStatus, so the
        /// same number is read as a member of each enum.
        /// </summary>
        private DisplayState GetBitErrorVerdictDisplayState()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(this.GetPatternThresholdStatistic().GetThresholdCrossingIndication("Bit"));
        }
        
        private ResultStatus GetBitErrorVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(this.GetPatternThresholdStatistic().GetThresholdCrossingIndication("Bit"));
        }

        /// <summary>
        /// Display state is looked up on the injection clone by the member name SendManualError.
        /// </summary>
        private DisplayState GetSendManualErrorDisplayState()
        {
            return (DisplayState)(this.GetPatternInjectionClone().GetMemberState("SendManualError"));
        }

        /// <summary>
        /// The range bounds come from the member metadata under the name AutomatedErrorRate, and
        /// the cast turns them into double for the element.
        /// </summary>
        private double GetAutomatedErrorRateMax()
        {
            return (double)this.GetPatternInjectionClone().GetMemberMaxValue("AutomatedErrorRate");
        }
        
        private double GetAutomatedErrorRateMin()
        {
            return (double)this.GetPatternInjectionClone().GetMemberMinValue("AutomatedErrorRate");
        }
        
        /// <summary>
        /// Reads the rate from the clone, so right after SetAutomatedErrorRate it shows the live
        /// value only once the clone carries it.
        /// </summary>
        private double GetAutomatedErrorRate()
        {
            return this.GetPatternInjectionClone().AutomatedErrorRate;
        }
        
        private DisplayState GetAutomatedErrorRateDisplayState()
        {
            return (DisplayState)(this.GetPatternInjectionClone().GetMemberState("AutomatedErrorRate"));
        }

        private EPatternErrorType GetAutoErrorInjectionType()
        {
            return this.GetPatternInjectionClone().GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated);
        }
        
        /// <summary>
        /// The state member names AutomatedErrorType and ManualErrorType differ from the element
        /// and property names, so a renaming on one side must be matched on the other.
        /// </summary>
        private DisplayState GetAutoErrorInjectionTypeDisplayState()
        {
            return (DisplayState)(this.GetPatternInjectionClone().GetMemberState("AutomatedErrorType"));
        }
        
        /// <summary>
        /// The bounds for the manual error count are taken from the member AmountOfManualErrors and
        /// cast to int.
        /// </summary>
        private int GetAmountOfManualErrorsMax()
        {
            return (int)this.GetPatternInjectionClone().GetMemberMaxValue("AmountOfManualErrors");
        }
        
        private int GetAmountOfManualErrorsMin()
        {
            return (int)this.GetPatternInjectionClone().GetMemberMinValue("AmountOfManualErrors");
        }
        
        private int GetAmountOfManualErrors()
        {
            return this.GetPatternInjectionClone().AmountOfManualErrors;
        }
        
        private DisplayState GetAmountOfManualErrorsDisplayState()
        {
            return (DisplayState)(this.GetPatternInjectionClone().GetMemberState("AmountOfManualErrors"));
        }

        /// <summary>
        /// Reads the manual-mode selection; the automated list uses GetAutoErrorInjectionType with
        /// the other mode.
        /// </summary>
        private EPatternErrorType GetManualErrorInjectionTypeSelectedValue()
        {
            return this.GetPatternInjectionClone().GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual);
        }
        
        private DisplayState GetManualErrorInjectionTypeDisplayState()
        {
            return (DisplayState)(this.GetPatternInjectionClone().GetMemberState("ManualErrorType"));
        }

        /// <summary>
        /// Builds the member name from the current index, for example index 0 gives UserPattern0,
        /// so each user-pattern slot has its own display state.
        /// </summary>
        private DisplayState GetUserPatternDisplayState()
        {
            int userPatternId = this.GetCurrentUserPatternIndex();
            string memberName = string.Format("UserPattern{0}", userPatternId);
            return (DisplayState)(this.GetUserPatternConfigurationClone().GetMemberState(memberName));
        }
        
        /// <summary>
        /// Reads the pattern stored in the slot the transmit configuration currently points to.
        /// </summary>
        private int GetUserPattern()
        {
            return this.GetUserPatternConfigurationClone().GetUserPattern(this.GetCurrentUserPatternIndex());
        }
        
        /// <summary>
        /// The bounds are looked up per slot under the same UserPatternN name, so different slots
        /// can report different ranges.
        /// </summary>
        private int GetUserPatternMax()
        {
            int userPatternId = this.GetCurrentUserPatternIndex();
            string memberName = string.Format("UserPattern{0}", userPatternId);
            return (int)this.GetUserPatternConfigurationClone().GetMemberMaxValue(memberName);
        }
        
        private int GetUserPatternMin()
        {
            int userPatternId = this.GetCurrentUserPatternIndex();
            string memberName = string.Format("UserPattern{0}", userPatternId);
            return (int)this.GetUserPatternConfigurationClone().GetMemberMinValue(memberName);
        }
        
        /// <summary>
        /// Inversion is read from and written to the transmit configuration, next to the pattern
        /// itself.
        /// </summary>
        private bool GetInvertedPatternStatus()
        {
            return this.GetPatternConfigurationTxClone().InvertedPatternStatus;
        }
        
        private DisplayState GetInvertedPatternStatusDisplayState()
        {
            return (DisplayState)(this.GetPatternConfigurationTxClone().GetMemberState("InvertedPatternStatus"));
        }
        
        /// <summary>
        /// Bounds for the slot index come from the member CurrentUserPatternIndex and limit which
        /// UserPatternN names the getters can build.
        /// </summary>
        private int GetCurrentUserPatternIndexMax()
        {
            return (int)this.GetPatternConfigurationTxClone().GetMemberMaxValue("CurrentUserPatternIndex");
        }
        
        private int GetCurrentUserPatternIndexMin()
        {
            return (int)this.GetPatternConfigurationTxClone().GetMemberMinValue("CurrentUserPatternIndex");
        }
        
        /// <summary>
        /// Shared by the index element and by all user-pattern getters, which build their member
        /// names from this value.
        /// </summary>
        private int GetCurrentUserPatternIndex()
        {
            return this.GetPatternConfigurationTxClone().CurrentUserPatternIndex;
        }
        
        private DisplayState GetCurrentUserPatternIndexDisplayState()
        {
            return (DisplayState)(this.GetPatternConfigurationTxClone().GetMemberState("CurrentUserPatternIndex"));
        }
        
        /// <summary>
        /// Selected pattern as the transmit configuration reports it, matched against the items
        /// LoadPatternConfigurationTx put in the list.
        /// </summary>
        private EPattern GetPatternSelectedValue()
        {
            return this.GetPatternConfigurationTxClone().Pattern;
        }
        
        private DisplayState GetPatternDisplayState()
        {
            return (DisplayState)(this.GetPatternConfigurationTxClone().GetMemberState("Pattern"));
        }
        
        /// <summary>
        /// Pattern loss maps to the alarm type PatternAlarmTypeLss and to the state member
        /// AlarmLss.
        /// </summary>
        private IAlarm GetAlarmPatternLoss()
        {
            return this.GetPatternStatisticRxClone().GetAlarm(EPatternAlarmType.PatternAlarmTypeLss);
        }
        
        private DisplayState GetAlarmPatternLossDisplayState()
        {
            return (DisplayState)(this.GetPatternStatisticRxClone().GetMemberState("AlarmLss"));
        }
        
        /// <summary>
        /// The bit error uses the same EPatternErrorType enumeration as the injection lists, here
        /// as a key into the receive statistics.
        /// </summary>
        private IError GetErrorBitError()
        {
            return this.GetPatternStatisticRxClone().GetError(EPatternErrorType.PatternErrorTypeBitError);
        }
        
        /// <summary>
        /// The state member is ErrorBitError, not the enum name.
        /// </summary>
        private DisplayState GetErrorBitErrorDisplayState()
        {
            return (DisplayState)(this.GetPatternStatisticRxClone().GetMemberState("ErrorBitError"));
        }

        /// <summary>
        /// The two mismatch counters differ only in their error type, PatternErrorTypeBitMismatch0
        /// or PatternErrorTypeBitMismatch1, and in their state member names.
        /// </summary>
        private IError GetMismatch0()
        {
            return this.GetPatternStatisticRxClone().GetError(EPatternErrorType.PatternErrorTypeBitMismatch0);
        }
        
        private DisplayState GetMismatch0DisplayState()
        {
            return (DisplayState)(this.GetPatternStatisticRxClone().GetMemberState("ErrorMismatch0"));
        }

        private IError GetMismatch1()
        {
            return this.GetPatternStatisticRxClone().GetError(EPatternErrorType.PatternErrorTypeBitMismatch1);
        }
        
        private DisplayState GetMismatch1DisplayState()
        {
            return (DisplayState)(this.GetPatternStatisticRxClone().GetMemberState("ErrorMismatch1"));
        }

        /// <summary>
        /// The no-traffic alarm comes from the same receive statistics as pattern loss, keyed by
        /// PatternAlarmTypeNoTraffic.
        /// </summary>
        private IAlarm GetNoTraffic()
        {
            return this.GetPatternStatisticRxClone().GetAlarm(EPatternAlarmType.PatternAlarmTypeNoTraffic);
        }
        
        /// <summary>
        /// Display state for the no-traffic alarm, looked up under the member name AlarmNoTraffic.
        /// </summary>
        private DisplayState GetNoTrafficDisplayState()
        {
            return (DisplayState)(this.GetPatternStatisticRxClone().GetMemberState("AlarmNoTraffic"));
        }
    }
}
