/*
 * Builds the presentation model for a traffic generator throughput page: transmit rates,
 * throughput verdicts, thresholds, port speed and per-stream receive tables, each exposed as a
 * model element that a view binds to. The constructor creates every element. OnInitialize attaches
 * the getter callbacks, plus setters for the thresholds and the speed. OnConnect registers each
 * instrument interface instance with the base class. Getters read through a clone of the
 * registered instance when the base class returns one and fall back to the live instance
 * otherwise, while setters write straight to the live instance. Member states are cast to
 * DisplayState or ResultStatus, so their numeric values must line up with those enums.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ESpeed
    = Ralsanex.Protocol.Instrument.Interop.ESpeed;
using ETrafficStreamIdentifier
    = Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier;
using IBandwidthRate
    = Ralsanex.Protocol.Instrument.Interop.IBandwidthRate;
using IBaseObject
    = Ralsanex.Protocol.Instrument.Interop.IBaseObject;
using IStreamControllerStatisticTx
    = Ralsanex.Protocol.Instrument.Interop.IStreamControllerStatisticTx;
using IStreamThresholdInjection
    = Ralsanex.Protocol.Instrument.Interop.IStreamThresholdInjection;
using IStreamThresholdStatistic
    = Ralsanex.Protocol.Instrument.Interop.IStreamThresholdStatistic;
using IThroughputData
    = Ralsanex.Protocol.Instrument.Interop.IThroughputData;
using IThroughputMultiStreamDataList
    = Ralsanex.Protocol.Instrument.Interop.IThroughputMultiStreamDataList;
using ITrafficStreamStatisticTx
    = Ralsanex.Protocol.Instrument.Interop.ITrafficStreamStatisticTx;
using ResultStatus
    = Ralsanex.Protocol.Services.UI.Controls.ResultStatus;
using TableRowDoubleModelelement
    = Ralsanex.Protocol.Design.Presentation.TableRowDoubleModelelement;

using Ralsanex.Protocol.Design.Presentation;

using Ralsanex.Protocol.Stream.Presentation;

using Ralsanex.Protocol.Rfc.Presentation;

using Ralsanex.Protocol.Design.Presentation.Ethernet;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	public sealed class TrafficGenThroughputPageModel
		: InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenThroughputInterfaceLoader>
	{
		/// <summary>
		/// Holds one transmit-rate element per secondary stream, sized by
		/// InterfaceLoader.NumberOfStream. OnInitialize wires indices 0 through 8 explicitly, so it
		/// needs at least nine entries.
		/// </summary>
		private readonly BandwidthModelElement[] m_transmitRate;
		/// <summary>
		/// Transmit rate of the main stream, read from the instance that is not tied to a stream
		/// identifier.
		/// </summary>
		private readonly BandwidthModelElement m_transmitRateMainStream;

		/// <summary>
		/// Verdict of the current throughput against the injected thresholds, taken from the
		/// threshold statistic instance.
		/// </summary>
		private readonly ValueModelElement<ResultStatus> m_currentMainStreamVerdict;
		/// <summary>
		/// Same verdict as the current one, but evaluated on the average throughput key.
		/// </summary>
		private readonly ValueModelElement<ResultStatus> m_averageMainStreamVerdict;

		/// <summary>
		/// Lower throughput threshold. Its value, its allowed range and its setter all use the
		/// ThroughputThresholdInjectionMin key.
		/// </summary>
		private readonly Rfc2544ThresholdInjectionModelElement m_thresholdMin;
		/// <summary>
		/// Upper throughput threshold, mirroring m_thresholdMin under the
		/// ThroughputThresholdInjectionMax key.
		/// </summary>
		private readonly Rfc2544ThresholdInjectionModelElement m_thresholdMax;

		/// <summary>
		/// Selectable port speed. It is the only one of the two speed lists registered with a
		/// setter, so only this one writes back to the port.
		/// </summary>
		private ListValueModelElement<ESpeed>	m_speed;
		/// <summary>
		/// Filled from the same available-speed list as m_speed, but only its selected value is
		/// read, from AutoSpeed.
		/// </summary>
		private ListValueModelElement<ESpeed>	m_autoSpeed;

		/// <summary>
		/// Per-stream receive statistics in percent, one row per entry returned by
		/// GetAllTrafficStreamStatsInPercent.
		/// </summary>
		private TableDoubleModelElement	m_resultsTablePercent;
		/// <summary>
		/// Per-stream receive statistics in bits per second, with the same five columns as the
		/// percent table.
		/// </summary>
		private TableDoubleModelElement	m_resultsTableBps;

		/// <summary>
		/// Total receive rate in megabits per second, derived from UtilizationInBps.
		/// </summary>
		private readonly DoubleModelElement	m_totalRXRateMbps;
		/// <summary>
		/// Total receive rate as the raw Utilization value.
		/// </summary>
		private readonly DoubleModelElement	m_totalRXRatePercent;

		/// <summary>
		/// Total transmit bandwidth of all enabled streams, read from the stream controller
		/// statistic.
		/// </summary>
		private readonly BandwidthModelElement	m_totalTxRate;

		public TrafficGenThroughputPageModel
		(
			Design.UI.IExceptionObserver						exceptionObserver,
			PageModelID											pageModelID,
			ITrafficGenStringLoader								stringLoader,
			IConfigurationLoader<TrafficGenThroughputPageModel, Design.Instrument.ProtocolInstrument>	configurationLoader,
			ITrafficGenThroughputInterfaceLoader				interfaceLoader
		)
			: base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
		{
			// Every element gets the inherited m_cloneAccessKey.
			m_transmitRateMainStream = new BandwidthModelElement(m_cloneAccessKey);

			// Uses the same count that OnConnect loops over when it registers the per-stream
			// instances.
			m_transmitRate = new BandwidthModelElement[InterfaceLoader.NumberOfStream];
			for (int i = 0; i < InterfaceLoader.NumberOfStream; i++)
				m_transmitRate[i] = new BandwidthModelElement(m_cloneAccessKey);

			m_currentMainStreamVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);

			m_averageMainStreamVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);

			m_thresholdMin = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
			m_thresholdMax = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);

			m_speed			= new ListValueModelElement<ESpeed>(true, m_cloneAccessKey);
			m_autoSpeed		= new ListValueModelElement<ESpeed>(true, m_cloneAccessKey);

			// The column order must match the order in which the row builders add values: Current,
			// Average, Minimum, Maximum, then DisplayState.
			m_resultsTablePercent		= new TableDoubleModelElement(m_cloneAccessKey, new[] { "Current", "Average", "Minimum", "Maximum", "DisplayState" });
			m_resultsTableBps			= new TableDoubleModelElement(m_cloneAccessKey, new[] { "Current", "Average", "Minimum", "Maximum", "DisplayState" });

			m_totalRXRateMbps	= new DoubleModelElement(true, m_cloneAccessKey);
			m_totalRXRatePercent = new DoubleModelElement(true, m_cloneAccessKey);

			m_totalTxRate	= new BandwidthModelElement(m_cloneAccessKey);

			// Runs last so that every element already exists when the loader touches the page. A
			// null loader simply skips configuration.
			if (configurationLoader != null)
				configurationLoader.LoadConfiguration(this);
		}

		public IBandwidthModelElement TransmitRateMainStream
		{
			get { return m_transmitRateMainStream; }
		}

		public IValueModelElement<ResultStatus> CurrentMainStreamVerdictTyped
		{
			get { return m_currentMainStreamVerdict; }
		}

		public IValueModelElement<ResultStatus> AverageMainStreamVerdictTyped
		{
			get { return m_averageMainStreamVerdict; }
		}

		public ExpertMode.Presentation.IThresholdInjectionModelElement<SuiConversionEthernet.PortSpeed, SuiConversion.BandwidthRateUnit> ThresholdMin
		{
			get { return m_thresholdMin; }
		}

		public ExpertMode.Presentation.IThresholdInjectionModelElement<SuiConversionEthernet.PortSpeed, SuiConversion.BandwidthRateUnit> ThresholdMax
		{
			get { return m_thresholdMax; }
		}

		public IListValueModelElementTyped<ESpeed>	SpeedTyped
		{
			get { return m_speed; }
        }

		public IListValueModelElementTyped<ESpeed>	AutoSpeedTyped
		{
			get { return m_autoSpeed; }
		}

		public ITableDoubleModelElement				ResultsTablePercent
		{
			get { return m_resultsTablePercent; }
		}

		public ITableDoubleModelElement				ResultsTableBps
		{
			get { return m_resultsTableBps; }
		}

		/// <summary>
		/// The element holds a double produced by GetTotalRXRateMbps and is exposed through the
		/// string-typed range interface.
		/// </summary>
		public IRangeValueModelElement<string> TotalRXRateMbps
		{
			get
			{
				return m_totalRXRateMbps;
			}
		}

		public IRangeValueModelElement<string> TotalRXRatePercent
		{
			get
			{
				return m_totalRXRatePercent;
			}
		}

		public IBandwidthModelElement			TotalTxRate
		{
			get { return m_totalTxRate; }
		}

		/// <summary>
		/// Maps a stream identifier to an array slot by subtracting one. An identifier whose
		/// integer value is 3 reads index 2. A value below 1 or above NumberOfStream throws
		/// IndexOutOfRangeException.
		/// </summary>
		public IBandwidthModelElement GetTransmitRateModelElement(ETrafficStreamIdentifier streamNumber)
		{
			return m_transmitRate[(int)streamNumber - 1];
		}

		// Wrapper object(s)

		private ITrafficStreamStatisticTx GetTrafficStreamStatisticTxClone()
		{
			// GetCloneForWrapper gives null when no clone is available, and the live instance from
			// InterfaceLoader is used instead. The other Get...Clone helpers below follow the same
			// pattern.
			var wrapper = GetCloneForWrapper<ITrafficStreamStatisticTx>(InterfaceLoader.TrafficStreamStatisticTxInstance);
			return wrapper != null ? wrapper : InterfaceLoader.TrafficStreamStatisticTxInstance;
		}

		private IStreamThresholdStatistic GetTrafficStreamThresholdStatisticClone()
		{
			var wrapper = GetCloneForWrapper<IStreamThresholdStatistic>(InterfaceLoader.StreamThresholdStatisticInstance);
			return wrapper != null ? wrapper : InterfaceLoader.StreamThresholdStatisticInstance;
		}

		/// <summary>
		/// Per-stream variant. It asks InterfaceLoader for the stream's instance again on the
		/// fallback path instead of reusing the first result.
		/// </summary>
		private ITrafficStreamStatisticTx GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier streamNumber)
		{
			var wrapper = GetCloneForWrapper<ITrafficStreamStatisticTx>(InterfaceLoader.TrafficStreamStatisticTxStreamInstance(streamNumber));
			return wrapper != null ? wrapper : InterfaceLoader.TrafficStreamStatisticTxStreamInstance(streamNumber);
		}

		private IStreamThresholdInjection GetTrafficStreamThresholdInjectionClone()
		{
			var wrapper = GetCloneForWrapper<IStreamThresholdInjection>(InterfaceLoader.StreamThresholdInjectionInstance);
			return wrapper != null ? wrapper : InterfaceLoader.StreamThresholdInjectionInstance;
		}

		/// <summary>
		/// Port configuration supplies both the speed list contents and the selected speed values.
		/// </summary>
		private Instrument.Interop.IEthernetPortConfiguration GetEthernetPortConfigurationClone()
		{
			var wrapper = GetCloneForWrapper<Instrument.Interop.IEthernetPortConfiguration>(InterfaceLoader.EthernetPortConfigurationInstance);
			return wrapper != null ? wrapper : InterfaceLoader.EthernetPortConfigurationInstance;
		}


		/// <summary>
		/// One receive statistic instance serves the results tables and all total RX and TX figures
		/// below.
		/// </summary>
		private Instrument.Interop.IMultiStreamStatisticRx GetMultiStreamStatisticRxClone()
		{
			var wrapper = GetCloneForWrapper<Instrument.Interop.IMultiStreamStatisticRx>(InterfaceLoader.MultiStreamStatisticRxInstance);
			return wrapper != null ? wrapper : InterfaceLoader.MultiStreamStatisticRxInstance;
		}

		private IStreamControllerStatisticTx GetStreamControllerStatisticsTxClone()
		{
			var wrapper = GetCloneForWrapper<IStreamControllerStatisticTx>(InterfaceLoader.StreamControllerStatisticTxInstance);
			return wrapper != null ? wrapper : InterfaceLoader.StreamControllerStatisticTxInstance;
		}
		

		/// <summary>
		/// Fills both speed lists from the port's available speeds, using StringLoader.GetSpeedItem
		/// for each item's display text. The cast to the non-generic IEnumerable matches what
		/// FillFromList accepts. GetAvailableSpeeds is called once per list.
		/// </summary>
		private void LoadEthernetPortConfiguration()
		{
			var ethernetPortConfig = GetEthernetPortConfigurationClone();

			m_speed.FillFromList((System.Collections.IEnumerable)ethernetPortConfig.GetAvailableSpeeds(), StringLoader.GetSpeedItem);
            m_autoSpeed.FillFromList((System.Collections.IEnumerable)ethernetPortConfig.GetAvailableSpeeds(), StringLoader.GetSpeedItem);
		}

		/// <summary>
		/// Calls the base first and then sets labels on a subset of elements. The single
		/// ThresholdsMinMax label is attached to m_thresholdMin only, and both total RX elements
		/// share the TotalRXRate label.
		/// </summary>
		protected override void LoadStrings()
		{
			base.LoadStrings();

			m_transmitRateMainStream.SetLabel(StringLoader.TXRate);
			m_thresholdMin.SetLabel(StringLoader.ThresholdsMinMax);

			m_speed.SetLabel(StringLoader.Speed);

			m_totalRXRateMbps.SetLabel(StringLoader.TotalRXRate);
			m_totalRXRatePercent.SetLabel(StringLoader.TotalRXRate);
			m_totalTxRate.SetLabel(StringLoader.TotalTXRate);
		}

		/// <summary>
		/// Registers setters for the three writable elements and then attaches getter callbacks to
		/// the rest. The base is initialized first.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// RegisterModelElement pairs an element with the method that receives its SetterArgs,
			// so these three are the only inputs this page forwards to the instrument.
			RegisterModelElement(m_thresholdMin, SetThresholdMin);
			RegisterModelElement(m_thresholdMax, SetThresholdMax);
			RegisterModelElement(m_speed, SetSelectedSpeed);

			// Array index 0 reads TrafficStreamIdentifier2, and each later index reads one
			// identifier higher, up to index 8 with TrafficStreamIdentifier10. Each slot shows
			// that stream's AverageRate and its member state.
			m_transmitRate[0].DisplayStateCallback = GetTransmitRateStream2DisplayState;
			m_transmitRate[0].ValueGetterCallback = GetTransmitRateStream2;
			m_transmitRate[1].DisplayStateCallback = GetTransmitRateStream3DisplayState;
			m_transmitRate[1].ValueGetterCallback = GetTransmitRateStream3;
			m_transmitRate[2].DisplayStateCallback = GetTransmitRateStream4DisplayState;
			m_transmitRate[2].ValueGetterCallback = GetTransmitRateStream4;
			m_transmitRate[3].DisplayStateCallback = GetTransmitRateStream5DisplayState;
			m_transmitRate[3].ValueGetterCallback = GetTransmitRateStream5;
			m_transmitRate[4].DisplayStateCallback = GetTransmitRateStream6DisplayState;
			m_transmitRate[4].ValueGetterCallback = GetTransmitRateStream6;
			m_transmitRate[5].DisplayStateCallback = GetTransmitRateStream7DisplayState;
			m_transmitRate[5].ValueGetterCallback = GetTransmitRateStream7;
			m_transmitRate[6].DisplayStateCallback = GetTransmitRateStream8DisplayState;
			m_transmitRate[6].ValueGetterCallback = GetTransmitRateStream8;
			m_transmitRate[7].DisplayStateCallback = GetTransmitRateStream9DisplayState;
			m_transmitRate[7].ValueGetterCallback = GetTransmitRateStream9;
			m_transmitRate[8].DisplayStateCallback = GetTransmitRateStream10DisplayState;
			m_transmitRate[8].ValueGetterCallback = GetTransmitRateStream10;

			m_transmitRateMainStream.DisplayStateCallback = GetTransmitRateDisplayState;
			m_transmitRateMainStream.ValueGetterCallback = GetTransmitRate;

			m_currentMainStreamVerdict.DisplayStateCallback = GetCurrentMainStreamVerdictDisplayState;
			m_currentMainStreamVerdict.ValueGetterCallback = GetCurrentMainStreamVerdict;

			m_averageMainStreamVerdict.DisplayStateCallback = GetAverageMainStreamVerdictDisplayState;
			m_averageMainStreamVerdict.ValueGetterCallback = GetAverageMainStreamVerdict;

			// Each threshold element gets its value and its allowed bounds from the injection
			// instance, all under the same key for min or max.
			m_thresholdMin.DisplayStateCallback = GetThresholdMinDisplayState;
			m_thresholdMin.GetThresholdValueCallback = GetThresholdMin;
			m_thresholdMin.GetThresholdMaxValueCallback = GetThresholdMinMaximumValue;
			m_thresholdMin.GetThresholdMinValueCallback = GetThresholdMinMinimumValue;
			m_thresholdMax.DisplayStateCallback = GetThresholdMaxDisplayState;
			m_thresholdMax.GetThresholdValueCallback = GetThresholdMax;
			m_thresholdMax.GetThresholdMaxValueCallback = GetThresholdMaxMaximumValue;
			m_thresholdMax.GetThresholdMinValueCallback = GetThresholdMaxMinimumValue;

			m_speed.DisplayStateCallback = GetSpeedDisplayState;
			m_speed.SelectedValueGetterCallback = GetSpeedSelectedValue;
			m_autoSpeed.SelectedValueGetterCallback = GetAutoSpeedSelectedValue;
			
			// Tables have no display-state callback; each row carries its own DisplayState as the
			// last column value.
			m_resultsTablePercent.RowsCallback = GetThroughputResultsTableInPercent;
			m_resultsTableBps.RowsCallback = GetThroughputResultsTableInBps;

			// The Mbps element is paired with the UtilizationBps state and the bits-per-second
			// getter. The percent element is paired with the Utilization state and the raw getter.
			m_totalRXRateMbps.DisplayStateCallback = GetTotalRXRateMbpsDisplayState;
			((ValueModelElement<double>)m_totalRXRateMbps).ValueGetterCallback = GetTotalRXRateMbps;
			m_totalRXRatePercent.DisplayStateCallback = GetTotalRXRateDisplayState;
			((ValueModelElement<double>)m_totalRXRatePercent).ValueGetterCallback = GetTotalRXRate;

			m_totalTxRate.DisplayStateCallback = GetTotalTransmitRateDisplayState;
			m_totalTxRate.ValueGetterCallback = GetTotalTransmitRate;
		}

		/// <summary>
		/// Registers every instrument instance this page reads, so that GetCloneForWrapper can find
		/// them. The base connects first.
		/// </summary>
		protected override void OnConnect()
		{
			base.OnConnect();

			RegisterWrapperInstance((IBaseObject)InterfaceLoader.StreamThresholdStatisticInstance);
			RegisterWrapperInstance((IBaseObject)InterfaceLoader.TrafficStreamStatisticTxInstance);
			// Starts at 1 and includes NumberOfStream, because the loop index is cast directly to
			// ETrafficStreamIdentifier. With 10 streams, identifiers 1 through 10 are registered.
			for (int i = 1; i <= InterfaceLoader.NumberOfStream; i++)
				RegisterWrapperInstance((IBaseObject)InterfaceLoader.TrafficStreamStatisticTxStreamInstance((ETrafficStreamIdentifier)i));
			RegisterWrapperInstance((IBaseObject)InterfaceLoader.StreamThresholdInjectionInstance);
			// The port configuration is the only instance registered together with a method,
			// LoadEthernetPortConfiguration, which fills the speed lists.
			RegisterWrapperInstance((IBaseObject)InterfaceLoader.EthernetPortConfigurationInstance, LoadEthernetPortConfiguration);
			RegisterWrapperInstance((IBaseObject)InterfaceLoader.MultiStreamStatisticRxInstance);
			RegisterWrapperInstance((IBaseObject)InterfaceLoader.StreamControllerStatisticTxInstance);
		}

		/// <summary>
		/// The display state comes from the AverageRate member, the same member the matching value
		/// getter returns. The other per-stream pairs below differ only in the identifier.
		/// </summary>
		private Services.UI.Controls.DisplayState GetTransmitRateStream2DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier2);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		/// <summary>
		/// Returns the stream's average rate, not an instantaneous one.
		/// </summary>
		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream2()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier2);
			return wrapper.AverageRate;
		}

		private Services.UI.Controls.DisplayState GetTransmitRateStream3DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier3);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream3()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier3);
			return wrapper.AverageRate;
		}

		private Services.UI.Controls.DisplayState GetTransmitRateStream4DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier4);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream4()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier4);
			return wrapper.AverageRate;
		}

		private Services.UI.Controls.DisplayState GetTransmitRateStream5DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier5);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream5()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier5);
			return wrapper.AverageRate;
		}

		private Services.UI.Controls.DisplayState GetTransmitRateStream6DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier6);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream6()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier6);
			return wrapper.AverageRate;
		}

		private Services.UI.Controls.DisplayState GetTransmitRateStream7DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier7);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream7()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier7);
			return wrapper.AverageRate;
		}

		private Services.UI.Controls.DisplayState GetTransmitRateStream8DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier8);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream8()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier8);
			return wrapper.AverageRate;
		}

		private Services.UI.Controls.DisplayState GetTransmitRateStream9DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier9);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream9()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier9);
			return wrapper.AverageRate;
		}

		/// <summary>
		/// Last per-stream pair, bound to m_transmitRate[8].
		/// </summary>
		private Services.UI.Controls.DisplayState GetTransmitRateStream10DisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier10);
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("AverageRate"));
		}

		private Instrument.Interop.ComBandwidthRate GetTransmitRateStream10()
		{
			var wrapper = GetTrafficStreamStatisticTxClone(ETrafficStreamIdentifier.TrafficStreamIdentifier10);
			return wrapper.AverageRate;
		}

		/// <summary>
		/// Casts the threshold crossing indication for the current-throughput key to ResultStatus.
		/// The average verdict below uses the same call with the average key.
		/// </summary>
		private ResultStatus GetCurrentMainStreamVerdict()
		{
			var wrapper = GetTrafficStreamThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(wrapper.GetThresholdCrossingIndication("TrafficStreamThroughputThresholdStatisticCurrent"));
		}

		private ResultStatus GetAverageMainStreamVerdict()
		{
			var wrapper = GetTrafficStreamThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(wrapper.GetThresholdCrossingIndication("TrafficStreamThroughputThresholdStatisticAverage"));
		}

		/// <summary>
		/// Display state of the verdict, read under the same key as the verdict itself, so the
		/// state and the value stay paired.
		/// </summary>
		private Services.UI.Controls.DisplayState GetCurrentMainStreamVerdictDisplayState()
		{
			var wrapper = GetTrafficStreamThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("TrafficStreamThroughputThresholdStatisticCurrent"));
		}

		private Services.UI.Controls.DisplayState GetAverageMainStreamVerdictDisplayState()
		{
			var wrapper = GetTrafficStreamThresholdStatisticClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("TrafficStreamThroughputThresholdStatisticAverage"));
		}



		/// <summary>
		/// Main stream state, read from the instance registered without a stream identifier.
		/// </summary>
		private Services.UI.Controls.DisplayState GetTransmitRateDisplayState()
		{
			var wrapper = GetTrafficStreamStatisticTxClone();
			var state = wrapper.GetMemberState("AverageRate");
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(state);
		}

		/// <summary>
		/// Average rate of the main stream.
		/// </summary>
		private Instrument.Interop.ComBandwidthRate GetTransmitRate()
		{
			var wrapper = GetTrafficStreamStatisticTxClone();
			var rate = wrapper.AverageRate;

			return rate;
		}

		/// <summary>
		/// Display state of the upper threshold, from the clone or the live injection instance.
		/// </summary>
		private Services.UI.Controls.DisplayState GetThresholdMaxDisplayState()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(injectionWrapper.GetMemberState("ThroughputThresholdInjectionMax"));
		}

		private Services.UI.Controls.DisplayState GetThresholdMinDisplayState()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(injectionWrapper.GetMemberState("ThroughputThresholdInjectionMin"));
		}

		private double GetThresholdMax()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return Convert.ToDouble(injectionWrapper.GetThresholdValue("ThroughputThresholdInjectionMax"));
		}

		private double GetThresholdMaxMaximumValue()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return Convert.ToDouble((object)injectionWrapper.GetMemberMaxValue("ThroughputThresholdInjectionMax"));
		}

		private double GetThresholdMaxMinimumValue()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return Convert.ToDouble((object)injectionWrapper.GetMemberMinValue("ThroughputThresholdInjectionMax"));
		}

		/// <summary>
		/// Same conversion as GetThresholdMax, applied to the lower-threshold key.
		/// </summary>
		private double GetThresholdMin()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return Convert.ToDouble(injectionWrapper.GetThresholdValue("ThroughputThresholdInjectionMin"));
		}

		/// <summary>
		/// Upper bound of the lower threshold, converted the same way as the max-threshold bounds.
		/// </summary>
		private double GetThresholdMinMaximumValue()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return Convert.ToDouble((object)injectionWrapper.GetMemberMaxValue("ThroughputThresholdInjectionMin"));
		}

		private double GetThresholdMinMinimumValue()
		{
			var injectionWrapper = GetTrafficStreamThresholdInjectionClone();
			return Convert.ToDouble((object)injectionWrapper.GetMemberMinValue("ThroughputThresholdInjectionMin"));
		}
		
		/// <summary>
		/// The state is read under the Speed2 member key, while the value getter reads the Speed
		/// property.
		/// </summary>
		private Services.UI.Controls.DisplayState GetSpeedDisplayState()
		{
			var ethernetPortConfigurationWrapper = GetEthernetPortConfigurationClone();
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(ethernetPortConfigurationWrapper.GetMemberState("Speed2"));
		}

		/// <summary>
		/// Currently selected port speed. It is compared against the list filled by
		/// LoadEthernetPortConfiguration.
		/// </summary>
		private ESpeed GetSpeedSelectedValue()
		{
			var ethernetPortConfigurationWrapper = GetEthernetPortConfigurationClone();
			return ethernetPortConfigurationWrapper.Speed;
		}

		/// <summary>
		/// Speed reported for the auto setting, shown through m_autoSpeed.
		/// </summary>
		private ESpeed GetAutoSpeedSelectedValue()
		{
			var ethernetPortConfigurationWrapper = GetEthernetPortConfigurationClone();
			return ethernetPortConfigurationWrapper.AutoSpeed;
		}

		/// <summary>
		/// Builds one row per entry of the percent statistics list, in index order. For example, an
		/// entry with Current 95.2, Average 94.8, Minimum 90.1 and Maximum 99.0 becomes the row
		/// [95.2, 94.8, 90.1, 99.0, state], where state is the DisplayState enum cast to double. An
		/// empty list yields an empty read-only collection.
		/// </summary>
		private ReadOnlyCollection<TableRowDoubleModelelement> GetThroughputResultsTableInPercent()
		{
			var list = new List<TableRowDoubleModelelement>();
			var throughputDataListWrapper = GetMultiStreamStatisticRxClone();
			IThroughputMultiStreamDataList throughputDataList = throughputDataListWrapper.GetAllTrafficStreamStatsInPercent();

			for (int i = 0; i < throughputDataList.Count; i++)
			{
				IThroughputData throughputData = throughputDataList[i];

				var listValuesAcc = new List<double>();
				listValuesAcc.Add(throughputData.Current);
				listValuesAcc.Add(throughputData.Average);
				listValuesAcc.Add(throughputData.Minimum);
				listValuesAcc.Add(throughputData.Maximum);
				listValuesAcc.Add((double)throughputData.DisplayState);

				list.Add(new TableRowDoubleModelelement(m_resultsTablePercent.ColumnHeaders, listValuesAcc));
			}

			ReadOnlyCollection<TableRowDoubleModelelement> models = new ReadOnlyCollection<TableRowDoubleModelelement>(list);
			return models;
		}

		/// <summary>
		/// Same row layout as the percent table, filled from the bits-per-second statistics. The
		/// row headers are taken from the percent table, whose column names are identical.
		/// </summary>
		private ReadOnlyCollection<TableRowDoubleModelelement> GetThroughputResultsTableInBps()
		{
			var list = new List<TableRowDoubleModelelement>();
			var throughputDataListWrapper = GetMultiStreamStatisticRxClone();
			IThroughputMultiStreamDataList throughputDataList = throughputDataListWrapper.GetAllTrafficStreamStatsInBps();

			for (int i = 0; i < throughputDataList.Count; i++)
			{
				IThroughputData throughputData = throughputDataList[i];

				var listValuesAcc = new List<double>();
				listValuesAcc.Add(throughputData.Current);
				listValuesAcc.Add(throughputData.Average);
				listValuesAcc.Add(throughputData.Minimum);
				listValuesAcc.Add(throughputData.Maximum);
				listValuesAcc.Add((double)throughputData.DisplayState);

				list.Add(new TableRowDoubleModelelement(m_resultsTablePercent.ColumnHeaders, listValuesAcc));
			}

			ReadOnlyCollection<TableRowDoubleModelelement> models = new ReadOnlyCollection<TableRowDoubleModelelement>(list);
			return models;
		}
		

		/// <summary>
		/// The state is read under TotalEnabledBandwidth, the same member that GetTotalTransmitRate
		/// returns.
		/// </summary>
		private Services.UI.Controls.DisplayState GetTotalTransmitRateDisplayState()
		{
			var wrapper = GetStreamControllerStatisticsTxClone();
			Services.UI.Controls.DisplayState retVal = (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(wrapper.GetMemberState("TotalEnabledBandwidth"));
			return retVal;
		}

		/// <summary>
		/// Bandwidth summed over the enabled streams by the stream controller statistic.
		/// </summary>
		private IBandwidthRate GetTotalTransmitRate()
		{
			var wrapper = GetStreamControllerStatisticsTxClone();
			return wrapper.TotalEnabledBandwidth;
		}

		/// <summary>
		/// The cast to SetterArgs&lt;double&gt; throws InvalidCastException for any other argument
		/// type. The value goes straight to the live injection instance, not to a clone.
		/// </summary>
		private void SetThresholdMin(ISetterArgs setterArgs)
		{
			var typedSetterArgs = (SetterArgs<double>)setterArgs;
			InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("ThroughputThresholdInjectionMin", typedSetterArgs.Value);
		}

		private void SetThresholdMax(ISetterArgs setterArgs)
		{
			var typedSetterArgs = (SetterArgs<double>)setterArgs;
			InterfaceLoader.StreamThresholdInjectionInstance.SetThresholdValue("ThroughputThresholdInjectionMax", typedSetterArgs.Value);
		}

		/// <summary>
		/// Writes the chosen speed to the live port configuration instance. A non-ESpeed SetterArgs
		/// fails the cast.
		/// </summary>
		private void SetSelectedSpeed(ISetterArgs setterArgs)
		{
			var typedSetterArgs = (SetterArgs<ESpeed>)setterArgs;
			InterfaceLoader.EthernetPortConfigurationInstance.Speed = typedSetterArgs.Value;
		}

		/// <summary>
		/// State of the summary available-bandwidth member in bits per second, read from the
		/// receive statistic instance.
		/// </summary>
		private Services.UI.Controls.DisplayState GetTotalTXRateMbpsDisplayState()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = wrapper.GetMemberState("TrafficStreamSummaryTotalAvailableBandwidthBps");
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(retVal);
		}

		/// <summary>
		/// Converts bits per second to megabits: a TotalEnabledBandwidthValueInBps of 1,500,000,000
		/// becomes 1,500,000,000 / 1e+06 = 1500.
		/// </summary>
		private double GetTotalTXRateMbps()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = wrapper.TotalEnabledBandwidthValueInBps / 1e+06;
			return retVal;
		}

		/// <summary>
		/// State for the unscaled available-bandwidth figure.
		/// </summary>
		private Services.UI.Controls.DisplayState GetTotalTXRateDisplayState()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = wrapper.GetMemberState("TrafficStreamSummaryTotalAvailableBandwidth");
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(retVal);
		}

		/// <summary>
		/// Returns TotalEnabledBandwidthValue unscaled.
		/// </summary>
		private double GetTotalTXRate()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = wrapper.TotalEnabledBandwidthValue;
			return retVal;
		}

		/// <summary>
		/// The state key UtilizationBps matches the source of GetTotalRXRateMbps.
		/// </summary>
		private Services.UI.Controls.DisplayState GetTotalRXRateMbpsDisplayState()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = wrapper.GetMemberState("UtilizationBps");
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(retVal);
		}

		/// <summary>
		/// The cast to double happens before dividing by 1e+06. A UtilizationInBps of 250,000,000
		/// gives 250.0 Mbps.
		/// </summary>
		private double GetTotalRXRateMbps()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = (double)wrapper.UtilizationInBps / 1e+06;
			return retVal;
		}

		/// <summary>
		/// The state key Utilization matches the raw value returned by GetTotalRXRate.
		/// </summary>
		private Services.UI.Controls.DisplayState GetTotalRXRateDisplayState()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = wrapper.GetMemberState("Utilization");
			return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(retVal);
		}

		/// <summary>
		/// Raw utilization, shown by m_totalRXRatePercent without any scaling.
		/// </summary>
		private double GetTotalRXRate()
		{
			var wrapper = GetMultiStreamStatisticRxClone();
			var retVal = wrapper.Utilization;
			return retVal;
		}
	}
}
