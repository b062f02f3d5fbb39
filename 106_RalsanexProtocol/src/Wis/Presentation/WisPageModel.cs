/*
 * Exposes a WIS instrument's alarms, bit errors, J0/J1 traces, path signal label and PLM/UNEQ
 * monitoring switch as model elements a page can bind to. The constructor builds every element,
 * OnInitialize attaches each one to private getter and setter callbacks, and OnConnect registers
 * the wrapper instances the interface loader provides. Getters read through GetCloneForWrapper and
 * fall back to the live instance when no clone is returned, while setters write to the live
 * instances. WisAvailable follows connect and disconnect, and RequestToNotifyWisAvailabilityChange
 * raises a model-changed notification, marshalled through Invokable when one is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Wis.Presentation
{
    /// <summary>
    /// Provides member values, data and methods for WIS.
    /// </summary>
    public class WisPageModel : InstrumentPageModel<IWisStringLoader, IWisInterfaceLoader>
    {
        /// <summary>
        /// Alarm elements; each gets its alarm and display state from the WIS statistic Rx
        /// interface through callbacks assigned in OnInitialize, and none of them has a setter.
        /// </summary>
        private readonly AlarmModelElement m_alarmSef;
        private readonly AlarmModelElement m_alarmLof;
        private readonly AlarmModelElement m_alarmAisL;
        private readonly AlarmModelElement m_alarmRdiL;
        private readonly AlarmModelElement m_alarmAisP;
        private readonly AlarmModelElement m_alarmRdiP;
        private readonly AlarmModelElement m_alarmLcdP;
        private readonly AlarmModelElement m_alarmLopP;
        private readonly AlarmModelElement m_alarmPlmP;
        private readonly AlarmModelElement m_alarmUneqP;
        private readonly AlarmModelElement m_alarmErdiP;
        private readonly AlarmModelElement m_alarmLinkWis;
        /// <summary>
        /// Bit error elements, read from the statistic Rx interface's GetError with the matching
        /// EWisErrorType.
        /// </summary>
        private readonly BitErrorModelElement m_errorB1;
        private readonly BitErrorModelElement m_errorB2;
        private readonly BitErrorModelElement m_errorB3;
        private readonly BitErrorModelElement m_errorReil;
        private readonly BitErrorModelElement m_errorReiP;

        /// <summary>
        /// Selectable path signal label to send; its choices are filled by LoadWisOhInjection once
        /// the OH injection wrapper is registered in OnConnect, and a chosen value is written by
        /// SetPathSignalLabel.
        /// </summary>
        private ListValueModelElement<EPathSignalLabel> m_pathSignalLabel;

        /// <summary>
        /// Writable traces handled as Base64 strings, with value, min and max read from the
        /// injection interface and writes going through SetJ0Trace and SetJ1Trace.
        /// </summary>
        private RangeValueModelElement<string> m_j0Trace;
        private RangeValueModelElement<string> m_j1Trace;
        /// <summary>
        /// Received counterparts of the label and traces; no setter is registered for them, so they
        /// only show what the Rx interfaces report.
        /// </summary>
        private RangeValueModelElement<EPathSignalLabel> m_receivedPathSignalLabel;
        private RangeValueModelElement<string> m_receivedJ0Trace;
        private RangeValueModelElement<string> m_receivedJ1Trace;
        /// <summary>
        /// Set at the end of OnInitialize so the registration and callback wiring there run at most
        /// once per instance.
        /// </summary>
        private bool m_status;

        /// <summary>
        /// Bool switch that writes PlmUneqMonitoringStatus on the injection Rx interface and reads
        /// it back from the clone of that interface.
        /// </summary>
        private BoolModelElement m_plmUneqMonitoringStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="WisPageModel"/> class.
        /// </summary>
        /// <param name="exceptionObserver">The exception observer.</param>
        /// <param name="pageModelID">The unique page model identifier.</param>
        /// <param name="stringLoader">The string loader.</param>
        /// <param name="configurationLoader">The configuration loader.</param>
        /// <param name="interfaceLoader">The interface loader.</param>
        public WisPageModel([NotNull] IExceptionObserver exceptionObserver, PageModelID pageModelID, [NotNull] IWisStringLoader stringLoader,
            [CanBeNull] IConfigurationLoader<WisPageModel, ProtocolInstrument> configurationLoader, [NotNull] IWisInterfaceLoader interfaceLoader) :
            base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            DisableConnectDisconnect();

            // Every element is built with the inherited m_cloneAccessKey and the same leading
            // argument, and all must exist before LoadConfiguration and OnInitialize touch them.
            m_alarmSef = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmLof = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmAisL = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmRdiL = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmAisP = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmRdiP = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmLcdP = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmLopP = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmPlmP = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmUneqP = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmErdiP = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmLinkWis = new AlarmModelElement(true, m_cloneAccessKey);
            m_errorB1 = new BitErrorModelElement(true, m_cloneAccessKey);
            m_errorB2 = new BitErrorModelElement(true, m_cloneAccessKey);
            m_errorB3 = new BitErrorModelElement(true, m_cloneAccessKey);
            m_errorReil = new BitErrorModelElement(true, m_cloneAccessKey);
            m_errorReiP = new BitErrorModelElement(true, m_cloneAccessKey);
            m_plmUneqMonitoringStatus = new BoolModelElement(true, m_cloneAccessKey);

            m_pathSignalLabel = new ListValueModelElement<EPathSignalLabel>(true, m_cloneAccessKey);

            m_j0Trace = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_j1Trace = new RangeValueModelElement<string>(true, m_cloneAccessKey);

            m_receivedPathSignalLabel = new RangeValueModelElement<EPathSignalLabel>(true, m_cloneAccessKey);
            m_receivedJ0Trace = new RangeValueModelElement<string>(true, m_cloneAccessKey);
            m_receivedJ1Trace = new RangeValueModelElement<string>(true, m_cloneAccessKey);

            // Configuration is optional: with a null loader the elements keep the state set above.
            // It runs only after every element exists, since the loader receives this instance.
            if (configurationLoader != null)
                configurationLoader.LoadConfiguration(this);

            // A new model starts disconnected, which lets the first OnConnect pass its guard.
            WisAvailable = false;
        }

        #region Model Element Properties

        /// <summary>
        /// The read J0 trace value for WIS.
        /// </summary>
        public IRangeValueModelElement<string> ReceivedJ0Trace
        {
            // Each property returns the same element instance on every call, typed as an
            // interface; values reach the instrument only through the setters registered in
            // OnInitialize.
            get { return m_receivedJ0Trace; }
        }

        /// <summary>
        /// The read J1 trace value for WIS.
        /// </summary>
        public IRangeValueModelElement<string> ReceivedJ1Trace
        {
            get { return m_receivedJ1Trace; }
        }

        /// <summary>
        /// The received path signal label for WIS.
        /// </summary>
        public IRangeValueModelElement<EPathSignalLabel> ReceivedPathSignalLabel
        {
            get { return m_receivedPathSignalLabel; }
        }

        /// <summary>
        /// The J0 trace for WIS.
        /// </summary>
        public IRangeValueModelElement<string> J0Trace
        {
            get { return m_j0Trace; }
        }

        /// <summary>
        /// The J1 trace for WIS.
        /// </summary>
        public IRangeValueModelElement<string> J1Trace
        {
            get { return m_j1Trace; }
        }

        /// <summary>
        /// The path signal lable for WIS.
        /// </summary>
        public IListValueModelElement PathSignalLabel
        {
            // Exposed through the non-generic list interface, unlike the typed range elements
            // beside it.
            get { return m_pathSignalLabel; }
        }

        /// <summary>
        /// The B1 value for WIS.
        /// </summary>
        public IErrorModelElement B1
        {
            get { return m_errorB1; }
        }

        /// <summary>
        /// The B2 value for WIS.
        /// </summary>
        public IErrorModelElement B2
        {
            get { return m_errorB2; }
        }

        /// <summary>
        /// The B3 value for WIS.
        /// </summary>
        public IErrorModelElement B3
        {
            get { return m_errorB3; }
        }

        /// <summary>
        /// The ReiL value for WIS.
        /// </summary>
        public IErrorModelElement ReiL
        {
            get { return m_errorReil; }
        }

        /// <summary>
        /// The ReiP value for WIS.
        /// </summary>
        public IErrorModelElement ReiP
        {
            get { return m_errorReiP; }
        }

        /// <summary>
        /// The SEF value for WIS.
        /// </summary>
        public IAlarmModelElement Sef
        {
            get { return m_alarmSef; }
        }

        /// <summary>
        /// The LOF value for WIS.
        /// </summary>
        public IAlarmModelElement Lof
        {
            get { return m_alarmLof; }
        }

        /// <summary>
        /// The AIS-L value for WIS.
        /// </summary>
        public IAlarmModelElement AisL
        {
            get { return m_alarmAisL; }
        }

        /// <summary>
        /// The RDI-L value for WIS.
        /// </summary>
        public IAlarmModelElement RdiL
        {
            get { return m_alarmRdiL; }
        }

        /// <summary>
        /// The AIS-P value for WIS.
        /// </summary>
        public IAlarmModelElement AisP
        {
            get { return m_alarmAisP; }
        }

        /// <summary>
        /// The ERDI-P value for WIS.
        /// </summary>
        public IAlarmModelElement ErdiP
        {
            // Backed by the ErdiPpd alarm type and member name rather than a plain ErdiP one.
            get { return m_alarmErdiP; }
        }

        /// <summary>
        /// The WIS link value for WIS.
        /// </summary>
        public IAlarmModelElement LinkWis
        {
            // Reports the WisAlarmTypeLinkDown alarm, whose display state is looked up under the
            // member name WisLinkDown.
            get { return m_alarmLinkWis; }
        }

        /// <summary>
        /// The RDI-P value for WIS.
        /// </summary>
        public IAlarmModelElement RdiP
        {
            get { return m_alarmRdiP; }
        }

        /// <summary>
        /// The LCD-P value for WIS.
        /// </summary>
        public IAlarmModelElement LcdP
        {
            get { return m_alarmLcdP; }
        }

        /// <summary>
        /// The LOP-P value for WIS.
        /// </summary>
        public IAlarmModelElement LopP
        {
            get { return m_alarmLopP; }
        }

        /// <summary>
        /// The PLM-P value for WIS.
        /// </summary>
        public IAlarmModelElement PlmP
        {
            get { return m_alarmPlmP; }
        }

        /// <summary>
        /// The UNEQ-P value for WIS.
        /// </summary>
        public IAlarmModelElement UneqP
        {
            get { return m_alarmUneqP; }
        }

        #endregion

        /// <summary>
        /// Load callback passed with the OH injection wrapper in OnConnect; it fills the path
        /// signal label choices from the labels the instrument reports, using
        /// StringLoader.GetPathSignalLabel to produce each option's display text.
        /// </summary>
        private void LoadWisOhInjection()
        {
            IWisOhInjection wisOhInjectionClone = GetWisOhInjectionClone();

            // The helper can still yield null when both the clone and the live instance are null;
            // the list is then left unchanged.
            if (wisOhInjectionClone != null)
            {
                m_pathSignalLabel.FillFromList(wisOhInjectionClone.GetAvailableSignalLabels(), StringLoader.GetPathSignalLabel);
            }
        }


        /// <summary>
        /// Base labels are loaded first; the received label and traces reuse the same strings as
        /// their writable counterparts, so both show identical captions.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_alarmAisL.SetLabel(StringLoader.AisL);
            m_alarmAisP.SetLabel(StringLoader.AisP);
            m_alarmErdiP.SetLabel(StringLoader.ErdiP);
            m_alarmLcdP.SetLabel(StringLoader.LcdP);
            m_alarmLinkWis.SetLabel(StringLoader.Wis);
            m_alarmLof.SetLabel(StringLoader.Lof);
            m_alarmLopP.SetLabel(StringLoader.LopP);
            m_alarmPlmP.SetLabel(StringLoader.PlmP);
            m_alarmRdiL.SetLabel(StringLoader.RdiL);
            m_alarmRdiP.SetLabel(StringLoader.RdiP);
            m_alarmSef.SetLabel(StringLoader.Sef);
            m_alarmUneqP.SetLabel(StringLoader.UneqP);
            m_plmUneqMonitoringStatus.SetLabel(StringLoader.PlmUneqMonitoringStatus);
            m_errorB1.SetLabel(StringLoader.B1);
            m_errorB2.SetLabel(StringLoader.B2);
            m_errorB3.SetLabel(StringLoader.B3);
            m_errorReil.SetLabel(StringLoader.ReiL);
            m_errorReiP.SetLabel(StringLoader.ReiP);

            m_pathSignalLabel.SetLabel(StringLoader.PathSignalLabel);
            m_j0Trace.SetLabel(StringLoader.J0Trace);
            m_j1Trace.SetLabel(StringLoader.J1Trace);
            m_receivedPathSignalLabel.SetLabel(StringLoader.PathSignalLabel);
            m_receivedJ0Trace.SetLabel(StringLoader.J0Trace);
            m_receivedJ1Trace.SetLabel(StringLoader.J1Trace);
        }

        private IWisStatisticRx GetWisStatisticRxClone()
        {
            // GetCloneForWrapper may return null, in which case the live instance from the
            // interface loader is returned instead; every Get...Clone helper below follows this
            // same pattern for its own interface.
            IWisStatisticRx wisStatisticRx = this.GetCloneForWrapper(InterfaceLoader.WisStatisticRxInstance);
            return wisStatisticRx ?? InterfaceLoader.WisStatisticRxInstance;
        }

        private IWisOhStatisticRx GetWisOhStatisticRxClone()
        {
            IWisOhStatisticRx wisOhStatisticRx = this.GetCloneForWrapper(InterfaceLoader.WisOhStatisticRxInstance);
            return wisOhStatisticRx ?? InterfaceLoader.WisOhStatisticRxInstance;
        }

        private IWisOhInjection GetWisOhInjectionClone()
        {
            // Used both for reading the selected path signal label and for listing the available
            // labels in LoadWisOhInjection.
            IWisOhInjection wisOhInjection = this.GetCloneForWrapper(InterfaceLoader.WisOhInjectionInstance);
            return wisOhInjection ?? InterfaceLoader.WisOhInjectionInstance;
        }

        private IWisInjection GetWisInjectionClone()
        {
            IWisInjection wisInjection = this.GetCloneForWrapper(InterfaceLoader.WisInjectionInstance);
            return wisInjection ?? InterfaceLoader.WisInjectionInstance;
        }
        private IWisInjectionRx GetWisInjectionRxClone()
        {
            // Serves only the PLM/UNEQ monitoring switch.
            IWisInjectionRx wisInjectionRx = this.GetCloneForWrapper(InterfaceLoader.WisInjectionRxInstance);
            return wisInjectionRx ?? InterfaceLoader.WisInjectionRxInstance;
        }


        protected override void OnInitialize()
        {
            // Guarded by m_status so that a repeated call neither runs the base initialization
            // again nor registers elements a second time.
            if (!m_status)
            {
                base.OnInitialize();

                #region SetMemberCallbacks

                // Only these four elements get setters; alarms, errors and received values receive
                // getter callbacks only and cannot be written from the page.
                RegisterModelElement(m_pathSignalLabel, SetPathSignalLabel);
                RegisterModelElement(m_j0Trace, SetJ0Trace);
                RegisterModelElement(m_j1Trace, SetJ1Trace);
                RegisterModelElement(m_plmUneqMonitoringStatus, SetPlmUneqMonitoringStatus);

                #endregion

                #region AlarmStatesCallbacks

                // Each alarm gets a display-state callback and an alarm getter, both reading from
                // the WIS statistic Rx clone.
                m_alarmAisL.DisplayStateCallback = GetAisLDisplayState;
                m_alarmAisL.AlarmGetterCallback = GetAisL;

                m_alarmAisP.DisplayStateCallback = GetAsiPDisplayState;
                m_alarmAisP.AlarmGetterCallback = GetAsiP;

                m_alarmErdiP.DisplayStateCallback = GetAlarmErdiPDisplayState;
                m_alarmErdiP.AlarmGetterCallback = GetAlarmErdiP;

                m_alarmLcdP.DisplayStateCallback = GetAlarmLcdPDisplayState;
                m_alarmLcdP.AlarmGetterCallback = GetAlarmLcdP;

                m_alarmLof.DisplayStateCallback = GetLofDisplayState;
                m_alarmLof.AlarmGetterCallback = GetLof;

                m_alarmUneqP.DisplayStateCallback = GetUneqPDisplayState;
                m_alarmUneqP.AlarmGetterCallback = GetUneqP;

                m_alarmLopP.DisplayStateCallback = GetLopPDisplayState;
                m_alarmLopP.AlarmGetterCallback = GetLopP;

                m_alarmPlmP.DisplayStateCallback = GetPlmPDisplayState;
                m_alarmPlmP.AlarmGetterCallback = GetPlmP;

                m_alarmRdiL.DisplayStateCallback = GetAlarmRdiLDisplayState;
                m_alarmRdiL.AlarmGetterCallback = GetAlarmRdiL;

                m_alarmRdiP.DisplayStateCallback = GetAlarmRdiPDisplayState;
                m_alarmRdiP.AlarmGetterCallback = GetAlarmRdiP;

                m_alarmSef.DisplayStateCallback = GetSefDisplayState;
                m_alarmSef.AlarmGetterCallback = GetSef;

                m_alarmLinkWis.DisplayStateCallback = GetLinkWisDisplayState;
                m_alarmLinkWis.AlarmGetterCallback = GetLinkWis;

                #endregion

                #region BoolStateCallbacks
                // The monitoring switch reads from the injection Rx clone, not from the statistic
                // Rx clone used by the alarms.
                m_plmUneqMonitoringStatus.DisplayStateCallback = GetPlmUneqMonitoringStatusDisplayState;
                m_plmUneqMonitoringStatus.ValueGetterCallback = GetPlmUneqMonitoringStatus;
                #endregion

                #region ErrorStatesCallbacks
                // Error elements use ErrorGetterCallback in place of AlarmGetterCallback; the
                // counters come from the statistic Rx clone.
                m_errorB1.DisplayStateCallback = GetErrorB1DisplayState;
                m_errorB1.ErrorGetterCallback = GetErrorB1;

                m_errorB2.DisplayStateCallback = GetErrorB2DisplayState;
                m_errorB2.ErrorGetterCallback = GetErrorB2;

                m_errorB3.DisplayStateCallback = GetErrorB3DisplayState;
                m_errorB3.ErrorGetterCallback = GetErrorB3;

                m_errorReil.DisplayStateCallback = GetErrorREILDisplayState;
                m_errorReil.ErrorGetterCallback = GetErrorREIL;

                m_errorReiP.DisplayStateCallback = GetErrorREIPDisplayState;
                m_errorReiP.ErrorGetterCallback = GetErrorREIP;
                #endregion

                #region PathSignalLabelCallbacks

                // The selection and its state come from the OH injection clone; the list of
                // options is filled separately by LoadWisOhInjection.
                m_pathSignalLabel.DisplayStateCallback = GetPathSignalLabelDisplayState;
                m_pathSignalLabel.SelectedValueGetterCallback = GetPathSignalLabel;

                #endregion

                #region J0TraceCallbacks

                // Writable traces get min and max callbacks as well as value, all queried from the
                // injection clone by member name.
                m_j0Trace.DisplayStateCallback = GetJ0TraceDisplayState;
                m_j0Trace.MaxGetterCallback = GetJ0TraceMax;
                m_j0Trace.MinGetterCallback = GetJ0TraceMin;
                m_j0Trace.ValueGetterCallback = GetJ0Trace;

                #endregion

                #region J1TraceCallbacks

                m_j1Trace.DisplayStateCallback = GetJ1TraceDisplayState;
                m_j1Trace.MaxGetterCallback = GetJ1TraceMax;
                m_j1Trace.MinGetterCallback = GetJ1TraceMin;
                m_j1Trace.ValueGetterCallback = GetJ1Trace;

                #endregion

                #region ReceivedJ0TraceCallbacks

                // Received traces and label get only display state and value, with no range
                // callbacks.
                m_receivedJ0Trace.DisplayStateCallback = GetReceivedJ0TraceDisplayState;
                m_receivedJ0Trace.ValueGetterCallback = GetReceivedJ0Trace;

                #endregion

                #region ReceivedJ1TraceCallbacks

                m_receivedJ1Trace.DisplayStateCallback = GetReceivedJ1TraceDisplayState;
                m_receivedJ1Trace.ValueGetterCallback = GetReceivedJ1Trace;

                #endregion

                #region ReceivedPathSignalLabelCallbacks

                m_receivedPathSignalLabel.DisplayStateCallback = GetReceivedPathSignalLabelDisplayState;
                m_receivedPathSignalLabel.ValueGetterCallback = GetReceivedPathSignalLabel;

                #endregion

                // Set last, so if any wiring above throws the flag stays false and the next call
                // repeats the whole block.
                m_status = true;
            }
        }

        /// <summary>
        /// Indicates the connection status of the WIS instrument. <c>True</c> if connected otherwise <c>False</c>.
        /// </summary>
        public bool WisAvailable { get; private set; }

        protected override void OnConnect()
        {
            // Connecting again without a disconnect throws the given InvalidOperationException
            // before the base connect runs.
            Guard.ThrowIfTrue(WisAvailable, new InvalidOperationException("Wis page model is already connected."));

            base.OnConnect();

            //registration order is important : registration of instance(s) first, then registration of delegate(s)
            if (InterfaceLoader.WisOhInjectionInstance != null)
            {
                // Only the OH injection wrapper is registered with a load callback,
                // LoadWisOhInjection, which fills the path signal label options; the others are
                // registered with the instance alone. Each null instance is skipped, so a loader
                // lacking one of the interfaces still connects.
                RegisterWrapperInstance(InterfaceLoader.WisOhInjectionInstance, LoadWisOhInjection);
            }

            if (InterfaceLoader.WisStatisticRxInstance != null)
            {
                RegisterWrapperInstance(InterfaceLoader.WisStatisticRxInstance);
            }

            if (InterfaceLoader.WisInjectionInstance != null)
            {
                RegisterWrapperInstance(InterfaceLoader.WisInjectionInstance);
            }

            if (InterfaceLoader.WisOhStatisticRxInstance != null)
            {
                RegisterWrapperInstance(InterfaceLoader.WisOhStatisticRxInstance);
            }

            if (InterfaceLoader.WisInjectionRxInstance != null)
            {
                RegisterWrapperInstance(InterfaceLoader.WisInjectionRxInstance);
            }

            // Set only after every registration has returned; if one throws, WisAvailable stays
            // false.
            WisAvailable = true;
        }

        protected override void OnDisconnect()
        {
            // Disconnecting while not connected throws the given InvalidOperationException.
            Guard.ThrowIfFalse(WisAvailable, new InvalidOperationException("Wis page model is already disconnected."));

            // Cleared before the base disconnect, so the flag already reads false during base
            // teardown and stays false even if that teardown throws.
            WisAvailable = false;

            base.OnDisconnect();
        }

        /// <summary>
        /// Raises OnModelChanged with empty arguments so bound views re-read state such as
        /// WisAvailable. With an Invokable present the event goes through
        /// UISafeEvents.SendBlockingSafeEvents on it and the method returns; without one,
        /// OnModelChanged runs directly on the calling thread.
        /// </summary>
        public void RequestToNotifyWisAvailabilityChange()
        {
            if (Invokable != null)
            {
                UISafeEvents.SendBlockingSafeEvents(Invokable, new UISafeEvents.ModelChangedEventHandler(OnModelChanged), EventArgs.Empty);
                return;
            }
            OnModelChanged(EventArgs.Empty);
        }

        #region SetMembers

        /// <summary>
        /// Sets the path signal label to the given value via the WIS OH injection interface.
        /// </summary>
        /// <param name="setterArgs">The setterArgs which contain the value to set.</param>
        private void SetPathSignalLabel(ISetterArgs setterArgs)
        {
            // The cast expects SetterArgs<EPathSignalLabel>; arguments of any other type throw
            // InvalidCastException. The value goes to the live OH injection instance, not to a
            // clone.
            var args = (SetterArgs<EPathSignalLabel>)setterArgs;
            InterfaceLoader.WisOhInjectionInstance.PathSignalLabel = args.Value;
        }

        /// <summary>
        /// Sets the J0 trace to the given value via the WIS injection interface.
        /// </summary>
        /// <param name="setterArgs">The setterArgs which contain the value to set.</param>
        private void SetJ0Trace(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            // The trace is passed as a Base64 string under the J0 trace id, the same encoding
            // GetJ0Trace returns.
            InterfaceLoader.WisInjectionInstance.SetTraceBase64(EWisTraceId.WisTraceJ0, args.Value);
        }

        /// <summary>
        /// Sets the J1 trace to the given value via the WIS injection interface.
        /// </summary>
        /// <param name="setterArgs">The setterArgs which contain the value to set.</param>
        private void SetJ1Trace(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<string>)setterArgs;
            // Same path as SetJ0Trace, under the J1 trace id.
            InterfaceLoader.WisInjectionInstance.SetTraceBase64(EWisTraceId.WisTraceJ1, args.Value);
        }

        /// <summary>
        /// Setter registered for the monitoring switch; it expects SetterArgs&lt;Boolean&gt; and
        /// writes the flag to the live injection Rx instance.
        /// </summary>
        private void SetPlmUneqMonitoringStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<Boolean>)setterArgs;
            InterfaceLoader.WisInjectionRxInstance.PlmUneqMonitoringStatus = args.Value;
        }

        #endregion

        #region GetMembers

        /// <summary>
        /// Gets the received path signal label display state. Is <c>DISPLAY_STATE_AVAILABLE</c> if the received path signal label is valid, 
        /// <c>DISPLAY_STATE_NOT_AVAILABLE</c> otherwise.
        /// </summary>
        /// <returns>The display state of the received PathSignalLabel.</returns>
        private DisplayState GetReceivedPathSignalLabelDisplayState()
        {
            // GetMemberState's result is cast to DisplayState, and the member name string must
            // match the interface member it refers to, here PathSignalLabel on the OH statistic Rx
            // interface.
            return (DisplayState)(GetWisOhStatisticRxClone().GetMemberState("PathSignalLabel"));
        }

        private EPathSignalLabel GetReceivedPathSignalLabel()
        {
            // Read from the OH statistic Rx interface, separate from the OH injection interface
            // that holds the label being sent.
            return GetWisOhStatisticRxClone().PathSignalLabel;
        }

        /// <summary>
        /// Gets the received J0 trace's display state. Is <c>DISPLAY_STATE_AVAILABLE</c> if the received j0 trace is valid, 
        /// <c>DISPLAY_STATE_NOT_AVAILABLE</c> otherwise.
        /// </summary>
        /// <returns>The display state of the received J0 according to its validity.</returns>
        private DisplayState GetReceivedJ0TraceDisplayState()
        {
            DisplayState readJ0TraceState = (DisplayState)(GetWisStatisticRxClone().GetMemberState("J0Trace"));
            return readJ0TraceState;
        }

        /// <summary>
        /// Gets the connected WIS object received J0 trace string.
        /// </summary>
        private string GetReceivedJ0Trace()
        {
            // Returns the received trace as Base64, matching the encoding used for the writable
            // traces.
            return GetWisStatisticRxClone().GetTraceBase64(EWisTraceId.WisTraceJ0);
        }

        /// <summary>
        /// Gets the received J1 trace's display state. Is <c>DISPLAY_STATE_AVAILABLE</c> if the received j1 trace is valid, 
        /// <c>DISPLAY_STATE_NOT_AVAILABLE</c> otherwise.
        /// </summary>
        /// <returns>The display state of the received J1 according to its validity.</returns>
        private DisplayState GetReceivedJ1TraceDisplayState()
        {
            DisplayState readJ1TraceState = (DisplayState)(GetWisStatisticRxClone().GetMemberState("J1Trace"));
            return readJ1TraceState;
        }

        /// <summary>
        /// Gets the connected WIS object received J1 trace string.
        /// </summary>
        private string GetReceivedJ1Trace()
        {
            return GetWisStatisticRxClone().GetTraceBase64(EWisTraceId.WisTraceJ1);
        }

        /// <summary>
        /// Gets the J0 trace's accessible state. Is <c>DISPLAY_STATE_AVAILABLE</c> if the J0 trace is accessible with write permission, 
        /// <c>DISPLAY_STATE_NOT_AVAILABLE</c> otherwise.
        /// </summary>
        /// <returns>The display state of the J0 according to its accessibility.</returns>
        private DisplayState GetJ0TraceDisplayState()
        {
            // State of the trace being sent, from the injection interface; the received J0 state
            // is read from the statistic Rx interface under the same member name J0Trace.
            DisplayState j0TraceState = (DisplayState)(GetWisInjectionClone().GetMemberState("J0Trace"));
            return j0TraceState;
        }

        private string GetJ0TraceMax()
        {
            // Min and max come back untyped and are cast to string; a non-string value would throw
            // InvalidCastException, while null passes through.
            return (string)GetWisInjectionClone().GetMemberMaxValue("J0Trace");
        }

        private string GetJ0TraceMin()
        {
            return (string)GetWisInjectionClone().GetMemberMinValue("J0Trace");
        }

        private string GetJ0Trace()
        {
            // Reads back the J0 trace configured for sending, as Base64, which is the value shown
            // in the editable element.
            return GetWisInjectionClone().GetTraceBase64(EWisTraceId.WisTraceJ0);
        }

        /// <summary>
        /// Gets the J1 trace's accessible state. Is <c>DISPLAY_STATE_AVAILABLE</c> if the J1 trace is accessible with write permission, 
        /// <c>DISPLAY_STATE_NOT_AVAILABLE</c> otherwise.
        /// </summary>
        /// <returns>The display state of the J1 according to its accessibility.</returns>
        private DisplayState GetJ1TraceDisplayState()
        {
            DisplayState j1TraceState = (DisplayState)(GetWisInjectionClone().GetMemberState("J1Trace"));
            return j1TraceState;
        }

        private string GetJ1TraceMin()
        {
            return (string)GetWisInjectionClone().GetMemberMinValue("J1Trace");
        }

        private string GetJ1TraceMax()
        {
            return (string)GetWisInjectionClone().GetMemberMaxValue("J1Trace");
        }

        private string GetJ1Trace()
        {
            return GetWisInjectionClone().GetTraceBase64(EWisTraceId.WisTraceJ1);
        }

        private IError GetErrorREIP()
        {
            // Each error getter pairs an EWisErrorType with the member name used by its
            // display-state twin; both must stay in step when an error type is added.
            return GetWisStatisticRxClone().GetError(EWisErrorType.WisErrorTypeReiP);
        }

        private DisplayState GetErrorREIPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("ReiP"));
        }

        private IError GetErrorREIL()
        {
            return GetWisStatisticRxClone().GetError(EWisErrorType.WisErrorTypeReiL);
        }

        private DisplayState GetErrorREILDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("ReiL"));
        }

        private IError GetErrorB1()
        {
            return GetWisStatisticRxClone().GetError(EWisErrorType.WisErrorTypeB1);
        }

        private DisplayState GetErrorB1DisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("B1"));
        }

        private IError GetErrorB2() 
        {
            return GetWisStatisticRxClone().GetError(EWisErrorType.WisErrorTypeB2);
        }

        private DisplayState GetErrorB2DisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("B2"));
        }

        private IError GetErrorB3()
        {
            return GetWisStatisticRxClone().GetError(EWisErrorType.WisErrorTypeB3);
        }

        private DisplayState GetErrorB3DisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("B3"));
        }

        /// <summary>
        /// Each alarm getter likewise pairs an EWisAlarmType with the member name its display-state
        /// callback queries.
        /// </summary>
        private IAlarm GetSef()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeSef);
        }

        private DisplayState GetSefDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("Sef"));
        }

        private IAlarm GetLinkWis()
        {
            // The link alarm uses the LinkDown alarm type and the WisLinkDown member name, which
            // differ from the LinkWis property name.
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeLinkDown);
        }

        private DisplayState GetLinkWisDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("WisLinkDown"));
        }

        private bool GetPlmUneqMonitoringStatus()
        {
            // Read from the injection Rx clone, the same interface SetPlmUneqMonitoringStatus
            // writes to on its live instance.
            return GetWisInjectionRxClone().PlmUneqMonitoringStatus;
        }

        private DisplayState GetPlmUneqMonitoringStatusDisplayState()
        {
            return (DisplayState)(GetWisInjectionRxClone().GetMemberState("PlmUneqMonitoringStatus"));
        }

        private IAlarm GetAlarmRdiP()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeRdiP);
        }

        private DisplayState GetAlarmRdiPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("RdiP"));
        }

        private IAlarm GetAlarmRdiL()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeRdiL);
        }

        private DisplayState GetAlarmRdiLDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("RdiL"));
        }

        private IAlarm GetPlmP()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypePlmP);
        }

        private DisplayState GetPlmPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("PlmP"));
        }

        private IAlarm GetLopP()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeLopP);
        }

        private DisplayState GetLopPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("LopP"));
        }

        private IAlarm GetUneqP()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeUneqP);
        }

        private DisplayState GetUneqPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("UneqP"));
        }

        private IAlarm GetAsiP() 
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeAisP);
        }

        private DisplayState GetAsiPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("AisP"));
        }

        private IAlarm GetAisL() 
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeAisL);
        }

        private DisplayState GetAisLDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("AisL"));
        }

        private IAlarm GetAlarmErdiP()
        {
            // ERDI-P maps to the ErdiPpd alarm type, and its display state below uses the ErdiPpd
            // member name.
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeErdiPpd);
        }

        private DisplayState GetAlarmErdiPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("ErdiPpd"));
        }

        private IAlarm GetAlarmLcdP()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeLcdP);
        }

        private DisplayState GetAlarmLcdPDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("LcdP"));
        }

        private IAlarm GetLof()
        {
            return GetWisStatisticRxClone().GetAlarm(EWisAlarmType.WisAlarmTypeLof);
        }

        private DisplayState GetLofDisplayState()
        {
            return (DisplayState)(GetWisStatisticRxClone().GetMemberState("Lof"));
        }

        private DisplayState GetPathSignalLabelDisplayState()
        {
            // State and value come from the OH injection clone, so they reflect the label being
            // sent rather than the one received.
            return (DisplayState)(GetWisOhInjectionClone().GetMemberState("PathSignalLabel"));
        }

        private EPathSignalLabel GetPathSignalLabel()
        {
            return GetWisOhInjectionClone().PathSignalLabel;
        }
        #endregion

        /// <summary>
        /// Exposes the bool switch element under the range-value interface; its value and display
        /// state come from the callbacks set in OnInitialize.
        /// </summary>
        public IRangeValueModelElement<bool> PlmUneqMonitoringStatus
        {
            get { return m_plmUneqMonitoringStatus; }
        }
    }
}
