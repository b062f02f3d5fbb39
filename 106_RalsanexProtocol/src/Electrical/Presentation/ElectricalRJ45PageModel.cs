/*
 * Builds the page model for an electrical RJ45 port. It exposes cable mode, detected cabling mode,
 * receive frequency and frequency alarm as model elements for the UI. Values are read through
 * getter callbacks, which use clones of the instrument interface wrappers and fall back to the
 * live instances. The two setters write to the live configuration instead. The cached type of port
 * 1 decides whether the RJ45 wrappers are registered and whether each element shows as
 * Unapplicable. This cached type is set on connect and refreshed on each request and on each
 * change notification from the simplified test configuration.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Electrical.Presentation
{
	/// <summary>
	/// ElectricalRJ45 page model.
	/// </summary>
	public class ElectricalRJ45PageModel : InstrumentPageModel<IElectricalRJ45StringLoader, IElectricalRJ45InterfaceLoader>
	{
		#region private data

		private readonly AlarmModelElement m_alarmFrequency;
		private readonly BoolModelElement m_cableModeDetectionType;
		private readonly BoolModelElement m_cableModeType;
		private readonly ValueModelElement<string> m_cableModeTypeAuto;
		private readonly ValueModelElement<long> m_frequency;
		/// <summary>
		/// Last known type of port 1. RegisterConnectorWrapperInstances compares it with the
		/// current type to detect a change, and every display-state getter returns Unapplicable
		/// unless it is TestPortTypeElectrical.
		/// </summary>
		private EPortType m_port1Type;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public ElectricalRJ45PageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IElectricalRJ45StringLoader stringLoader, IConfigurationLoader<ElectricalRJ45PageModel, Design.Instrument.ProtocolInstrument> configurationLoader, IElectricalRJ45InterfaceLoader interfaceLoader)
			: base(exceptionObserver, pageModelID, stringLoader, interfaceLoader) {
			// Elements are created here, before LoadConfiguration(this) runs below, so the
			// configuration loader never sees null fields; each element is tied to the base
			// class's m_cloneAccessKey.
			m_cableModeDetectionType = new BoolModelElement(true, m_cloneAccessKey);
			m_cableModeType = new BoolModelElement(true, m_cloneAccessKey);
			m_cableModeTypeAuto = new ValueModelElement<string>(true, m_cloneAccessKey);
			m_alarmFrequency = new AlarmModelElement(true, m_cloneAccessKey);
			m_frequency = new ValueModelElement<long>(true, m_cloneAccessKey);

			if (configurationLoader != null) {
				configurationLoader.LoadConfiguration(this);
			}
		}

		/// <summary>
		/// Gets the m_cableModeDetectionType.
		/// </summary>
		public IRangeValueModelElement<string> CableModeDetectionType {
			get { return m_cableModeDetectionType; }
		}

		/// <summary>
		/// Exposes the same BoolModelElement as CableModeDetectionType, through its bool-typed
		/// interface instead of the string one.
		/// </summary>
		public IRangeValueModelElement<bool> CableModeDetectionTypeTyped {
			get { return m_cableModeDetectionType; }
		}

		/// <summary>
		/// Gets the m_cableModeType.
		/// </summary>
		public IRangeValueModelElement<string> CableModeType {
			get { return m_cableModeType; }
		}

		/// <summary>
		/// Gets the m_cableModeTypeAuto.
		/// </summary>
		public IValueModelElement<string> CableModeTypeAuto {
			get { return m_cableModeTypeAuto; }
		}

		/// <summary>
		/// Gets the m_alarmFrequency.
		/// </summary>
		public IAlarmModelElement FrequencyAlarm {
			get { return m_alarmFrequency; }
		}

		/// <summary>
		/// Gets the m_frequency.
		/// </summary>
		public IValueModelElement<long> Frequency {
			get { return m_frequency; }
		}

		/// <summary>
		/// Callback for when the model will be on the idle event.
		/// </summary>
		protected override void OnInitialize() {
			base.OnInitialize();

			// Only these two elements get setters and so accept user changes; the auto cabling
			// mode, frequency and alarm are read-only through their getter callbacks.
			RegisterModelElement(m_cableModeDetectionType, SetCableModeDetectionType);
			RegisterModelElement(m_cableModeType, SetCableModeType);

			m_alarmFrequency.DisplayStateCallback = GetAlarmFrequencyDisplayState;
			m_alarmFrequency.AlarmGetterCallback = GetAlarmFrequency;
			m_cableModeDetectionType.DisplayStateCallback = GetCableModeDetectionTypeDisplayState;
			m_cableModeDetectionType.ValueGetterCallback = GetCableModeDetectionType;
			m_cableModeType.DisplayStateCallback = GetCableModeTypeDisplayState;
			m_cableModeType.ValueGetterCallback = GetCableModeType;

			m_cableModeTypeAuto.DisplayStateCallback = GetCableModeTypeAutoDisplayState;
			m_cableModeTypeAuto.ValueGetterCallback = GetCableModeTypeAuto;

			m_frequency.DisplayStateCallback = GetFrequencyDisplayState;
			m_frequency.ValueGetterCallback = GetFrequency;
		}

		/// <summary>
		/// Callback for when the model will be on the on connect event.
		/// </summary>
		protected override void OnConnect() {
			base.OnConnect();

			// The simplified test configuration is registered first, so a clone of it exists for
			// GetSimplifiedTestConfigurationClone and its change notifications reach
			// OnNotifyObjectChangedReceived.
			RegisterWrapperInstance(InterfaceLoader.SimplifiedTestConfigurationInstance);

			// Reads the live instance and seeds m_port1Type; RJ45 wrappers are registered without
			// events only when the port is electrical.
			m_port1Type = InterfaceLoader.SimplifiedTestConfigurationInstance.GetPortType(EPortId.PortId1);
			if (m_port1Type == EPortType.TestPortTypeElectrical) {
				RegisterElectricalRJ45WrapperInstance(false);
			}
		}

		/// <summary>
		/// Add wrapper instances at the request stage.
		/// </summary>
		protected override void OnRequest() {
			// Runs before base.OnRequest, so any wrapper registered here is already registered
			// when the base request stage runs.
			RegisterConnectorWrapperInstances(false, true);

			base.OnRequest();
		}

		/// <summary>
		/// Raises the ModelChanged event.
		/// </summary>
		protected override void RaiseModelChanged() {
			// With an Invokable present, the ModelChanged handler is dispatched through
			// UISafeEvents.SendBlockingSafeEvents; without one it is raised directly on the
			// calling thread.
			if (Invokable != null) {
				UISafeEvents.SendBlockingSafeEvents(Invokable, new UISafeEvents.ModelChangedEventHandler(OnModelChanged), EventArgs.Empty);
			}
			else {
				OnModelChanged(EventArgs.Empty);
			}
		}

		#region private methods

		/// <summary>
		/// Syncs RJ45 wrapper registration with the current port 1 type, read from the
		/// configuration clone. On a change from another type to electrical, it refreshes the
		/// interfaces and registers both wrappers; on a change away from electrical, it unregisters
		/// them. With no change, it only acts during a request on an electrical port, and then
		/// registers whichever wrapper is not yet registered.
		/// </summary>
		private void RegisterConnectorWrapperInstances(bool registerForEvents, bool duringRequest) {
			ISimplifiedTestConfiguration simplifiedTestConfiguration = GetSimplifiedTestConfigurationClone();
			EPortType port1Type = simplifiedTestConfiguration.GetPortType(EPortId.PortId1);

			if (m_port1Type != port1Type) {
				m_port1Type = port1Type;
				if (port1Type == EPortType.TestPortTypeElectrical) {
					// Interfaces are reloaded before registering, so the RJ45 instances read next
					// reflect the instrument's current set.
					InterfaceLoader.GetInterfaces(Instrument);
					RegisterElectricalRJ45WrapperInstance(registerForEvents);
				}
				else {
					UnRegisterElectricalRJ45WrapperInstance();
				}
			}
			else {
				if (duringRequest && port1Type == EPortType.TestPortTypeElectrical) {
					InterfaceLoader.GetInterfaces(Instrument);
					// The registration check keeps a wrapper that is already registered from being
					// registered a second time on each request; a null instance is skipped.
					if (!(IsInterfaceWrapperRegistered(InterfaceLoader.ElectricalRj45ConfigurationTxInstance)) && InterfaceLoader.ElectricalRj45ConfigurationTxInstance != null) {
						RegisterWrapperInstance(InterfaceLoader.ElectricalRj45ConfigurationTxInstance, registerForEvents);
					}

					if (!(IsInterfaceWrapperRegistered(InterfaceLoader.ElectricalRj45StatisticRxInstance)) && InterfaceLoader.ElectricalRj45StatisticRxInstance != null) {
						RegisterWrapperInstance(InterfaceLoader.ElectricalRj45StatisticRxInstance, registerForEvents);
					}
				}
			}
		}

		private void RegisterElectricalRJ45WrapperInstance(bool registerForEvents) {
			// Either instance may be null, for example when the instrument does not provide it, so
			// each one is registered only if present.
			if (InterfaceLoader.ElectricalRj45ConfigurationTxInstance != null) {
				RegisterWrapperInstance(InterfaceLoader.ElectricalRj45ConfigurationTxInstance, registerForEvents);
			}
			if (InterfaceLoader.ElectricalRj45StatisticRxInstance != null) {
				RegisterWrapperInstance(InterfaceLoader.ElectricalRj45StatisticRxInstance, registerForEvents);
			}
		}

		private void UnRegisterElectricalRJ45WrapperInstance() {
			if (InterfaceLoader.ElectricalRj45ConfigurationTxInstance != null) {
				UnRegisterWrapperInstance(InterfaceLoader.ElectricalRj45ConfigurationTxInstance);
			}
			if (InterfaceLoader.ElectricalRj45StatisticRxInstance != null) {
				UnRegisterWrapperInstance(InterfaceLoader.ElectricalRj45StatisticRxInstance);
			}
		}

		private IElectricalRj45ConfigurationTx GetElectricalRj45ConfigurationTxClone() {
			// Prefers the clone held for this wrapper and falls back to the live instance when
			// GetCloneForWrapper returns null; the two clone helpers below follow the same rule.
			IElectricalRj45ConfigurationTx electricalRj45ConfigurationTx = GetCloneForWrapper(InterfaceLoader.ElectricalRj45ConfigurationTxInstance);

			return electricalRj45ConfigurationTx ?? InterfaceLoader.ElectricalRj45ConfigurationTxInstance;
		}

		private IElectricalRj45StatisticRx GetElectricalRj45StatisticRxClone() {
			IElectricalRj45StatisticRx electricalRj45StatisticRx = GetCloneForWrapper(InterfaceLoader.ElectricalRj45StatisticRxInstance);

			return electricalRj45StatisticRx ?? InterfaceLoader.ElectricalRj45StatisticRxInstance;
		}

		private ISimplifiedTestConfiguration GetSimplifiedTestConfigurationClone() {
			ISimplifiedTestConfiguration simplifiedTestConfigurationClone = GetCloneForWrapper(InterfaceLoader.SimplifiedTestConfigurationInstance);

			return simplifiedTestConfigurationClone ?? InterfaceLoader.SimplifiedTestConfigurationInstance;
		}

		protected override void LoadStrings() {
			base.LoadStrings();

			// Only these three elements get labels here; CableModeType and CableModeTypeAuto are
			// left without one.
			m_cableModeDetectionType.SetLabel(StringLoader.CableMode);
			m_alarmFrequency.SetLabel(StringLoader.Frequency);
			m_frequency.SetLabel(StringLoader.FrequencyMHz);
		}

		#endregion

		protected override void OnNotifyObjectChangedReceived(object sender, IBaseObject currentClone) {
			// Only notifications from the simplified test configuration are handled; they re-check
			// the port type and register any new wrappers for events.
			if (sender is ISimplifiedTestConfiguration)
			{
				RegisterConnectorWrapperInstances(true, false);
			}
		}

		#region SetterGetter methods

		private IAlarm GetAlarmFrequency() {
			return GetElectricalRj45StatisticRxClone().GetAlarm(EElectricalRj45AlarmType.ElectricalRj45AlarmTypeFrequency);
		}

		private DisplayState GetAlarmFrequencyDisplayState() {
			if (m_port1Type != EPortType.TestPortTypeElectrical) {
				return DisplayState.Unapplicable;
			}

			// The wrapper's member state for the "AlarmFrequency" member is cast straight to
			// DisplayState; the other display-state getters do the same with their own member
			// names.
			return (DisplayState)(GetElectricalRj45StatisticRxClone().GetMemberState("AlarmFrequency"));
		}

		private long GetFrequency() {
			// The receive statistic's Frequency is cast to long to match the
			// ValueModelElement<long> type.
			return (long) GetElectricalRj45StatisticRxClone().Frequency ;
		}

		private DisplayState GetFrequencyDisplayState() {
			if (m_port1Type != EPortType.TestPortTypeElectrical) {
				return DisplayState.Unapplicable;
			}

			return (DisplayState)(GetElectricalRj45StatisticRxClone().GetMemberState("Frequency"));
		}

		private bool GetCableModeType() {
			// CableModeType shows CrossoverStatus from the Tx configuration, while
			// CableModeDetectionType below shows CrossoverMode.
			return GetElectricalRj45ConfigurationTxClone().CrossoverStatus;
		}

		private DisplayState GetCableModeTypeDisplayState() {
			if (m_port1Type != EPortType.TestPortTypeElectrical) {
				return DisplayState.Unapplicable;
			}

			return (DisplayState)(GetElectricalRj45ConfigurationTxClone().GetMemberState("CrossoverStatus"));
		}

		private string GetCableModeTypeAuto() {
			// The detected cabling mode is turned into a localized string:
			// ElectricalRj45CablingModeMdix gives the "Mdix" text, and any other value gives the
			// "Mdi" text.
			return StringLoader.GetCableModeTypeItem(GetElectricalRj45StatisticRxClone().CablingMode);
		}

		private DisplayState GetCableModeTypeAutoDisplayState() {
			if (m_port1Type != EPortType.TestPortTypeElectrical) {
				return DisplayState.Unapplicable;
			}

			return (DisplayState)(GetElectricalRj45StatisticRxClone().GetMemberState("CablingMode"));
		}

		private bool GetCableModeDetectionType() {
			return GetElectricalRj45ConfigurationTxClone().CrossoverMode;
		}

		private DisplayState GetCableModeDetectionTypeDisplayState() {
			if (m_port1Type != EPortType.TestPortTypeElectrical) {
				return DisplayState.Unapplicable;
			}

			return (DisplayState)(GetElectricalRj45ConfigurationTxClone().GetMemberState("CrossoverMode"));
		}

		private void SetCableModeDetectionType(ISetterArgs setterArgs) {
			// Setters registered for bool elements receive SetterArgs<bool>. The value is written
			// to the live Tx configuration instance, not to the clone the getters read.
			SetterArgs<bool> propertySetterArgs = (SetterArgs<bool>) setterArgs;
			InterfaceLoader.ElectricalRj45ConfigurationTxInstance.CrossoverMode = propertySetterArgs.Value;
		}

		private void SetCableModeType(ISetterArgs setterArgs) {
			SetterArgs<bool> propertySetterArgs = (SetterArgs<bool>) setterArgs;
			InterfaceLoader.ElectricalRj45ConfigurationTxInstance.CrossoverStatus = propertySetterArgs.Value;
		}

		#endregion
	}
}
