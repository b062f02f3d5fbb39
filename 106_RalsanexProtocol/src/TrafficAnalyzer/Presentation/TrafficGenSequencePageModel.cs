/*
 * Presents a traffic generator's sequence results (transmitted and received frame totals, frame
 * loss, out-of-sequence errors and their count and rate verdicts) and its pass/fail thresholds as
 * UI model elements. The constructor builds every element and optionally hands the page to a
 * configuration loader. OnInitialize binds the four editable elements to setters and binds every
 * element to getter callbacks. OnConnect registers the interop instances the getters read from.
 * Getters read a clone of an interop instance when one is available and otherwise the live
 * instance, while setters always write to the live threshold injection instance.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation {
	/// <summary>
	/// The two generic arguments give the StringLoader and InterfaceLoader properties that
	/// LoadStrings, the clone helpers and the setters use.
	/// </summary>
	public class TrafficGenSequencePageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenSequenceInterfaceLoader> {
		#region ---Constructors---
		public TrafficGenSequencePageModel(IExceptionObserver exceptionObserver,
			PageModelID pageModelId,
			ITrafficGenStringLoader stringLoader,
			IConfigurationLoader<TrafficGenSequencePageModel, ProtocolInstrument> configurationLoader,
			ITrafficGenSequenceInterfaceLoader interfaceLoader)
			: base(exceptionObserver, pageModelId, stringLoader, interfaceLoader) {
				// Every element is built with the same arguments, true and the base class's
				// m_cloneAccessKey. All of them are built before the configuration loader receives
				// this, so none of the readonly fields is still null when the loader runs.
				m_rxFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
				m_txFrameCount = new Int64ModelElement(true, m_cloneAccessKey);
				m_frameLoss = new BitErrorModelElement(true, m_cloneAccessKey);
				m_outOfSequence = new BitErrorModelElement(true, m_cloneAccessKey);
				m_countFrameLossVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
				m_rateFrameLossVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
				m_countOutOfSequenceVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
				m_rateOutOfSequenceVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
				m_frameLossPassFailVerdictUnit = new ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
				m_outOfSequencePassFailVerdictUnit = new ValueModelElement<TrafficGenThresholdUnit>(true, m_cloneAccessKey);
				m_frameLossThreshold = new DoubleModelElement(true, m_cloneAccessKey);
				m_outOfSequenceThreshold = new DoubleModelElement(true, m_cloneAccessKey);

				// A null loader is allowed and simply skips configuration loading.
				if (configurationLoader != null) {
					configurationLoader.LoadConfiguration(this);
				}
		}
		#endregion

		#region ---Public Methods---
		/// <summary>
		/// The Int64ModelElement is exposed through a string-typed value interface. Its long value
		/// comes from GetFrameCountTx, which is wired in OnInitialize.
		/// </summary>
		public IValueModelElement<string> TotalTxCount {
			get { return m_txFrameCount; }
		}

		public IValueModelElement<string> TotalRxCount {
			get { return m_rxFrameCount; }
		}

		/// <summary>
		/// The four verdict properties expose ResultStatus values that are only read from the
		/// instrument. No setter is registered for them in OnInitialize.
		/// </summary>
		public IValueModelElement<ResultStatus> CountFrameLossTyped {
			get { return m_countFrameLossVerdict; }
		}

		public IValueModelElement<ResultStatus> RateFrameLossTyped {
			get { return m_rateFrameLossVerdict; }
		} 

		public IValueModelElement<ResultStatus> CountOutOfSequenceTyped {
			get { return m_countOutOfSequenceVerdict; }
		}

		public IValueModelElement<ResultStatus> RateOutOfSequenceTyped {
			get { return m_rateOutOfSequenceVerdict; }
		} 

		/// <summary>
		/// Frame loss and out-of-sequence are error elements whose IError value comes from the
		/// stream controller's receive statistics.
		/// </summary>
		public IErrorModelElement FrameLoss {
			get { return m_frameLoss; }
		}

		public IErrorModelElement OutOfSequence {
			get { return m_outOfSequence; }
		}

		/// <summary>
		/// The threshold unit elements are editable. A written value goes through
		/// SetFrameLossPassFailVerdictUnit or SetOutOfSequencePassFailVerdictUnit to the threshold
		/// injection instance.
		/// </summary>
		public IValueModelElement<TrafficGenThresholdUnit> FrameLossThresholdUnitTyped {
			get { return m_frameLossPassFailVerdictUnit; }
		}

		public IValueModelElement<TrafficGenThresholdUnit> OutOfSequenceThresholdUnitTyped {
			get { return m_outOfSequencePassFailVerdictUnit; }
		}

		/// <summary>
		/// The thresholds are DoubleModelElements exposed as string range elements. Their bounds
		/// come from the Min and Max getter callbacks wired in OnInitialize, so the range follows
		/// whatever the instrument reports.
		/// </summary>
		public IRangeValueModelElement<string> FrameLossThreshold {
			get { return m_frameLossThreshold; }
		}

		public IRangeValueModelElement<string> OutOfSequenceThreshold {
			get { return m_outOfSequenceThreshold; }
		}
		#endregion

		#region ---Private Fields---
		/// <summary>
		/// Only the two thresholds and the two threshold units are registered with setters. The
		/// remaining eight fields are display-only values refreshed through callbacks.
		/// </summary>
		private readonly ValueModelElement<ResultStatus> m_countFrameLossVerdict;
		private readonly ValueModelElement<ResultStatus> m_countOutOfSequenceVerdict;
		private readonly BitErrorModelElement m_frameLoss;
		private readonly ValueModelElement<TrafficGenThresholdUnit> m_frameLossPassFailVerdictUnit;
		private readonly DoubleModelElement m_frameLossThreshold;
		private readonly BitErrorModelElement m_outOfSequence;
		private readonly ValueModelElement<TrafficGenThresholdUnit> m_outOfSequencePassFailVerdictUnit;
		private readonly DoubleModelElement m_outOfSequenceThreshold;
		private readonly ValueModelElement<ResultStatus> m_rateFrameLossVerdict;
		private readonly ValueModelElement<ResultStatus> m_rateOutOfSequenceVerdict;
		private readonly Int64ModelElement m_rxFrameCount;
		private readonly Int64ModelElement m_txFrameCount;
		#endregion

		#region ---Interop Instance CLones---
		/// <summary>
		/// Each clone helper follows the same rule: use the clone from GetCloneForWrapper when it
		/// is non-null, otherwise fall back to the live instance from InterfaceLoader. Callers
		/// therefore read from the live instance whenever GetCloneForWrapper returns null.
		/// </summary>
		private IMacStatisticTx GetMacStatisticTxClone() {
			IMacStatisticTx iMacStatisticTx = GetCloneForWrapper(InterfaceLoader.MacStatisticTxInstance);
			if (iMacStatisticTx != null) {
				return iMacStatisticTx;
			}
			return InterfaceLoader.MacStatisticTxInstance;
		}

		private IMacStatisticRx GetMacStatisticRxClone() {
			IMacStatisticRx iMacStatisticRx = GetCloneForWrapper(InterfaceLoader.MacStatisticRxInstance);
			if (iMacStatisticRx != null) {
				return iMacStatisticRx;
			}
			return InterfaceLoader.MacStatisticRxInstance;
		}

		private IStreamControllerStatisticRx GetStreamControllerStatisticRxClone() {
			IStreamControllerStatisticRx iStreamControllerStatisticRx = GetCloneForWrapper(InterfaceLoader.StreamControllerStatisticRxInstance);
			if (iStreamControllerStatisticRx != null) {
				return iStreamControllerStatisticRx;
			}
			return InterfaceLoader.StreamControllerStatisticRxInstance;
		}

		private IStreamControllerThresholdStatistic GetStreamControllerThresholdStatisticClone() {
			IStreamControllerThresholdStatistic iStreamControllerThresholdStatistic = GetCloneForWrapper(InterfaceLoader.StreamControllerThresholdStatisticInstance);
			if (iStreamControllerThresholdStatistic != null) {
				return iStreamControllerThresholdStatistic;
			}
			return InterfaceLoader.StreamControllerThresholdStatisticInstance;
		}

		private IStreamControllerThresholdInjection GetStreamControllerThresholdInjectionClone() {
			IStreamControllerThresholdInjection iStreamControllerThresholdInjection = GetCloneForWrapper(InterfaceLoader.StreamControllerThresholdInjectionInstance);
			if (iStreamControllerThresholdInjection != null) {
				return iStreamControllerThresholdInjection;
			}
			return InterfaceLoader.StreamControllerThresholdInjectionInstance;
		}

		/// <summary>
		/// The expert mode instance is read here by the threshold-unit display-state getters, but
		/// OnConnect does not pass it to RegisterWrapperInstance.
		/// </summary>
		private IExpertModeInjection GetExpertModeInjectionClone() {
			IExpertModeInjection iExpertModeInjection = GetCloneForWrapper(InterfaceLoader.ExpertModeInjectionInstance);
			if (iExpertModeInjection != null) {
				return iExpertModeInjection;
			}
			return InterfaceLoader.ExpertModeInjectionInstance;
		}
		#endregion
		#region ---Overrides---
		/// <summary>
		/// The base labels are set first. Only the counts, errors, threshold units and thresholds
		/// get labels here; the four verdict elements receive none in this method.
		/// </summary>
		protected override void LoadStrings() {
			base.LoadStrings();
			m_rxFrameCount.SetLabel(StringLoader.TotalRxFrameCount);
			m_txFrameCount.SetLabel(StringLoader.TotalTxFrameCount);
			m_outOfSequence.SetLabel(StringLoader.OutOfSequence);
			m_frameLoss.SetLabel(StringLoader.FrameLoss);
			m_frameLossPassFailVerdictUnit.SetLabel(StringLoader.FrameLossPassFailVerdict);
			m_outOfSequencePassFailVerdictUnit.SetLabel(StringLoader.OutOfSequencePassFailVerdict);
			m_frameLossThreshold.SetLabel(StringLoader.FrameLossThreshold);
			m_outOfSequenceThreshold.SetLabel(StringLoader.OutOfSequenceThreshold);
		}

		/// <summary>
		/// Runs when the threshold injection instance notifies (see OnConnect). It picks each
		/// threshold's formatter from that threshold's current unit. For example, if frame loss
		/// uses ThresholdUnitRate and out-of-sequence uses any other unit, frame loss shows through
		/// RateFormatter and out-of-sequence through DoubleFormatter(0). Until the first
		/// notification, the thresholds keep the formatter they were created with.
		/// </summary>
		private void OnStreamControllerThresholdInjectionNotify() {
			if (GetFrameLossPassFailVerdictUnit() == TrafficGenThresholdUnit.ThresholdUnitRate) {
				// A new formatter object is assigned on every notification, even when the unit has
				// not changed.
				m_frameLossThreshold.Formatter = new RateFormatter();
			}
			else {
				// Every unit other than ThresholdUnitRate falls into this branch and is formatted
				// as a double with 0 passed to DoubleFormatter.
				m_frameLossThreshold.Formatter = new DoubleFormatter(0);
			}

			if (GetOutOfSequencePassFailVerdictUnit() == TrafficGenThresholdUnit.ThresholdUnitRate) {
				m_outOfSequenceThreshold.Formatter = new RateFormatter();
			}
			else {
				m_outOfSequenceThreshold.Formatter = new DoubleFormatter(0);
			}

		}

		/// <summary>
		/// The base initialization runs first. Afterwards only the thresholds and units are
		/// registered with setters, and every element gets a display-state callback plus a value,
		/// error or bound callback. An element whose callback were left unset here would have
		/// nothing to read its value from.
		/// </summary>
		protected override void OnInitialize() {
			base.OnInitialize();
			RegisterModelElement(m_frameLossThreshold, SetFrameLossThreshold);
			RegisterModelElement(m_outOfSequenceThreshold, SetOutOfSequenceThreshold);
			RegisterModelElement(m_frameLossPassFailVerdictUnit, SetFrameLossPassFailVerdictUnit);
			RegisterModelElement(m_outOfSequencePassFailVerdictUnit, SetOutOfSequencePassFailVerdictUnit);
			m_txFrameCount.DisplayStateCallback = GetFrameCountTxDisplayState;
			m_txFrameCount.ValueGetterCallback = GetFrameCountTx;
			m_rxFrameCount.DisplayStateCallback = GetFrameCountRxDisplayState;
			m_rxFrameCount.ValueGetterCallback = GetFrameCountRx;
			m_frameLoss.DisplayStateCallback = GetFrameLossDisplayState;
			m_frameLoss.ErrorGetterCallback = GetFrameLoss;
			m_outOfSequence.DisplayStateCallback = GetOutOfSequenceDisplayState;
			m_outOfSequence.ErrorGetterCallback = GetOutOfSequence;
			m_countFrameLossVerdict.DisplayStateCallback = GetCountFrameLossVerdictDisplayState;
			m_countFrameLossVerdict.ValueGetterCallback = GetCountFrameLossVerdict;
			m_rateFrameLossVerdict.DisplayStateCallback = GetRateFrameLossVerdictDisplayState;
			m_rateFrameLossVerdict.ValueGetterCallback = GetRateFrameLossVerdict;
			m_countOutOfSequenceVerdict.DisplayStateCallback = GetCountOOSVerdictDisplayState;
			m_countOutOfSequenceVerdict.ValueGetterCallback = GetCountOOSVerdict;
			m_rateOutOfSequenceVerdict.DisplayStateCallback = GetRateOOSVerdictDisplayState;
			m_rateOutOfSequenceVerdict.ValueGetterCallback = GetRateOOSVerdict;
			m_frameLossThreshold.DisplayStateCallback = GetFrameLossThresholdDisplayState;
			m_frameLossThreshold.ValueGetterCallback = GetFrameLossThreshold;
			// Max and min are read on demand, so the threshold range follows the instrument
			// instead of being fixed when the page is created.
			m_frameLossThreshold.MaxGetterCallback = GetFrameLossThresholdMax;
			m_frameLossThreshold.MinGetterCallback = GetFrameLossThresholdMin;
			m_outOfSequenceThreshold.DisplayStateCallback = GetOutOfSequenceThresholdDisplayState;
			m_outOfSequenceThreshold.ValueGetterCallback = GetOutOfSequenceThreshold;
			m_outOfSequenceThreshold.MaxGetterCallback = GetOutOfSequenceThresholdMax;
			m_outOfSequenceThreshold.MinGetterCallback = GetOutOfSequenceThresholdMin;
			m_frameLossPassFailVerdictUnit.DisplayStateCallback = GetFrameLossPassFailVerdictUnitDisplayState;
			m_frameLossPassFailVerdictUnit.ValueGetterCallback = GetFrameLossPassFailVerdictUnit;
			m_outOfSequencePassFailVerdictUnit.DisplayStateCallback = GetOutOfSequencePassFailVerdictUnitDisplayState;
			m_outOfSequencePassFailVerdictUnit.ValueGetterCallback = GetOutOfSequencePassFailVerdictUnit;
		}

		/// <summary>
		/// The wrapper instances are registered after the base connect. These are the instances the
		/// clone helpers pass to GetCloneForWrapper.
		/// </summary>
		protected override void OnConnect() {
			base.OnConnect();
			RegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);
			RegisterWrapperInstance(InterfaceLoader.MacStatisticTxInstance);
			RegisterWrapperInstance(InterfaceLoader.StreamControllerStatisticRxInstance);
			RegisterWrapperInstance(InterfaceLoader.StreamControllerThresholdStatisticInstance);
			// Only the threshold injection instance gets a notification handler, because the
			// threshold formatters depend on the units it holds.
			RegisterWrapperInstance(InterfaceLoader.StreamControllerThresholdInjectionInstance, OnStreamControllerThresholdInjectionNotify);
		}
		#endregion
		#region ---Coutner Module Callbacks---
		private DisplayState GetFrameCountTxDisplayState() {
			IMacStatisticTx interfaceClone = GetMacStatisticTxClone();
			// The interop member state is cast directly to DisplayState, so the two enumerations
			// must share numeric values. "FramesTotal" selects the transmit side's frame total
			// member.
			return (DisplayState)(interfaceClone.GetMemberState("FramesTotal"));
		}
		private long GetFrameCountTx() {
			IMacStatisticTx interfaceClone = GetMacStatisticTxClone();
			// Reads TotalCount from the MAC counter for all frames and casts it to long for the
			// Int64 element.
			return (long)interfaceClone.GetCounter(EMacCounter.MacCounterFramesTotal).TotalCount;
		}

		private DisplayState GetFrameCountRxDisplayState() {
			IMacStatisticRx interfaceClone = GetMacStatisticRxClone();
			// Uses the same member name as the transmit side, but on the receive statistics
			// instance.
			return (DisplayState)(interfaceClone.GetMemberState("FramesTotal"));
		}
		private long GetFrameCountRx() {
			IMacStatisticRx interfaceClone = GetMacStatisticRxClone();
			return (long)interfaceClone.GetCounter(EMacCounter.MacCounterFramesTotal).TotalCount;
		}				   
		#endregion
		#region ---Verdict Module Callbacks---								 
		/// <summary>
		/// The verdict is the threshold crossing indication cast to ResultStatus. Count and rate
		/// verdicts differ only in the member name they pass, ending in Count or Rate.
		/// </summary>
		private ResultStatus GetCountFrameLossVerdict() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(interfaceClone.GetThresholdCrossingIndication("FrameLossThresholdStatisticCount"));
		}

		private ResultStatus GetRateFrameLossVerdict() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(interfaceClone.GetThresholdCrossingIndication("FrameLossThresholdStatisticRate"));
		}

		/// <summary>
		/// Display state and value for a verdict are looked up under the same member name, so the
		/// visibility and the result stay tied to one statistic.
		/// </summary>
		private DisplayState GetCountFrameLossVerdictDisplayState() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (DisplayState)(interfaceClone.GetMemberState("FrameLossThresholdStatisticCount"));
		}

		private DisplayState GetRateFrameLossVerdictDisplayState() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (DisplayState)(interfaceClone.GetMemberState("FrameLossThresholdStatisticRate"));
		}

		private ResultStatus GetCountOOSVerdict() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(interfaceClone.GetThresholdCrossingIndication("OutOfSequenceThresholdStatisticCount"));
		}

		private ResultStatus GetRateOOSVerdict() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(interfaceClone.GetThresholdCrossingIndication("OutOfSequenceThresholdStatisticRate"));
		}

		private DisplayState GetCountOOSVerdictDisplayState() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (DisplayState)(interfaceClone.GetMemberState("OutOfSequenceThresholdStatisticCount"));
		}

		private DisplayState GetRateOOSVerdictDisplayState() {
			IStreamControllerThresholdStatistic interfaceClone = GetStreamControllerThresholdStatisticClone();
			return (DisplayState)(interfaceClone.GetMemberState("OutOfSequenceThresholdStatisticRate"));
		}

		/// <summary>
		/// Asks the stream controller's receive statistics for its frame loss error. The
		/// out-of-sequence getter below does the same for the other error type.
		/// </summary>
		private IError GetFrameLoss() {
			IStreamControllerStatisticRx interfaceClone = GetStreamControllerStatisticRxClone();
			return interfaceClone.GetError(EStreamControllerErrorType.StreamControllerErrorTypeFrameLoss);
		}
		/// <summary>
		/// The member name "FrameLoss" here is looked up on the stream controller receive instance.
		/// GetFrameLossPassFailVerdictUnitDisplayState uses the same name on the expert mode
		/// instance instead.
		/// </summary>
		private DisplayState GetFrameLossDisplayState() {
			IStreamControllerStatisticRx interfaceClone = GetStreamControllerStatisticRxClone();
			return (DisplayState)(interfaceClone.GetMemberState("FrameLoss"));
		}
		private IError GetOutOfSequence() {
			IStreamControllerStatisticRx interfaceClone = GetStreamControllerStatisticRxClone();
			return interfaceClone.GetError(EStreamControllerErrorType.StreamControllerErrorTypeOutOfSequence);
		}
		private DisplayState GetOutOfSequenceDisplayState() {
			IStreamControllerStatisticRx interfaceClone = GetStreamControllerStatisticRxClone();
			return (DisplayState)(interfaceClone.GetMemberState("OutOfSequence"));
		}
		#endregion
		#region ----Pass-Fail Verdict Module Callbacks---					
		/// <summary>
		/// All frame loss threshold getters and both frame loss setters use the member name
		/// "FrameLossThresholdInjection", so renaming it in one place breaks the link between what
		/// is shown and what is written.
		/// </summary>
		private DisplayState GetFrameLossThresholdDisplayState() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (DisplayState)(interfaceClone.GetMemberState("FrameLossThresholdInjection"));
		}
		private double GetFrameLossThreshold() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return interfaceClone.GetThresholdValue("FrameLossThresholdInjection");
		}
		private double GetFrameLossThresholdMin() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			// The instrument's minimum and maximum are cast to double to serve as the bounds of
			// the range element.
			return (double)interfaceClone.GetMemberMinValue("FrameLossThresholdInjection");
		}
		private double GetFrameLossThresholdMax() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (double)interfaceClone.GetMemberMaxValue("FrameLossThresholdInjection");
		}

		private DisplayState GetOutOfSequenceThresholdDisplayState() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (DisplayState)(interfaceClone.GetMemberState("OutOfSequenceThresholdInjection"));
		}
		private double GetOutOfSequenceThreshold() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (double)interfaceClone.GetThresholdValue("OutOfSequenceThresholdInjection");
		}
		private double GetOutOfSequenceThresholdMin() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (double)interfaceClone.GetMemberMinValue("OutOfSequenceThresholdInjection");
		}
		private double GetOutOfSequenceThresholdMax() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (double)interfaceClone.GetMemberMaxValue("OutOfSequenceThresholdInjection");
		}

		/// <summary>
		/// The interop unit is cast to TrafficGenThresholdUnit by numeric value. It is read through
		/// the clone helper and is also used by OnStreamControllerThresholdInjectionNotify to
		/// choose formatters.
		/// </summary>
		private TrafficGenThresholdUnit GetFrameLossPassFailVerdictUnit() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(interfaceClone.GetThresholdUnit("FrameLossThresholdInjection"));
		}

		private TrafficGenThresholdUnit GetOutOfSequencePassFailVerdictUnit() {
			IStreamControllerThresholdInjection interfaceClone = GetStreamControllerThresholdInjectionClone();
			return (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit)(interfaceClone.GetThresholdUnit("OutOfSequenceThresholdInjection"));
		}

		/// <summary>
		/// Whether the unit selectors are shown depends on the expert mode instance, while the unit
		/// value itself lives on the threshold injection instance.
		/// </summary>
		private DisplayState GetFrameLossPassFailVerdictUnitDisplayState() {
			IExpertModeInjection interfaceClone = GetExpertModeInjectionClone();
			return (DisplayState)(interfaceClone.GetMemberState("FrameLoss"));
		}

		private DisplayState GetOutOfSequencePassFailVerdictUnitDisplayState() {
			IExpertModeInjection interfaceClone = GetExpertModeInjectionClone();
			return (DisplayState)(interfaceClone.GetMemberState("OutOfSequence"));
		}
		#endregion
		#region ---Setter Methods---

		/// <summary>
		/// The setter arguments are cast to SetterArgs&lt;double&gt;; arguments of any other
		/// runtime type throw InvalidCastException. The write goes to the live instance, not to a
		/// clone.
		/// </summary>
		private void SetFrameLossThreshold(ISetterArgs setterArgs) {
			SetterArgs<double> typedArgs = (SetterArgs<double>)setterArgs;
			InterfaceLoader.StreamControllerThresholdInjectionInstance.
				SetThresholdValue("FrameLossThresholdInjection", typedArgs.Value);
		}

		private void SetOutOfSequenceThreshold(ISetterArgs setterArgs) {
			SetterArgs<double> typedArgs = (SetterArgs<double>)setterArgs;
			InterfaceLoader.StreamControllerThresholdInjectionInstance.
				SetThresholdValue("OutOfSequenceThresholdInjection", typedArgs.Value);
		}

		/// <summary>
		/// The chosen unit is cast to EThresholdUnit by numeric value, the reverse of the cast in
		/// GetFrameLossPassFailVerdictUnit, so both enumerations must keep the same numbering.
		/// </summary>
		private void SetFrameLossPassFailVerdictUnit(ISetterArgs setterArgs) {
			SetterArgs<TrafficGenThresholdUnit> typedArgs = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;
			InterfaceLoader.StreamControllerThresholdInjectionInstance.
				SetThresholdUnit("FrameLossThresholdInjection", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(typedArgs.Value));
		}

		/// <summary>
		/// Same steps as the frame loss unit setter, writing under the out-of-sequence member name
		/// instead.
		/// </summary>
		private void SetOutOfSequencePassFailVerdictUnit(ISetterArgs setterArgs) {
			SetterArgs<TrafficGenThresholdUnit> typedArgs = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;
			InterfaceLoader.StreamControllerThresholdInjectionInstance.
				SetThresholdUnit("OutOfSequenceThresholdInjection", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(typedArgs.Value));
		}
		#endregion
	}
}
