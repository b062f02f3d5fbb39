using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Transmitter measurements
	/// </summary>
	[Recordable(false)]
	public class ElectricalConnectorStatisticTx : BaseObject, IElectricalConnectorStatisticTx
	{
		/// <summary>
		/// Live transmitter-measurement interface. Values are read on every access.
		/// </summary>
		private readonly IElectricalConnectorStatisticTx comObject;

		internal ElectricalConnectorStatisticTx(IElectricalConnectorStatisticTx comObject)
			: base(comObject) { this.comObject = comObject; }

		/// <summary>
		/// Subscribers get empty event args. Any state must be re-read from this object after the
		/// notification.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			ElectricalConnectorStatisticTxEventArgs eventArgs = new ElectricalConnectorStatisticTxEventArgs();
			OnBaseNotifyUpdate(eventArgs);
		}

		#region Methods

		/// <summary>
		/// HIGH , if there is an output signal
		/// LOW ,  if there is no output signal
		/// </summary>
		public bool OutputStatus
		{
			// True means an output signal is present. The value is read from the instrument on
			// each access.
			get { return comObject.OutputStatus; }
		}

		/// <summary>
		/// Returns a complete list of alarm states, according to the selected measurement 
		/// type (current or history).
		/// </summary> 
		public ComAlarm GetAlarm(EElectricalConnAlarmTypeTx alarmType)
		{
			// The result is a serializable snapshot of the alarm state for this type, detached
			// from the COM object.
			return new Alarm(comObject.GetAlarm(alarmType));
		}
		#endregion
	}

	/// <summary>
	/// The class representing the data for BaseObjectNotifyUpdate event.
	/// </summary>
	[Serializable]
	public class ElectricalConnectorStatisticTxEventArgs : BaseObjectEventArgs, IElectricalConnectorStatisticTx
	{

		// The EventArgs constructor is very limited.
		// So declare a parameterless constructor.
		public ElectricalConnectorStatisticTxEventArgs()
		{
		}

		#region Methods

		/// <summary>
		/// HIGH , if there is an output signal
		/// LOW ,  if there is no output signal
		/// </summary>
		public bool OutputStatus
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// Returns a complete list of alarm states, according to the selected measurement
		/// type (current or history).
		/// </summary> 
		public ComAlarm GetAlarm(EElectricalConnAlarmTypeTx alarmType)
		{
			throw new System.NotImplementedException();
		}
		#endregion
	}

	/// <summary>
	/// The (undocumented) event handler class required for 
	/// event handling through the remoting interface.
	/// </summary>
	public sealed class ElectricalConnectorStatisticTxNotifyUpdateEventHandlerShim
		: System.MarshalByRefObject
	{
		/// <summary>
		/// Forwarding target. It is never reassigned after construction and must not be null.
		/// </summary>
		private ElectricalConnectorStatisticTxNotifyUpdateEventHandler notifyUpdate;

		// Prevent external instantiation, CreateEventHandler used instead!
		private ElectricalConnectorStatisticTxNotifyUpdateEventHandlerShim(
			ElectricalConnectorStatisticTxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, ElectricalConnectorStatisticTxEventArgs e)
		{
			if (this.notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke
				&& ((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).InvokeRequired)
			{
				// Asynchronous and unobserved, so handler exceptions do not propagate back to the
				// notifier.
				((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Subscribe with the returned delegate so the callback crosses remoting by reference to
		/// the shim.
		/// </summary>
		public static ElectricalConnectorStatisticTxNotifyUpdateEventHandler
			CreateEventHandler(ElectricalConnectorStatisticTxNotifyUpdateEventHandler target)
		{
			ElectricalConnectorStatisticTxNotifyUpdateEventHandlerShim handler =
				new ElectricalConnectorStatisticTxNotifyUpdateEventHandlerShim(target);

			return new ElectricalConnectorStatisticTxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
		}
	}
}
