using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;



namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    /// <summary>
    /// Page model for expert mode: the analyzer on/off status, the SDT and cable test criteria
    /// switches, and the global verdict.
    /// </summary>
    public class ExpertModePageModel : InstrumentPageModel<IExpertModeStringLoader, IExpertModeInterfaceLoader>
    {
        #region "Begin Members"        
        private readonly BoolModelElement m_expertModeStatus;
        private readonly BoolModelElement m_sdtCriteriaStatus;
        private readonly BoolModelElement m_cableTestThresholdStatus;
        private readonly ValueModelElement<ResultStatus> m_expertModeVerdict;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpertModePageModel"/> class.
        /// </summary>
        /// <param name="exceptionObserver">The exception observer.</param>
        /// <param name="pageModelID">The page model ID.</param>
        /// <param name="stringLoader">The string loader.</param>
        /// <param name="configurationLoader">The configuration loader.</param>
        /// <param name="interfaceLoader">The interface loader.</param>
        public ExpertModePageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IExpertModeStringLoader stringLoader, IConfigurationLoader<ExpertModePageModel, ProtocolInstrument> configurationLoader, IExpertModeInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            //Init ModelElements
            m_expertModeStatus = new BoolModelElement(true, m_cloneAccessKey);
            // Each element is created with the same clone access key as the status element.
            m_sdtCriteriaStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_cableTestThresholdStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_expertModeVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);

            //load configuration
            if (configurationLoader != null)
            {
                // The loader runs inside the constructor, after every element exists, because it
                // reaches into ExpertModeStatus through this page model.
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Both status properties expose the same element; this view presents it as a string, the
        /// typed view as a bool.
        /// </summary>
        public IRangeValueModelElement<string> ExpertModeStatus
        {
            get { return (IRangeValueModelElement<string>)m_expertModeStatus; }
        }

        public IRangeValueModelElement<bool> ExpertModeStatusTyped
        {
            get { return (IRangeValueModelElement<bool>)m_expertModeStatus; }
        }

        public IValueModelElement<ResultStatus> ExpertModeVerdictTyped
        {
            get { return m_expertModeVerdict; }
        }

        public IValueModelElement<bool> SdtCriteriaStatusTyped
        {
            get { return m_sdtCriteriaStatus; }
        }

        public IValueModelElement<bool> CableTestThresholdStatusTyped
        {
            get { return m_cableTestThresholdStatus; }
        }


        /// <summary>
        /// Reloads all strings of all Controls.
        /// </summary>
        protected override void LoadStrings()
        {
            // The base labels load first, then the labels for the status and verdict elements.
            base.LoadStrings();

            m_expertModeStatus.SetLabel(StringLoader.ExpertModeStatus);
            m_expertModeVerdict.SetLabel(StringLoader.ExpertModeVerdict);
        }

        #region " Hardware-related Methods / Initialization "
        /// <summary>
        /// Get clone or original for wrapper ExpertModeInjection.
        /// </summary>
        /// <returns>
        /// Value of Type <see cref="IExpertModeInjection" />
        /// </returns>
        private IExpertModeInjection GetExpertModeInjectionClone()
        {
            // Reads go to the clone registered for the wrapper when one exists, and to the live
            // instance otherwise.
            IExpertModeInjection result = GetCloneForWrapper(InterfaceLoader.ExpertModeInjectionInstance);
            return (result != null) ? result : InterfaceLoader.ExpertModeInjectionInstance;
        }

        /// <summary>
        /// Get clone or original for wrapper ExpertModeStatistic.
        /// </summary>
        /// <returns>
        /// Value of Type <see cref="IExpertModeStatistic" />
        /// </returns>
        private IExpertModeStatistic GetExpertModeStatisticClone()
        {
            IExpertModeStatistic result = GetCloneForWrapper(InterfaceLoader.ExpertModeStatisticInstance);
            return (result != null) ? result : InterfaceLoader.ExpertModeStatisticInstance;
        }

        /// <summary>
        /// This method registers all ModelElements and all of their callback functions.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Register ModelElements and callbacks

            RegisterModelElement(m_expertModeStatus, this.SetExpertModeStatus);
            RegisterModelElement(m_sdtCriteriaStatus, this.SetSdtCriteriaStatus);
            RegisterModelElement(m_cableTestThresholdStatus, this.SetCableTestThresholdStatus);

            // Set getter callbacks

            m_expertModeStatus.DisplayStateCallback = this.GetExpertModeStatusDisplayState;
            m_expertModeStatus.ValueGetterCallback = this.GetExpertModeStatus;

            // The verdict is never registered with a setter, so it can only be read.
            m_expertModeVerdict.DisplayStateCallback = this.GetExpertModeVerdictDisplayState;
            m_expertModeVerdict.ValueGetterCallback = this.GetExpertModeVerdict;

            m_sdtCriteriaStatus.DisplayStateCallback = this.GetSdtCriteriaStatusDisplayState;
            m_sdtCriteriaStatus.ValueGetterCallback = this.GetSdtCriteriaStatus;

            m_cableTestThresholdStatus.DisplayStateCallback = this.GetCableTestThresholdStatusDisplayState;
            m_cableTestThresholdStatus.ValueGetterCallback = this.GetCableTestThresholdStatus;
        }

        /// <summary>
        /// Called by <see cref="InstrumentPageModel.Connect" />.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            // Both wrappers are registered after the base connect, so that GetCloneForWrapper can
            // find their clones.
            RegisterWrapperInstance(InterfaceLoader.ExpertModeInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.ExpertModeStatisticInstance);
        }

        #region " Setter and Getter "
        /// <summary>
        /// Set the analyzer status.
        /// </summary>
        /// <param name="setterArgs">The Setter Args.</param>
        private void SetExpertModeStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<bool>)setterArgs;
            // Writes go straight to the live injection instance, not to the clone used for reads.
            InterfaceLoader.ExpertModeInjectionInstance.AnalyzerStatus = args.Value;
        }

        /// <summary>
        /// Set Enable state of Sdt criteria.
        /// </summary>
        /// <param name="setterArgs">The Setter Args.</param>
        private void SetSdtCriteriaStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<bool>)setterArgs;
            // The criterion key string must be the same one that GetSdtCriteriaStatus and
            // GetSdtCriteriaStatusDisplayState read.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("SDT", args.Value);
        }

        /// <summary>
        /// Set Enable state of Threshold criteria.
        /// </summary>
        /// <param name="setterArgs">The Setter Args.</param>
        private void SetCableTestThresholdStatus(ISetterArgs setterArgs)
        {
            var args = (SetterArgs<bool>)setterArgs;
            // The key "CableTest" is passed exactly as written here.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("CableTest", args.Value);
        }

        /// <summary>
        /// Get the analyzer status.
        /// </summary>
        /// <returns>
        /// True, when the analyzer is enabled.
        /// </returns>
        private bool GetExpertModeStatus()
        {
            return GetExpertModeInjectionClone().AnalyzerStatus;
        }

        /// <summary>
        /// Get DisplayState of the analyzer status.
        /// </summary>
        /// <returns>
        /// Value of Type <see cref="DisplayState" />
        /// </returns>
        private DisplayState GetExpertModeStatusDisplayState()
        {
            // The member name string has to match the wrapper's property name, which is
            // "AnalyzerStatus".
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("AnalyzerStatus"));
        }

        /// <summary>
        /// Get the global verdict.
        /// </summary>
        /// <returns>
        /// Value of Type <see cref="ResultStatus" />
        /// </returns>
        private ResultStatus GetExpertModeVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetExpertModeStatisticClone().GlobalVerdict);
        }

        /// <summary>
        /// Get DisplayState of the global verdict.
        /// </summary>
        /// <returns>
        /// Value of Type <see cref="DisplayState" />
        /// </returns>
        private DisplayState GetExpertModeVerdictDisplayState()
        {
            // The display state is looked up under the member name "GlobalVerdict", the same name
            // as the property that GetExpertModeVerdict reads.
            return (DisplayState)(GetExpertModeStatisticClone().GetMemberState("GlobalVerdict"));
        }

        /// <summary>
        /// Get state of Sdt criteria.
        /// </summary>
        /// <returns>
        /// True, when SDT criteria is enabled.
        /// </returns>
        private bool GetSdtCriteriaStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("SDT");
        }

        /// <summary>
        /// Get DisplayState of GetSdtCriteriaStatus.
        /// </summary>
        /// <returns>
        /// Value of Type <see cref="DisplayState" />
        /// </returns>
        private DisplayState GetSdtCriteriaStatusDisplayState()
        {
            // The display state is looked up under the criterion key "SDT", not under a property
            // name.
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("SDT"));
        }

        /// <summary>
        /// Get state of Threshold criteria.
        /// </summary>
        /// <returns>
        /// True, when the cable test threshold criteria is enabled.
        /// </returns>
        private bool GetCableTestThresholdStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("CableTest");
        }

        /// <summary>
        /// Get DisplayState of GetCableTestThresholdStatus.
        /// </summary>
        /// <returns>
        /// Value of Type <see cref="DisplayState" />
        /// </returns>
        private DisplayState GetCableTestThresholdStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("CableTest"));
        }
        #endregion

        #endregion
    }
}
