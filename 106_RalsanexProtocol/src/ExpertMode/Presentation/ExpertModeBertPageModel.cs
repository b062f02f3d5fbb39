/*
 * Binds the expert-mode bit-error test settings to seven UI model elements: a bit-error threshold
 * with its unit and pass/fail verdict, and four criteria switches for port, pattern, Ethernet and
 * SDT. Values are read from the latest snapshot clone of three instrument interfaces, falling back
 * to the live interface until a snapshot exists. User changes are written straight to the live
 * interfaces. Every element shares the base's clone key, the wrappers are registered on connect,
 * and the threshold's formatter is chosen again whenever the pattern-threshold injection notifies.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ExpertModeBertPageModel : InstrumentPageModel<IExpertModeBertStringLoader, IExpertModeBertInterfaceLoader>
    {
        /// <summary>
        /// Exposed as a string range element; its formatter is chosen in
        /// OnPatternThresholdInjectionNotify.
        /// </summary>
        private readonly DoubleModelElement m_bitErrorThreshold;
        private readonly BoolModelElement m_portCriteriaStatus;
        private readonly BoolModelElement m_patternCriteriaStatus;
        private readonly BoolModelElement m_ethernetCriteriaStatus;
        private readonly BoolModelElement m_sdtCriteriaStatus;
        /// <summary>
        /// Has getters only; OnInitialize registers no setter for it.
        /// </summary>
        private readonly ValueModelElement<AlarmState> m_bitErrorThresholdVerdict;
        private readonly ValueModelElement<ThresholdUnit> m_selectedBitErrorUnit;

        public ExpertModeBertPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IExpertModeBertStringLoader stringLoader, IConfigurationLoader<ExpertModeBertPageModel, Design.Instrument.ProtocolInstrument> configurationLoader, IExpertModeBertInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            m_bitErrorThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_portCriteriaStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_patternCriteriaStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_ethernetCriteriaStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_sdtCriteriaStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_bitErrorThresholdVerdict = new ValueModelElement<AlarmState>(true, m_cloneAccessKey);
            m_selectedBitErrorUnit = new ValueModelElement<ThresholdUnit>(true, m_cloneAccessKey);

            // A null loader means no configuration is loaded. When a loader is present it runs
            // after every element exists, so it can reach all of them.
            if ( configurationLoader != null )
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        public IValueModelElement<ThresholdUnit> BitErrorThresholdUnitTyped
        {
            get
            {
                return m_selectedBitErrorUnit;
            }
        }

        public IRangeValueModelElement<string> BitErrorThreshold
        {
            get
            {
                return m_bitErrorThreshold;
            }
        }

        public IValueModelElement<bool> PortCriteriaStatusTyped
        {
            get
            {
                return m_portCriteriaStatus;
            }
        }

        public IValueModelElement<bool> PatternCriteriaStatusTyped
        {
            get
            {
                return m_patternCriteriaStatus;
            }
        }

        public IValueModelElement<AlarmState> BitErrorThresholdVerdict
        {
            get
            {
                return m_bitErrorThresholdVerdict;
            }
        }

        public IValueModelElement<bool> EthernetCriteriaStatusTyped
        {
            get
            {
                return m_ethernetCriteriaStatus;
            }
        }

        public IValueModelElement<bool> SdtCriteriaStatusTyped
        {
            get
            {
                return m_sdtCriteriaStatus;
            }
        }

        /// <summary>
        /// Only the unit and threshold elements get labels here; the criteria and verdict elements
        /// get none.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_selectedBitErrorUnit.SetLabel(StringLoader.BitErrorUnit);
            m_bitErrorThreshold.SetLabel(StringLoader.BitErrorThreshold);
        }

        private IExpertModeInjection GetExpertModeInjectionClone()
        {
            // Prefers the snapshot stored by the base and reads the live interface while that slot
            // is still null. The wrapper must be registered, which holds from OnConnect until
            // disconnect, or the lookup throws. The two methods below follow the same pattern.
            IExpertModeInjection clone = GetCloneForWrapper<IExpertModeInjection>(InterfaceLoader.ExpertModeInjectionInstance);
            if (clone != null)
                return clone;

            return InterfaceLoader.ExpertModeInjectionInstance;
        }

        private IPatternThresholdInjection GetPatternThresholdInjectionClone()
        {
            IPatternThresholdInjection clone = GetCloneForWrapper<IPatternThresholdInjection>(InterfaceLoader.PatternThresholdInjectionInstance);
            if (clone != null)
                return clone;

            return InterfaceLoader.PatternThresholdInjectionInstance;
        }

        private IPatternThresholdStatistic GetPatternThresholdStatisticClone()
        {
            IPatternThresholdStatistic clone = GetCloneForWrapper<IPatternThresholdStatistic>(InterfaceLoader.PatternThresholdStatisticInstance);
            if (clone != null)
                return clone;

            return InterfaceLoader.PatternThresholdStatisticInstance;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Six elements get setters; the verdict has no setter. The threshold and the unit
            // share GetBitErrorThresholdDisplayState, so both show the state of the "Bit" member.
            RegisterModelElement(m_selectedBitErrorUnit, SetBitErrorThresholdUnit);
            RegisterModelElement(m_bitErrorThreshold, SetBitErrorThreshold);
            RegisterModelElement(m_portCriteriaStatus, SetPortCriteriaStatus);
            RegisterModelElement(m_patternCriteriaStatus, SetPatternCriteriaStatus);
            RegisterModelElement(m_ethernetCriteriaStatus, SetEthernetCriteriaStatus);
            RegisterModelElement(m_sdtCriteriaStatus, SetSdtCriteriaStatus);

            // Bit error threshold
            m_bitErrorThreshold.DisplayStateCallback = GetBitErrorThresholdDisplayState;
            // The value, max and min all read the "Bit" member of the pattern-threshold injection
            // snapshot.
            m_bitErrorThreshold.ValueGetterCallback = GetBitErrorThreshold;
            m_bitErrorThreshold.MaxGetterCallback = GetBitErrorThresholdMax;
            m_bitErrorThreshold.MinGetterCallback = GetBitErrorThresholdMin;

            m_bitErrorThresholdVerdict.DisplayStateCallback = GetBitErrorThresholdVerdictDisplayState;
            m_bitErrorThresholdVerdict.ValueGetterCallback = GetBitErrorThresholdVerdict;

            // Port criteria status
            m_portCriteriaStatus.DisplayStateCallback = GetPortCriteriaStatusDisplayState;
            m_portCriteriaStatus.ValueGetterCallback = GetPortCriteriaStatus;

            // Pattern criteria status
            m_patternCriteriaStatus.DisplayStateCallback = GetPatternCriteriaStatusDisplayState;
            m_patternCriteriaStatus.ValueGetterCallback = GetPatternCriteriaStatus;

            // Ethernet criteria status
            m_ethernetCriteriaStatus.DisplayStateCallback = GetEthernetCriteriaStatusDisplayState;
            m_ethernetCriteriaStatus.ValueGetterCallback = GetEthernetCriteriaStatus;

            // SDT criteria status
            m_sdtCriteriaStatus.DisplayStateCallback = GetSdtCriteriaStatusDisplayState;
            m_sdtCriteriaStatus.ValueGetterCallback = GetSdtCriteriaStatus;

            // Bit error threshold unit
            m_selectedBitErrorUnit.DisplayStateCallback = GetBitErrorThresholdDisplayState;
            m_selectedBitErrorUnit.ValueGetterCallback = GetSelectedBitErrorUnit;
        }

        protected override void OnConnect()
        {
            // The base call comes first, so the connected flag is set before any wrapper is
            // registered. No wrapper uses autoRegisterEvent, so events start only when the page is
            // requested. Only the pattern-threshold injection gets a notify callback.
            base.OnConnect();
            // Statistics instances
            RegisterWrapperInstance(InterfaceLoader.PatternThresholdStatisticInstance);

            // Injection instances
            RegisterWrapperInstance(InterfaceLoader.PatternThresholdInjectionInstance, OnPatternThresholdInjectionNotify);
            RegisterWrapperInstance(InterfaceLoader.ExpertModeInjectionInstance);
        }

        private void OnPatternThresholdInjectionNotify()
        {
            GetPatternThresholdInjectionClone();

            // The rate unit gives a RateFormatter, and any other unit gives DoubleFormatter(0).
            // This runs on every request and on every change of this wrapper, so a unit change
            // reaches the threshold display.
            if ( GetSelectedBitErrorUnit() == ThresholdUnit.ThresholdUnitRate )
            {
                m_bitErrorThreshold.Formatter = new RateFormatter();
            }
            else
            {
                m_bitErrorThreshold.Formatter = new DoubleFormatter(0);
            }
        }

        // SETTERS
        private void SetBitErrorThresholdUnit(ISetterArgs setterArgs)
        {
            // The enum is converted to the interop enum by numeric value, so both enums must keep
            // matching values.
            SetterArgs<ThresholdUnit> args = (SetterArgs<ThresholdUnit>)setterArgs;
            // Writes to the live interface, not the clone. Getters show the new unit once a new
            // snapshot replaces the clone, or straight away while no clone is stored.
            InterfaceLoader.PatternThresholdInjectionInstance.SetThresholdUnit("Bit", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(args.Value));
        }

        private void SetBitErrorThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            // The double is passed on as is; no check against the Min or Max getters happens here.
            InterfaceLoader.PatternThresholdInjectionInstance.SetThresholdValue("Bit", args.Value);
        }

        private void SetPortCriteriaStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> args = (SetterArgs<bool>)setterArgs;
            // The member names used by the setters ("Port", "Pattern", "Ethernet", "SDT") must
            // match the names read by the getters below.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Port", args.Value);
        }

        private void SetPatternCriteriaStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> args = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Pattern", args.Value);
        }

        private void SetEthernetCriteriaStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> args = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Ethernet", args.Value);
        }

        private void SetSdtCriteriaStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> args = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("SDT", args.Value);
        }

        // GETTERS
        private bool GetPatternCriteriaStatus()
        {
            // Each criteria getter reads one named member from the expert-mode injection snapshot,
            // or from the live interface.
            return GetExpertModeInjectionClone().GetCriteriaStatus("Pattern");
        }

        private DisplayState GetPatternCriteriaStatusDisplayState()
        {
            // The member state is cast to DisplayState by numeric value.
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Pattern"));
        }

        private bool GetPortCriteriaStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("Port");
        }

        private DisplayState GetPortCriteriaStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Port"));
        }

        private bool GetEthernetCriteriaStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("Ethernet");
        }

        private DisplayState GetEthernetCriteriaStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Ethernet"));
        }

        private bool GetSdtCriteriaStatus()
        {
            return GetExpertModeInjectionClone().GetCriteriaStatus("SDT");
        }

        private DisplayState GetSdtCriteriaStatusDisplayState()
        {
            return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("SDT"));
        }

        private ThresholdUnit GetSelectedBitErrorUnit()
        {
            // Converts back from the interop unit by numeric value, the reverse of
            // SetBitErrorThresholdUnit.
            return (global::Ralsanex.Protocol.ExpertMode.Presentation.ThresholdUnit)(GetPatternThresholdInjectionClone().GetThresholdUnit("Bit"));
        }

        private double GetBitErrorThreshold()
        {
            return GetPatternThresholdInjectionClone().GetThresholdValue("Bit");
        }

        private double GetBitErrorThresholdMin()
        {
            // Min and max come from the interface's limits for the "Bit" member, so the range
            // follows the instrument.
            return (double)GetPatternThresholdInjectionClone().GetMemberMinValue("Bit");
        }

        private double GetBitErrorThresholdMax()
        {
            return (double)GetPatternThresholdInjectionClone().GetMemberMaxValue("Bit");
        }

        private DisplayState GetBitErrorThresholdDisplayState()
        {
            return (DisplayState)(GetPatternThresholdInjectionClone().GetMemberState("Bit"));
        }

        private AlarmState GetBitErrorThresholdVerdict()
        {
            // The verdict comes from the statistic interface rather than the injection, so it
            // follows that wrapper's snapshots. The crossing indication is cast to AlarmState by
            // numeric value.
            return (global::Ralsanex.Protocol.Design.Presentation.AlarmState)(GetPatternThresholdStatisticClone().GetThresholdCrossingIndication("Bit"));
        }

        private DisplayState GetBitErrorThresholdVerdictDisplayState()
        {
            return (DisplayState)(GetPatternThresholdStatisticClone().GetMemberState("Bit"));
        }
    }
}
