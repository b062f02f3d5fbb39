/*
 * Backs an RFC 2544 expert-mode page with eight model elements. Each of Throughput, Latency,
 * FrameLoss and Back-to-Back gets a bool status and a ResultStatus verdict. Status elements read
 * from and write to the expert-mode injection interface, while verdicts read from the expert-mode
 * statistic interface, each keyed by the same test-name string. The constructor builds the
 * elements and then lets an optional configuration loader adjust them. OnInitialize attaches
 * setters and getter callbacks, and OnConnect registers both interfaces as wrapper instances that
 * the getters hand to GetCloneForWrapper.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
	public class ExpertModeRfc2544PageModel : InstrumentPageModel<IExpertModeRfc2544StringLoader, IExpertModeRfc2544InterfaceLoader>
	{
        #region constants

        /// <summary>
        /// Minimum
        /// </summary>
        public const string Minimum = "Minimum";

		/// <summary>
        /// Maximum
		/// </summary>
		public const string Maximum = "Maximum";

        /// <summary>
        /// Average
        /// </summary>
        public const string Average = "Average";

        /// <summary>
        /// Current
        /// </summary>
        public const string Current = "Current";

        #endregion constants

        #region fields

        /// <summary>
        /// Verdict elements, one per test, filled by callbacks that query the statistic interface;
        /// no setter is registered for them here.
        /// </summary>
        private ValueModelElement<ResultStatus> m_throughputVerdict;
        private ValueModelElement<ResultStatus> m_latencyVerdict;
        private ValueModelElement<ResultStatus> m_frameLossVerdict;
        private ValueModelElement<ResultStatus> m_backToBackVerdict;
        /// <summary>
        /// Status flags, one per test, read from the injection interface's clone and written to the
        /// live injection instance under the same key string.
        /// </summary>
        private BoolModelElement m_throughputStatus;
        private BoolModelElement m_latencyStatus;
        private BoolModelElement m_frameLossStatus;
        private BoolModelElement m_backToBackStatus;
        #endregion fields

        #region initialization

		public ExpertModeRfc2544PageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IExpertModeRfc2544StringLoader stringLoader, IConfigurationLoader<ExpertModeRfc2544PageModel, Ralsanex.Protocol.Design.Instrument.ProtocolInstrument> configurationLoader, IExpertModeRfc2544InterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
		{
            // The elements are created before the configuration loader runs, so LoadConfiguration
            // already finds every field non-null; each gets m_cloneAccessKey from the base class.
            m_throughputVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
			m_latencyVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
			m_frameLossVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_backToBackVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_throughputStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_latencyStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_frameLossStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_backToBackStatus = new BoolModelElement(true, m_cloneAccessKey);

            // A null loader is accepted and leaves the elements as constructed.
            if (configurationLoader != null)
			{
				configurationLoader.LoadConfiguration(this);
			}
		}

		/// <summary>
		/// The typed accessors return the same element objects for the page model's lifetime, since
		/// the fields are assigned only in the constructor.
		/// </summary>
		public IValueModelElement<ResultStatus> ThroughputVerdictTyped
		{
			get { return m_throughputVerdict; }
		}

		public IValueModelElement<ResultStatus> BackToBackVerdictTyped
		{
			get { return m_backToBackVerdict; }
		}

        public IValueModelElement<ResultStatus> FrameLossVerdictTyped
        {
            get { return m_frameLossVerdict; }
        }

		public IValueModelElement<ResultStatus> LatencyVerdictTyped
		{
			get { return m_latencyVerdict; }
		}

		public IValueModelElement<bool> ThroughputStatusTyped
		{
			get { return m_throughputStatus; }
		}

		public IValueModelElement<bool> BackToBackStatusTyped
		{
			get { return m_backToBackStatus; }
		}

		public IValueModelElement<bool> FrameLossStatusTyped
		{
			get { return m_frameLossStatus; }
		}

		public IValueModelElement<bool> LatencyStatusTyped
		{
			get { return m_latencyStatus; }
		}

        protected override void LoadStrings()
        {
            base.LoadStrings();
        }
        #endregion initialization

        #region private methods

        /// <summary>
        /// Uses the object GetCloneForWrapper returns for the registered injection instance and
        /// falls back to the live InterfaceLoader instance when that call yields null, so the
        /// getters always have an instance to query.
        /// </summary>
        private IExpertModeInjection GetExpertModeInjectionClone()
		{
			IExpertModeInjection returnRefToInstance = GetCloneForWrapper<IExpertModeInjection>(InterfaceLoader.ExpertModeInjectionInstance);
			if (returnRefToInstance != null)
			{
				return returnRefToInstance;
			}
			else
			{
				return InterfaceLoader.ExpertModeInjectionInstance;
			}
		}

		/// <summary>
		/// Same clone-or-live fallback as the injection helper, for the statistic interface.
		/// </summary>
		private IExpertModeStatistic GetExpertModeStatisticClone()
		{
			IExpertModeStatistic returnRefToInstance = GetCloneForWrapper<IExpertModeStatistic>(InterfaceLoader.ExpertModeStatisticInstance);
			if (returnRefToInstance != null)
			{
				return returnRefToInstance;
			}
			else
			{
				return InterfaceLoader.ExpertModeStatisticInstance;
			}
		}

		#endregion private methods

		#region event handlers

		/// <summary>
		/// Method deals with initializing the model, allowing interfaces to be loaded at the correct time.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Only the four status elements get setters; a change to one is routed to its
			// Set...Status handler, which writes the bool under that test's key.
			RegisterModelElement(m_backToBackStatus, SetBackToBackStatus);
            RegisterModelElement(m_throughputStatus, SetThroughputStatus);
            RegisterModelElement(m_latencyStatus, SetLatencyStatus);
            RegisterModelElement(m_frameLossStatus, SetFrameLossStatus);

            ((ModelElement)m_backToBackStatus).DisplayStateCallback = delegate
			{
				// Each delegate fetches the clone again on every invocation, so it reports the
				// interface's current member state; the returned value is cast directly to
				// DisplayState.
				return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Back-to-Back"));
			};

			((ValueModelElement<bool>)m_backToBackStatus).ValueGetterCallback = delegate
			{
                // Reads go through the clone or fallback while SetBackToBackStatus writes to the
                // live instance, both under "Back-to-Back"; changing the key in one place breaks
                // the pairing.
                return GetExpertModeInjectionClone().GetCriteriaStatus("Back-to-Back");
            };

			((ModelElement)m_backToBackVerdict).DisplayStateCallback = delegate
			{
				// Verdict display state and value come from the statistic interface, not the
				// injection interface that the matching status flag uses.
				return (DisplayState)(GetExpertModeStatisticClone().GetMemberState("Back-to-Back"));
			};

			m_backToBackVerdict.ValueGetterCallback = delegate
			{
				// The interface's verdict is cast straight to the UI ResultStatus enum.
				return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetExpertModeStatisticClone().GetCriteriaVerdict("Back-to-Back"));
			};

			((ModelElement)m_frameLossStatus).DisplayStateCallback = delegate
			{
				return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("FrameLoss"));
			};

			((ValueModelElement<bool>)m_frameLossStatus).ValueGetterCallback = delegate
			{
                // FrameLoss uses the key with no hyphen or space, matching SetFrameLossStatus.
                return GetExpertModeInjectionClone().GetCriteriaStatus("FrameLoss");
            };
            
            ((ModelElement)m_frameLossVerdict).DisplayStateCallback = delegate
			{
				return (DisplayState)(GetExpertModeStatisticClone().GetMemberState("FrameLoss"));
			};

			m_frameLossVerdict.ValueGetterCallback = delegate
			{
				return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetExpertModeStatisticClone().GetCriteriaVerdict("FrameLoss"));
			};

			((ModelElement)m_latencyStatus).DisplayStateCallback = delegate
			{
				return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Latency"));
			};

			((ValueModelElement<bool>)m_latencyStatus).ValueGetterCallback = delegate
			{
                return GetExpertModeInjectionClone().GetCriteriaStatus("Latency");
			};

			((ModelElement)m_latencyVerdict).DisplayStateCallback = delegate
			{
				return (DisplayState)(GetExpertModeStatisticClone().GetMemberState("Latency"));
			};

			m_latencyVerdict.ValueGetterCallback = delegate
			{
				return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetExpertModeStatisticClone().GetCriteriaVerdict("Latency"));
			};

			((ModelElement)m_throughputStatus).DisplayStateCallback = delegate
			{
				return (DisplayState)(GetExpertModeInjectionClone().GetMemberState("Throughput"));
			};

			((ValueModelElement<bool>)m_throughputStatus).ValueGetterCallback = delegate
			{
                return GetExpertModeInjectionClone().GetCriteriaStatus("Throughput");
			};

			((ModelElement)m_throughputVerdict).DisplayStateCallback = delegate
			{
				return (DisplayState)(GetExpertModeStatisticClone().GetMemberState("Throughput"));
			};

			m_throughputVerdict.ValueGetterCallback = delegate
			{
				return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetExpertModeStatisticClone().GetCriteriaVerdict("Throughput"));
			};
		}

		protected override void OnConnect()
		{
			// Both interfaces are registered after the base connect; these are the same instances
			// the clone helpers pass to GetCloneForWrapper.
			base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.ExpertModeInjectionInstance);
			RegisterWrapperInstance(InterfaceLoader.ExpertModeStatisticInstance);
		}

		private void SetBackToBackStatus(ISetterArgs setterArgs)
		{
			// The handler expects SetterArgs<bool>; any other argument type would throw
			// InvalidCastException on this cast.
			SetterArgs<bool> source = (SetterArgs<bool>)setterArgs;
            // The write goes to the live injection instance, not the clone that the getter reads.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Back-to-Back", source.Value);
		}

		private void SetThroughputStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> source = (SetterArgs<bool>)setterArgs;
            // Key "Throughput" must match the string in the throughput getter callbacks.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Throughput", source.Value);
		}

		private void SetLatencyStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> source = (SetterArgs<bool>)setterArgs;
            // Key "Latency" must match the string in the latency getter callbacks.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("Latency", source.Value);
		}

		private void SetFrameLossStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> source = (SetterArgs<bool>)setterArgs;
            // Key "FrameLoss" must match the string in the frame-loss getter callbacks.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("FrameLoss", source.Value);
		}
        #endregion event handlers
    }
}
