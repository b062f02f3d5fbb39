/*
 * Exposes the received frequency and the frequency alarm of two RJ45 electrical ports as model
 * elements, whose values and display states are read on demand through callbacks rather than
 * stored. The constructor creates the elements and lets an optional configuration loader adjust
 * them, LoadStrings labels them, and OnInitialize attaches the getter callbacks. OnConnect caches
 * the port id and interface type from the simplified test configuration and subscribes to its
 * change event. For electrical interfaces it also obtains and registers the two statistic
 * interfaces. Later configuration changes release and reacquire those interfaces when the cached
 * port or type no longer matches. Every read goes through the registered clone of an interface
 * when one exists, otherwise through the live instance.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	/// <summary>
	/// Defines the ViewModel representation of the ThroughModeElectricalRJ45 page.
	/// </summary>
	public class ThroughModeElectricalRJ45PageModel : InstrumentPageModel<IThroughModeElectricalRJ45StringLoader, IThroughModeElectricalRJ45InterfaceLoader>
	{
		#region variables
		private readonly AlarmModelElement m_port1AlarmFrequency;
		private readonly ValueModelElement<Int64> m_port1Frequency;
		private readonly AlarmModelElement m_port2AlarmFrequency;
		private readonly ValueModelElement<Int64> m_port2Frequency;
		/// <summary>
		/// Cached at connect and after each configuration change;
		/// LoadInterfacesAccordingPortSelection compares these to the current configuration to
		/// decide whether interfaces must be reloaded.
		/// </summary>
		private EInterfaceType m_InterfaceType;
		private EPortId m_portId;
		private SimplifiedTestConfiguration m_simplifiedTestConfig;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of ThroughModeElectricalRJ45PageModel.
		/// </summary>
		/// <param name="exceptionObserver">The ExceptionObserver used by the current PageModel.</param>
		/// <param name="pageModelID">The Identifier of the current PageModel.</param>
		/// <param name="stringLoader">StringLoader used to retrieve Strings needed by PageModel.</param>
		/// <param name="configurationLoader">ConfigurationLoader used to modify the PageModel.</param>
		/// <param name="interfaceLoader">InterfaceLoader used to retrieve needed Interfaces.</param>
		public ThroughModeElectricalRJ45PageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IThroughModeElectricalRJ45StringLoader stringLoader, IConfigurationLoader<ThroughModeElectricalRJ45PageModel, ProtocolInstrument> configurationLoader, IThroughModeElectricalRJ45InterfaceLoader interfaceLoader)
			: base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
		{
			m_port1Frequency = new ValueModelElement<Int64>(true, m_cloneAccessKey);
			m_port2Frequency = new ValueModelElement<Int64>(true, m_cloneAccessKey);
			m_port1AlarmFrequency = new AlarmModelElement(true, m_cloneAccessKey);
			m_port2AlarmFrequency = new AlarmModelElement(true, m_cloneAccessKey);
			// A null loader is allowed and skips configuration; it runs last so every element it
			// may cast or adjust already exists.
			if (configurationLoader != null)
				configurationLoader.LoadConfiguration(this);
		}

		#endregion

		#region Property region

		/// <summary>
		/// Gets the Frequency of Port1.
		/// </summary>
		public IValueModelElement<Int64> Port1Frequency
		{
			get
			{
				return m_port1Frequency;
			}
		}

		/// <summary>
		/// Gets the Frequency of Port2.
		/// </summary>
		public IValueModelElement<Int64> Port2Frequency
		{
			get
			{
				return m_port2Frequency;
			}
		}

		/// <summary>
		/// Get the Frequency alarm on Port1.
		/// </summary>
		public IAlarmModelElement Port1FrequencyAlarm
		{
			get { return m_port1AlarmFrequency; }
		}

		/// <summary>
		/// Get the Frequency alarm on Port2.
		/// </summary>
		public IAlarmModelElement Port2FrequencyAlarm
		{
			get { return m_port2AlarmFrequency; }
		}
		#endregion
		#region Method region
		protected override void LoadStrings()
		{
			base.LoadStrings();
			// The Port1 and Port2 frequency and alarm elements all get a label here.
			m_port1Frequency.SetLabel(StringLoader.Frequency);
			m_port1AlarmFrequency.SetLabel(StringLoader.Frequency);
			m_port2Frequency.SetLabel(StringLoader.Frequency);
			m_port2AlarmFrequency.SetLabel(StringLoader.Frequency);
		}

		/// <summary>
		/// GetCloneForWrapper yields null when no clone is available, and the live port 1 instance
		/// is then returned instead, so callers always read through the clone when one exists.
		/// </summary>
		private IElectricalRj45StatisticRx GetElectricalRj45StatisticRxPort1Clone()
		{
			IElectricalRj45StatisticRx electricalRj45StatisticRxPort1Clone = GetCloneForWrapper<IElectricalRj45StatisticRx>(InterfaceLoader.ElectricalRj45StatisticRxPort1Instance);
			return electricalRj45StatisticRxPort1Clone ?? InterfaceLoader.ElectricalRj45StatisticRxPort1Instance;
		}

		private IElectricalRj45StatisticRx GetElectricalRj45StatisticRxPort2Clone()
		{
			IElectricalRj45StatisticRx electricalRj45StatisticRxPort2Clone = GetCloneForWrapper<IElectricalRj45StatisticRx>(InterfaceLoader.ElectricalRj45StatisticRxPort2Instance);
			return electricalRj45StatisticRxPort2Clone ?? InterfaceLoader.ElectricalRj45StatisticRxPort2Instance;
		}
		#endregion
		#region PageModel methods

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Callbacks are assigned here rather than in the constructor, so the elements only
			// start pulling values once the base initialization has run.
			m_port1Frequency.DisplayStateCallback = GetPort1FrequencyDisplayState;
			m_port1Frequency.ValueGetterCallback = GetPort1Frequency;
			m_port2Frequency.DisplayStateCallback = GetPort2FrequencyDisplayState;
			m_port2Frequency.ValueGetterCallback = GetPort2Frequency;
			m_port1AlarmFrequency.DisplayStateCallback = GetPort1AlarmFrequencyDisplayState;
			m_port1AlarmFrequency.AlarmGetterCallback = GetPort1AlarmFrequency;
			m_port2AlarmFrequency.DisplayStateCallback = GetPort2AlarmFrequencyDisplayState;
			m_port2AlarmFrequency.AlarmGetterCallback = GetPort2AlarmFrequency;
		}

		protected override void OnConnect()
		{
			base.OnConnect();
			// The cast requires the supplied interface loader to be exactly this concrete type,
			// otherwise it throws InvalidCastException.
			m_simplifiedTestConfig = ((ThroughModeElectricalRJ45InterfaceLoader)InterfaceLoader).SimplifiedTestConfigurationInstance;
			m_portId = m_simplifiedTestConfig.PortId;
			m_InterfaceType = m_simplifiedTestConfig.GetInterfaceType(m_portId);
			m_simplifiedTestConfig.BaseObjectChanged += new NotifyObjectChangedEventHandler(m_testConfig_BaseObjectChanged);
			// The port id and interface type were just cached from this same configuration, so the
			// comparison in LoadInterfacesAccordingPortSelection is false here and nothing is
			// released. GetInterfaceandRegisterWrapper then does the actual acquisition.
			if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
			{
				LoadInterfacesAccordingPortSelection();
				GetInterfaceandRegisterWrapper();
			}
		}

		protected override void OnDisconnect()
		{
			base.OnDisconnect();
			// A new delegate instance still removes the handler, because delegates compare equal
			// by target and method.
			m_simplifiedTestConfig.BaseObjectChanged -= new NotifyObjectChangedEventHandler(m_testConfig_BaseObjectChanged);
		}

		private void m_testConfig_BaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
		{
			// Notifications arriving after disconnect are ignored so that no interface work is
			// done while the page is detached.
			if (State == PageModelState.Disconnected)
				return;
			m_simplifiedTestConfig = ((ThroughModeElectricalRJ45InterfaceLoader)InterfaceLoader).SimplifiedTestConfigurationInstance;
			// Only changes made while in the Ethernet through-mode application are handled; any
			// other application type leaves the cached port and type untouched.
			if (m_simplifiedTestConfig.ApplicationType != EApplicationType.ApplicationTypeEthernetThroughmode)
				return;

			// The reload runs before the cache is refreshed, so its comparison sees the old cached
			// values. For example, cached PortId1 with the configuration now on PortId2 triggers a
			// release and reacquire. A switch to a non-electrical type skips the reload, but the
			// cache is still updated, so the display-state getters return ReadOnly.
			if (m_simplifiedTestConfig.GetInterfaceType(m_simplifiedTestConfig.PortId) == EInterfaceType.TestInterfaceTypeElectrical)
				LoadInterfacesAccordingPortSelection();
			m_portId = m_simplifiedTestConfig.PortId;
			m_InterfaceType = m_simplifiedTestConfig.GetInterfaceType(m_simplifiedTestConfig.PortId);
		}

		private void LoadInterfacesAccordingPortSelection()
		{
			// Both wrappers are unregistered before ReleaseInterfaces, so no registration points
			// at an instance that has already been released.
			if (m_portId != m_simplifiedTestConfig.PortId || m_InterfaceType != m_simplifiedTestConfig.GetInterfaceType(m_simplifiedTestConfig.PortId))
			{
				if (InterfaceLoader.ElectricalRj45StatisticRxPort1Instance != null)
					UnRegisterWrapperInstance(InterfaceLoader.ElectricalRj45StatisticRxPort1Instance);
				if (InterfaceLoader.ElectricalRj45StatisticRxPort2Instance != null)
					UnRegisterWrapperInstance(InterfaceLoader.ElectricalRj45StatisticRxPort2Instance);
				InterfaceLoader.ReleaseInterfaces();
				GetInterfaceandRegisterWrapper();
			}
		}
		private void GetInterfaceandRegisterWrapper()
		{
			// Either port instance may stay null after loading, so each one is registered only
			// when present.
			InterfaceLoader.GetInterfaces(Instrument);
			if (InterfaceLoader.ElectricalRj45StatisticRxPort1Instance != null)
				RegisterWrapperInstance(InterfaceLoader.ElectricalRj45StatisticRxPort1Instance);
			if (InterfaceLoader.ElectricalRj45StatisticRxPort2Instance != null)
				RegisterWrapperInstance(InterfaceLoader.ElectricalRj45StatisticRxPort2Instance);
		}
		#region Get variable values from getters methods

		private Int64 GetPort1Frequency()
		{
			// The statistic reports frequency as a COM currency value, which the shared utility
			// converts to the Int64 the element exposes.
			return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetElectricalRj45StatisticRxPort1Clone().Frequency);
		}

		private Int64 GetPort2Frequency()
		{
			return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(GetElectricalRj45StatisticRxPort2Clone().Frequency);
		}

		#endregion

		#region Get DisplayState methods for dynamic members

		private DisplayState GetPort1FrequencyDisplayState()
		{
			// A non-electrical interface short-circuits to ReadOnly without touching the statistic
			// interface.
			if (m_InterfaceType != EInterfaceType.TestInterfaceTypeElectrical)
			{
				return DisplayState.ReadOnly;
			}
			// The member state is looked up by the string name "Frequency" and cast straight to
			// DisplayState, so the name must match the interface member.
			return (DisplayState)(GetElectricalRj45StatisticRxPort1Clone().GetMemberState("Frequency"));
		}

		private DisplayState GetPort2FrequencyDisplayState()
		{
			if (m_InterfaceType != EInterfaceType.TestInterfaceTypeElectrical)
			{
				return DisplayState.ReadOnly;
			}
			return (DisplayState)(GetElectricalRj45StatisticRxPort2Clone().GetMemberState("Frequency"));
		}

		private IAlarm GetPort1AlarmFrequency()
		{
			return GetElectricalRj45StatisticRxPort1Clone().GetAlarm(EElectricalRj45AlarmType.ElectricalRj45AlarmTypeFrequency);
		}

		private DisplayState GetPort1AlarmFrequencyDisplayState()
		{
			if (m_InterfaceType != EInterfaceType.TestInterfaceTypeElectrical)
			{
				return DisplayState.ReadOnly;
			}
			// The alarm's state is keyed by "AlarmFrequency", a different member name from the
			// value's "Frequency".
			return (DisplayState)(GetElectricalRj45StatisticRxPort1Clone().GetMemberState("AlarmFrequency"));
		}

		private IAlarm GetPort2AlarmFrequency()
		{
			return GetElectricalRj45StatisticRxPort2Clone().GetAlarm(EElectricalRj45AlarmType.ElectricalRj45AlarmTypeFrequency);
		}

		private DisplayState GetPort2AlarmFrequencyDisplayState()
		{
			if (m_InterfaceType != EInterfaceType.TestInterfaceTypeElectrical)
			{
				return DisplayState.ReadOnly;
			}
			return (DisplayState)(GetElectricalRj45StatisticRxPort2Clone().GetMemberState("AlarmFrequency"));
		}

		#endregion
		#endregion
	}
}
