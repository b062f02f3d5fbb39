/*
 * Presenters for a per-port status panel that show the interface rate, a port and direction label,
 * a pattern sync icon and electrical power and amplitude text. Each layer seals the lifecycle
 * hooks it receives and forwards them to a new set of virtual hooks, so connect and disconnect
 * calls pass from the framework through PerPortStatusPresenter and TransportPerPortStatusPresenter
 * to the concrete Rx electrical presenter. Subscriptions go into ModelDistributionOrder with
 * instant delivery, and their handlers cast the delivered database object and write text or icons
 * into the view. CurrentInterfaceType is set by the interface-setup handler and later read by the
 * electrical handler to choose units. The coupled presenter differs only in labelling the port
 * direction Both.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using System.Windows.Forms;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Per Port Status Presenter base use within Telecom Client.
	/// </summary>
	public abstract class PerPortStatusPresenter : DbModelApplicationViewPresenter
	{
		/// <summary>
		/// The same view object is also passed to the base as IApplicationViewContent through an
		/// explicit cast, so a view that does not implement that interface fails with
		/// InvalidCastException during construction.
		/// </summary>
		private readonly IPerPortStatusView m_perPortStatusView;
		private readonly IPerPortStatusModelProvider m_modelProvider;
		/// <summary>
		/// Created only in OnApplicationConnectModels, so it stays null until models are connected;
		/// the interface handler reads it to build the rate text.
		/// </summary>
		private ValidListReferenceRates m_validListReferenceRate;
		
		/// <summary>
		/// Each concrete presenter picks which interface-setup model drives the rate indicator and
		/// CurrentInterfaceType; the Rx electrical presenter returns InterfaceSetupRxID.
		/// </summary>
		protected abstract IModelID GetInterfaceModelID();
		
		/// <summary>
		/// Holds the enum's default value until the first interface-setup model arrives; the
		/// electrical handler reads it to choose between Ds1/Ds3 and other power units.
		/// </summary>
		protected InterfaceType CurrentInterfaceType { get; private set; }
		
		protected PerPortStatusPresenter
			(IPerPortStatusView view
			, IPerPortStatusModelProvider modelProvider
			, IModelDistributionManagerFactory modelDistributionManager
			, IViewItemPresenterFactory viewItemPresenterFactory
			)
		: base
			(applicationViewContent: (IApplicationViewContent) view
			, modelDistributionManagerFactory: modelDistributionManager
			, viewItemPresenterFactory: viewItemPresenterFactory
			)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			
			m_perPortStatusView = view;
			m_modelProvider = modelProvider;
		}
		
		/// <summary>
		/// Sealed so subclasses cannot skip the forwarding; they extend it through
		/// OnPerPortStatusConnectView instead.
		/// </summary>
		protected override sealed void OnApplicationConnectView ()
		{
			OnPerPortStatusConnectView();
		}
		
		protected override sealed void OnApplicationConnectModels ()
		{
			// The interface subscription is registered here for every subclass, before the
			// subclass hooks add their own subscriptions at the end of this method.
			this.ModelDistributionOrder.Add
				(Distribution.Of(GetInterfaceModelID()).To(OnInterfaceReceivedHandler).At(DeliveryRate.Instant));
			
			// The provider's globalization processor is what turns an InterfaceType into its
			// displayed rate string.
			m_validListReferenceRate = new ValidListReferenceRates(m_modelProvider.InterfaceNameGlobalizationProcessor);
			
			OnPerPortStatusConnectModel();
		}
		
		protected override sealed void OnApplicationDisconnectView ()
		{
			// Cleared on disconnect so a reconnected view does not show the previous interface's
			// rate before new data arrives.
			m_perPortStatusView.InterfaceRateIndicatorText = string.Empty;
			
			OnPerPortStatusDisconnectView();
		}
		
		protected override sealed void OnApplicationDisconnectModels ()
		{
			OnPerPortStatusDisconnectModel();
		}
		
		private void OnInterfaceReceivedHandler (IModelID modelID, IDbObject dataModel)
		{
			// The handler relies on the delivered model being an IDbInterfaceSetup; the as-cast
			// gives null otherwise and the next line would then throw.
			IDbInterfaceSetup interfaceSetup = dataModel as IDbInterfaceSetup;
			// Stored before the text update so later electrical statistics are formatted with this
			// interface's units.
			CurrentInterfaceType = interfaceSetup.InterfaceSelection.Value;
			
			m_perPortStatusView.InterfaceRateIndicatorText = m_validListReferenceRate.GetString(CurrentInterfaceType);
		}
		
		protected void SetPortDirectionLabel(TransmissionDirection transmissionDirection)
		{
			// Always labels Port1 with port info shown; for Rx the label is the Port1 text, a
			// space, then the Rx text.
			this.SetPortDirectionLabel(PortPosition.Port1, transmissionDirection, true);
		}
		
		protected void SetPortDirectionLabel(PortPosition portPosition, TransmissionDirection transmissionDirection, bool displayPortInfo)
		{
			// Both parts start empty, so a direction outside Tx, Rx and Both contributes nothing
			// and the label may show only the port name.
			string portPositionText = string.Empty;
			string portTransmissionDirectionText = string.Empty;
			
			switch (transmissionDirection)
			{
				case TransmissionDirection.Tx:
					portTransmissionDirectionText = LanguageResources.TransmissionDirection_Tx;
					break;
				case TransmissionDirection.Rx:
					portTransmissionDirectionText = LanguageResources.TransmissionDirection_Rx;
					break;
				case TransmissionDirection.Both:
					portTransmissionDirectionText = LanguageResources.TransmissionDirection_Both;
					break;
			}
			
			// When displayPortInfo is false the port part stays empty and the label holds only the
			// direction text.
			if (displayPortInfo)
			{
				switch (portPosition)
				{
					case PortPosition.Port1:
						// The trailing space separates the port name from the direction in the
						// format below; Unknown gets no space, so no leading blank appears.
						portPositionText = LanguageResources.PortPosition_Port1 + " ";
						break;
					
					case PortPosition.Port2:
						portPositionText = LanguageResources.PortPosition_Port2 + " ";
						break;
					
					case PortPosition.Main:
						portPositionText = LanguageResources.PortPosition_Main + " ";
						break;
					
					case PortPosition.Auxiliary:
						portPositionText = LanguageResources.PortPosition_Auxiliary + " ";
						break;
						
					case PortPosition.Unknown:
					default:
						portPositionText = string.Empty;
						break;
				}
			}
			
			// For example Port2 with Tx gives the Port2 text, a space and the Tx text joined into
			// one label.
			m_perPortStatusView.PortNameIndicatorText = string.Format("{0}{1}", portPositionText, portTransmissionDirectionText);
		}
		
		/// <summary>
		/// Results go back through the two ref parameters; the caller is responsible for writing
		/// them to its view.
		/// </summary>
		protected void SetOpticalConnectorStatistic(
			DataState livePowerState, double livePowerDoubleValue, OpticalPowerStatus opticalPowerStatus, 
			ref string powerIndicatorText, ref PowerLevelOperationalRangeEnum powerLevelOperationRange,
			ValueTranslatorDouble valueTranslatorDouble)
		{
			// Only a measured reading shows a value. Unsupported and Pending clear the text
			// and range, and NotAvailable shows a placeholder, so neither of those states ever
			// shows a stale number.
			if (livePowerState == DataState.Unsupported || livePowerState == DataState.Pending)
			{
				powerIndicatorText = string.Empty;
				powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
				return;
			}
		
			if (livePowerState == DataState.Unavailable)
			{
				powerIndicatorText = string.Format("-- {0}", LanguageResources.OpticalPowerLevelUnit);
				powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
				return;
			}
			
			// This is reached for any state other than Unsupported, Pending and Unavailable.
			// The text uses the live value, and the range comes from opticalPowerStatus
			// independently of that value.
			powerIndicatorText = string.Format("{0} {1}", valueTranslatorDouble.ValueToString(livePowerDoubleValue), LanguageResources.OpticalPowerLevelUnit);
			
			// Alarm maps to CloseToDamage, Warning to OutsideRange and Normal to InRange; Unknown
			// and any other value map to NotAvailable.
			switch (opticalPowerStatus)
			{
				case OpticalPowerStatus.Alarm:	powerLevelOperationRange = PowerLevelOperationalRangeEnum.CloseToDamage;	break;
				case OpticalPowerStatus.Warning:		powerLevelOperationRange = PowerLevelOperationalRangeEnum.OutsideRange;		break;
				case OpticalPowerStatus.Normal:	powerLevelOperationRange = PowerLevelOperationalRangeEnum.InRange;	break;
				case OpticalPowerStatus.Unknown:		powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;	break;
				default:								powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;	break;
			}		
		}
		
		/// <summary>
		/// Static, so the interface type comes in as a parameter; the Rx electrical handler passes
		/// CurrentInterfaceType.
		/// </summary>
		protected static void SetElectricalConnectorStatistic(
			DataState livePowerState, double livePowerLevelDoubleValue, double liveAmplitureDoubleValue,
			ref string voltageLevelText, ValueTranslatorDouble valueTranslatorDouble,
			InterfaceType interfaceType)
		{
			string powerLevelUnit;
			string amplitudeUnit = LanguageResources.ElectricalAmplitudeUnit;
			
			string electricalPowerLevel = string.Empty;
			string electricalAmplitude = string.Empty;
			
			bool reflectValues = true;
			
			// Only Ds1 and Ds3 use their own power unit; every other interface type uses the
			// general electrical power unit.
			if (interfaceType == InterfaceType.Ds1 || interfaceType == InterfaceType.Ds3)
			{
				powerLevelUnit = LanguageResources.Ds1Ds3ElectricalPowerLevelUnit;
			}
			else
			{
				powerLevelUnit = LanguageResources.ElectricalPowerLevelUnit;
			}
		
			// Unavailable still shows both units with dashes, such as "-- unit     -- unit", so
			// the field shows that no reading exists rather than being blank.
			if (livePowerState == DataState.Unavailable)
			{
				electricalPowerLevel = "--";
				electricalAmplitude = "--";
			}
			else if (livePowerState == DataState.Readonly)
			{
				// Both numbers go through the caller's translator; in the Rx electrical presenter
				// that is a one-decimal mask.
				electricalPowerLevel = valueTranslatorDouble.ValueToString(livePowerLevelDoubleValue);
				electricalAmplitude = valueTranslatorDouble.ValueToString(liveAmplitureDoubleValue);
			}
			else
			{
				// Any other state, such as Pending or Unsupported, clears the text instead of
				// showing a value.
				reflectValues = false;
			}
			
			if (reflectValues)
			{
				// Five spaces separate the power reading from the amplitude reading on one line.
				voltageLevelText = string.Format("{0} {1}     {2} {3}", 
				                                 electricalPowerLevel, powerLevelUnit,
				                                 electricalAmplitude, amplitudeUnit);
			}
			else
			{
				voltageLevelText = string.Empty;
			}
		}
		
		protected virtual void OnPerPortStatusConnectModel ()
		{
		}
		
		protected virtual void OnPerPortStatusDisconnectModel()
		{
		}
		
		protected virtual void OnPerPortStatusConnectView()
		{
		}
		
		protected virtual void OnPerPortStatusDisconnectView()
		{
		}
	}
	
	/// <summary>
	/// Transport Per Port Status Presenter base use within Telecom Client.
	/// </summary>
	public abstract class TransportPerPortStatusPresenter : PerPortStatusPresenter
	{
		private readonly ITransportPerPortStatusView m_transportPerPortStatusView;
		private readonly IRxTransportPerPortStatusModelProvider m_modelProvider;
		
		protected TransportPerPortStatusPresenter
			(ITransportPerPortStatusView view
			, IRxTransportPerPortStatusModelProvider modelProvider
			, IModelDistributionManagerFactory modelDistributionManager
			, IViewItemPresenterFactory viewItemPresenterFactory
			)
		: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			
			m_transportPerPortStatusView = view;
			m_modelProvider = modelProvider;
		}
		
		protected override sealed void OnPerPortStatusConnectView ()
		{
			OnTransportPerPortStatusConnectView();
		}
		
		protected override sealed void OnPerPortStatusConnectModel ()
		{
			// Pattern Sync Indicator
			if (m_modelProvider.PatternStatisticRxID != null)
				this.ModelDistributionOrder.Add
					(Distribution.Of(m_modelProvider.PatternStatisticRxID).To(OnPatternConfigurationReceivedHandler).At(DeliveryRate.Instant));
			
			OnTransportPerPortStatusConnectModel();
		}
		
		protected override sealed void OnPerPortStatusDisconnectModel()
		{
			OnTransportPerPortStatusDisconnectModel();
		}
		
		protected override sealed void OnPerPortStatusDisconnectView()
		{
			OnTransportPerPortStatusDisconnectView();
		}
	
		// Pattern Sync Indicator
		
		private void OnPatternConfigurationReceivedHandler (IModelID modelID, IDbObject dataModel)
		{
			// The handler relies on the delivered model being an IDbPatternStatisticRx.
			IDbPatternStatisticRx dbPatternStatisticRx = dataModel as IDbPatternStatisticRx;
			IDbData<IAlarmContainer> patternAlarm;
			// Only the Lss alarm drives the icon; if that key is absent the icon is left
			// unchanged.
			if (dbPatternStatisticRx.Alarms.TryGetValue(PatternAlarmType.Lss, out patternAlarm))
			{
				// A Readonly Lss alarm that is Present or Blinking shows the fail icon and one
				// that is Inactive shows the pass icon; any other state or data state leaves the
				// previous icon in place.
				if (patternAlarm.State == DataState.Readonly && (patternAlarm.Value.Current == AlarmState.Present || patternAlarm.Value.Current == AlarmState.Blinking))
				{
					m_transportPerPortStatusView.PatternSyncIndicatorIcon = Ralsanex.Protocol.Client.Pattern.Properties.Resources.PatternSyncFail16x16;
				}
				else if (patternAlarm.State == DataState.Readonly && patternAlarm.Value.Current == AlarmState.Inactive)
				{
					m_transportPerPortStatusView.PatternSyncIndicatorIcon = Ralsanex.Protocol.Client.Pattern.Properties.Resources.PatternSyncPass16x16;
				}
			}
		}
		
		protected virtual void OnTransportPerPortStatusConnectModel()
		{
		}
		
		protected virtual void OnTransportPerPortStatusDisconnectModel()
		{
		}
		
		protected virtual void OnTransportPerPortStatusConnectView()
		{
		}
		
		protected virtual void OnTransportPerPortStatusDisconnectView()
		{
		}
	}
	
	/// <summary>
	/// Rx Transport Electrical Per Port Status Presenter base use within Telecom Client.
	/// </summary>
	public class RxTransportElectricalPerPortStatusPresenter : TransportPerPortStatusPresenter
	{
		private readonly ITransportElectricalPerPortStatusView m_transportElectricalPerPortStatusView;
		private readonly IRxElectricalTransportPerPortStatusModelProvider m_modelProvider;
		private readonly ValueTranslatorDouble m_valueTranslatorDouble;
		
		public RxTransportElectricalPerPortStatusPresenter
			(ITransportElectricalPerPortStatusView view
			, IRxElectricalTransportPerPortStatusModelProvider modelProvider
			, IModelDistributionManagerFactory modelDistributionManager
			, IViewItemPresenterFactory viewItemPresenterFactory
			)
		: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			
			m_transportElectricalPerPortStatusView = view;
			m_modelProvider = modelProvider;
			
			// One-decimal mask used for both power level and amplitude text.
			m_valueTranslatorDouble = new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal);
		}
		
		protected override sealed void OnTransportPerPortStatusConnectView ()
		{
			// The Rx label is set first and the subclass hook runs afterwards, so a subclass that
			// sets its own label, as the coupled presenter does, overwrites it.
			this.SetPortDirectionLabel(TransmissionDirection.Rx);
			OnElectricalTransportPerPortStatusConnectView();
		}
		
		/// <summary>
		/// Not sealed, so a subclass overriding it replaces this subscription unless it calls the
		/// base.
		/// </summary>
		protected override void OnTransportPerPortStatusConnectModel ()
		{
			// Interface Status - Voltage Level
			this.ModelDistributionOrder.Add
				(Distribution.Of(m_modelProvider.ElectricalConnectorStatisticRxID).To(OnElectricalConnectorStatisticReceivedHandler).At(DeliveryRate.Instant));
		}
		
		protected override sealed void  OnTransportPerPortStatusDisconnectModel ()
		{
		}
		
		protected override sealed void OnTransportPerPortStatusDisconnectView ()
		{
			// Cleared on disconnect so stale voltage text does not remain on a reused view.
			m_transportElectricalPerPortStatusView.VoltageLevelText = string.Empty;
		}
		
		/// <summary>
		/// Interface
		/// </summary>
		private void OnElectricalConnectorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbElecConnStatisticRx electricalConnectorStatisticRx = dataModel as IDbElecConnStatisticRx;
			string voltageLevelText = string.Empty;
			
			// If electrical statistics arrive before any interface setup, CurrentInterfaceType
			// still holds its default value and that decides the power unit.
			SetElectricalConnectorStatistic(
				electricalConnectorStatisticRx.LivePowerLevel.State, electricalConnectorStatisticRx.LivePowerLevel.Value, electricalConnectorStatisticRx.LiveAmplitude.Value,
				ref voltageLevelText, m_valueTranslatorDouble, this.CurrentInterfaceType);
			
			m_transportElectricalPerPortStatusView.VoltageLevelText = voltageLevelText;
		}
		
		protected virtual void OnElectricalTransportPerPortStatusConnectView()
		{
		}
		
		protected override IModelID GetInterfaceModelID ()
		{
			return m_modelProvider.InterfaceSetupRxID;
		}
	}

	/// <summary>
	/// Coupled Transport Electrical Per Port Status Presenter base use within Telecom Client.
	/// </summary>
	public class CoupledTransportElectricalPerPortStatusPresenter : RxTransportElectricalPerPortStatusPresenter
	{
		private readonly ITransportElectricalPerPortStatusView m_transportElectricalPerPortStatusView;
		
		public CoupledTransportElectricalPerPortStatusPresenter
			(ITransportElectricalPerPortStatusView view
			, ICoupledElectricalTransportPerPortStatusModelProvider modelProvider
			, IModelDistributionManagerFactory modelDistributionManager
			, IViewItemPresenterFactory viewItemPresenterFactory
			)
		: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			
			m_transportElectricalPerPortStatusView = view;
		}
		
		/// <summary>
		/// Runs right after the base sets the Rx label, so the shown label becomes Port1 with Both.
		/// </summary>
		protected sealed override void OnElectricalTransportPerPortStatusConnectView ()
		{
			this.SetPortDirectionLabel(TransmissionDirection.Both);
		}
	}
}
