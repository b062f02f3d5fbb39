/*
 * Page model for two bit-mismatch counters read from the pattern statistics receive interface. The
 * constructor builds both elements and then applies the optional configuration loader.
 * OnInitialize wires each element's error and display-state callbacks, and OnConnect registers the
 * statistics interface as a wrapper instance. The callbacks then read values on demand, preferring
 * a clone of that interface and falling back to the live instance.
 */
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternMismatchPageModel : InstrumentPageModel<IPatternMismatchStringLoader, IPatternInterfaceLoader>
    {
        private BitErrorModelElement m_mismatch0;
        private BitErrorModelElement m_mismatch1;

        public PatternMismatchPageModel(IExceptionObserver exceptionObserver, 
            PageModelID pageModelID, 
            IPatternMismatchStringLoader stringLoader, 
            IConfigurationLoader<PatternMismatchPageModel, ProtocolInstrument> configurationLoader,
            IPatternInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Both elements must exist before the configuration loader runs, because
            // PatternMismatchConfigurationLoader reads Mismatch0 and Mismatch1 and would get null
            // if this order were reversed.
            m_mismatch0 = new BitErrorModelElement(true, m_cloneAccessKey);
            m_mismatch1 = new BitErrorModelElement(true, m_cloneAccessKey);
            // The configuration loader is optional; when it is null, the counters keep their
            // default formatter settings.
            if (null != configurationLoader)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        public IErrorModelElement Mismatch0 { get { return m_mismatch0; } }
        public IErrorModelElement Mismatch1 { get { return m_mismatch1; } }

        /// <summary>
        /// Prefers the clone registered for the wrapper and returns the live instance when
        /// GetCloneForWrapper yields null, so callers always query one of the two.
        /// </summary>
        private IPatternStatisticRx GetPatternStatisticRxClone()
        {
            IPatternStatisticRx patternStatisticRxCloned = GetCloneForWrapper<IPatternStatisticRx>(InterfaceLoader.PatternStatisticRxInstance);
            if (null != patternStatisticRxCloned)
            {
                return patternStatisticRxCloned;
            }

            return InterfaceLoader.PatternStatisticRxInstance;
        }

        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_mismatch0.SetLabel(StringLoader.Mismatch0);
            m_mismatch1.SetLabel(StringLoader.Mismatch1);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The callbacks are attached only here, so the elements have no data source until
            // OnInitialize has run.
            m_mismatch0.DisplayStateCallback = GetMismatch0DisplayState;
            m_mismatch0.ErrorGetterCallback = GetMismatch0;
            m_mismatch1.DisplayStateCallback = GetMismatch1DisplayState;
            m_mismatch1.ErrorGetterCallback = GetMismatch1;
        }

        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.PatternStatisticRxInstance);
        }

        private IError GetMismatch0()
        {
            return GetPatternStatisticRxClone().GetError(EPatternErrorType.PatternErrorTypeBitMismatch0);
        }
        private DisplayState GetMismatch0DisplayState()
        {
            // Looks up the member state by its name string and casts the result straight to
            // DisplayState.
            return (DisplayState)(GetPatternStatisticRxClone().GetMemberState("ErrorMismatch0"));
        }

        private IError GetMismatch1()
        {
            return GetPatternStatisticRxClone().GetError(EPatternErrorType.PatternErrorTypeBitMismatch1);
        }
        private DisplayState GetMismatch1DisplayState()
        {
            return (DisplayState)(GetPatternStatisticRxClone().GetMemberState("ErrorMismatch1"));
        }        
    }
}
