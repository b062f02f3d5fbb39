/*
 * Watches a fault-monitoring statistic and the current test activation through instant object
 * shipments, and reacts once when the high-temperature alarm becomes present.
 * StartCppObjectObservation opens a shipment account and subscribes to both object IDs; OnReceive
 * then keeps the latest test activation and checks each statistic update. On the first present
 * alarm a dedicated thread stops and saves a running test if it can, suspends the instrument and
 * sends a high-temperature failure notification. StopCppObjectObservation uses the account opened
 * by the start call, so it must follow one.
 */
using System.Collections.Generic;
using System.Threading;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.ObjectDelivery;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoring
{
	internal class HighTemperatureAlarmDetectionCtrl : IObjectShipmentReceiver
	{
		readonly IDbObjectID m_dbFaultMonitoringStatisticID;
		readonly IDbObjectID m_testActivationID;
		/// <summary>
		/// Once set, later updates with a present alarm are ignored, so the thread is never started
		/// twice; Thread.Start on a started thread throws ThreadStateException.
		/// </summary>
		bool m_highTempDetected;
		/// <summary>
		/// Created here but started only on the first detection, so the stop, suspend and notify
		/// steps run off the shipment callback.
		/// </summary>
		readonly Thread m_processOnHighTempDetectedThread;

		readonly IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;
		ObjectShipmentAccountID m_shipmentManagerAccount;

		readonly IProtocolInstrument m_protocolInstrument;
		readonly IPeriodicSaveService m_periodicSaveService;
		readonly ITATestCaseHandler m_testCaseHandler;
		readonly InstrumentFailureNotifier m_instrumentFailureNotifier;
		/// <summary>
		/// Latest delivered test activation; while it is still null no stop is attempted.
		/// </summary>
		ITestActivation m_testActivation;

		public HighTemperatureAlarmDetectionCtrl(IDbObjectID dbFaultMonitoringStatisticID, IWorkContext workContext)
		{
			m_dbFaultMonitoringStatisticID = dbFaultMonitoringStatisticID;
			m_protocolInstrument = workContext.Services.GetService<IProtocolInstrument>();
			m_periodicSaveService = workContext.Services.GetService<IPeriodicSaveService>();

			m_testCaseHandler = workContext.Services.GetService<ITATestCaseHandlerFwk>();
			// Cast to the concrete type, so construction throws InvalidCastException if the
			// registered service is another implementation.
			m_instrumentFailureNotifier = (InstrumentFailureNotifier)workContext.Services.GetService<IInstrumentFailureNotifier>();

			// Read once here; the same ID is used for subscribing and for matching received
			// parcels.
			m_testActivationID = m_testCaseHandler.TestActivationID;

			m_objectShipmentManagerForInstrument = workContext.Services.GetService<IObjectShipmentManagerForInstrument>();
			m_processOnHighTempDetectedThread = new Thread(ProcessOnHighTempDetected);
			m_processOnHighTempDetectedThread.Name = "High Temperature Detection Thread";
		}

		public void StartCppObjectObservation()
		{
			m_shipmentManagerAccount = m_objectShipmentManagerForInstrument.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, this);
			m_objectShipmentManagerForInstrument.AddObjectsToShipment(m_shipmentManagerAccount, new List<IDbObjectID> { m_dbFaultMonitoringStatisticID, m_testActivationID });
		}

		public void StopCppObjectObservation()
		{
			m_objectShipmentManagerForInstrument.RemoveObjectsFromShipment(m_shipmentManagerAccount, new List<IDbObjectID> { m_dbFaultMonitoringStatisticID, m_testActivationID });
			m_objectShipmentManagerForInstrument.CloseAccount(m_shipmentManagerAccount);
		}

		void OnHighTempDetected()
		{
			m_highTempDetected = true;

			// Start returns at once, so OnReceive goes on with the rest of the shipment while the
			// reaction runs.
			m_processOnHighTempDetectedThread.Start();
		}

		/// <summary>
		/// The nested finally blocks make suspend run even if stopping or saving throws, and make
		/// the notification go out even if suspend throws.
		/// </summary>
		void ProcessOnHighTempDetected()
		{
			try
			{
				// Stopping is only tried when a test is running and its stop operation has reached
				// the Editable state; otherwise the steps go straight to suspend and notify.
				if (m_testActivation != null && m_testActivation.RunningStatus.Value && m_testActivation.StopTestOperation.State == DataState.Editable)
				{
					m_testCaseHandler.TestActivationCtrl.StopTest();
					m_periodicSaveService.SaveCurrentTestNow();
				}
			}
			finally
			{
				try
				{
					m_protocolInstrument.Suspend();
				}
				finally
				{
					m_instrumentFailureNotifier.Notify(InstrumentFailureReason.HighTemperature);
				}
			}
		}

		#region IObjectShipmentReceiver Members

		void IObjectShipmentReceiver.OnReceive(IObjectShipment shipment)
		{
			foreach (var receivedObject in shipment)
			{
				// Parcels with any status other than Included are skipped.
				if (receivedObject.Value != ParcelStatus.Included)
				{
					continue;
				}

				var parcels = shipment.GetParcels(receivedObject.Key);
				// When several parcels arrive for one object, only the last one's data is used.
				var dbObject = parcels[parcels.Count - 1].Data;

				if (receivedObject.Key.Equals(m_testActivationID))
				{
					m_testActivation = (ITestActivation)dbObject;
				}
				else if (receivedObject.Key.Equals(m_dbFaultMonitoringStatisticID))
				{
					var faultMonitoringStatistic = (IDbFaultMonitoringStatistic)dbObject;

					// For example, the first update whose Current is Present starts detection; a
					// second such update finds the flag already true and is skipped.
					if (!m_highTempDetected && faultMonitoringStatistic.HighTempAlarm.Value.Current == AlarmState.Present)
					{
						OnHighTempDetected();
					}
				}
			}
		}

		#endregion
	}
}
