using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Receiver measurements
	/// </summary>
	[Recordable(false)]
	public class ElectricalConnectorStatisticRx : BaseObject, IElectricalConnectorStatisticRx
	{
		/// <summary>
		/// Live receiver-measurement interface. Every getter reads a fresh value from the
		/// instrument.
		/// </summary>
		private readonly IElectricalConnectorStatisticRx comObject;

		internal ElectricalConnectorStatisticRx(IElectricalConnectorStatisticRx comObject)
			: base(comObject) { this.comObject = comObject; }

		/// <summary>
		/// Subscribers receive empty event args. The XML payload is discarded, so current readings
		/// must be read from this object.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			ElectricalConnectorStatisticRxEventArgs eventArgs = new ElectricalConnectorStatisticRxEventArgs();
			OnBaseNotifyUpdate(eventArgs);
		}

		#region Methods

		public double Amplitude
		{
			get { return comObject.Amplitude; }
		}

		public ComError GetError(EElectricalConnErrorType errorType)
		{
			// The COM error object is copied into a serializable Error, which releases the COM
			// object. The result is a snapshot that does not update.
			return new Error(comObject.GetError(errorType));
		}

		public double PowerLevel
		{
			get { return comObject.PowerLevel; }
		}

		/// <summary>
		/// The COM interface declares this as object. The explicit implementation boxes the
		/// converted long, so COM and remote callers see the same value as managed callers.
		/// </summary>
		object Interop.IElectricalConnectorStatisticRx.FrequencyOffset
		{
			get { return FrequencyOffset; }
		}

		/// <summary>
		/// frequency offset(Hz)
		/// </summary>
		public long FrequencyOffset
		{
			// The instrument delivers this as a COM currency value. It is converted to a 64-bit
			// integer in hertz before it is returned.
			get { return Utility.ConvertComCurrencyToInt64(comObject.FrequencyOffset); }
		}

		/// <summary>
		/// Returns a complete list of alarm states, according to the selected measurement 
		/// type (current or history).
		/// </summary> 
		public ComAlarm GetAlarm(EElectricalConnAlarmTypeRx alarmType)
		{
			// The result is a serializable copy of the alarm state for the given type at the time
			// of the call.
			return new Alarm(comObject.GetAlarm(alarmType));
		}

		object Interop.IElectricalConnectorStatisticRx.NominalFrequency
		{
			get { return NominalFrequency; }
		}

		/// <summary>
		/// nominal frequency(Hz)
		/// </summary>
		public long NominalFrequency
		{
			get { return Utility.ConvertComCurrencyToInt64(comObject.NominalFrequency); }
		}

		object Interop.IElectricalConnectorStatisticRx.Frequency
		{
			get { return Frequency; }
		}

		/// <summary>
		/// frequency (Hz)
		/// </summary>
		public long Frequency
		{
			// The value is converted from COM currency to a long in hertz, like the other
			// frequency values here.
			get { return Utility.ConvertComCurrencyToInt64(comObject.Frequency); }
		}

		/// <summary>
		/// HIGH , if there is an input signal
		/// LOW ,  if there is no input signal
		/// </summary>
		public bool InputStatus
		{
			get { return comObject.InputStatus; }
		}

		object Interop.IElectricalConnectorStatisticRx.FrequencyNegativeOffset
		{
			get { return FrequencyNegativeOffset; }
		}

		/// <summary>
		/// frequency negative offset(PPM)
		/// </summary>
		public long FrequencyNegativeOffset
		{
			// The COM currency value is converted to a long. The unit is parts per million, not
			// hertz.
			get { return Utility.ConvertComCurrencyToInt64(comObject.FrequencyNegativeOffset); }
		}

		object Interop.IElectricalConnectorStatisticRx.FrequencyPositiveOffset
		{
			get { return FrequencyPositiveOffset; }
		}

		/// <summary>
		/// frequency positive offset(PPM)
		/// </summary>
		public long FrequencyPositiveOffset
		{
			get { return Utility.ConvertComCurrencyToInt64(comObject.FrequencyPositiveOffset); }
		}
		#endregion
	}

	/// <summary>
	/// The class representing the data for BaseObjectNotifyUpdate event.
	/// </summary>
	[Serializable]
	public class ElectricalConnectorStatisticRxEventArgs : BaseObjectEventArgs, IElectricalConnectorStatisticRx
	{

		// The EventArgs constructor is very limited.
		// So declare a parameterless constructor.
		public ElectricalConnectorStatisticRxEventArgs()
		{
		}

		#region Methods

		public double Amplitude
		{
			get
			{
				throw new System.NotImplementedException();
			}
		}

		public ComError GetError(EElectricalConnErrorType errorType)
		{
			throw new System.NotImplementedException();
		}

		public double PowerLevel
		{
			get
			{
				throw new System.NotImplementedException();
			}
		}

		object Interop.IElectricalConnectorStatisticRx.FrequencyOffset
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// frequency offset(Hz)
		/// </summary>
		public long FrequencyOffset
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// Returns a complete list of alarm states, according to the selected measurement
		/// type (current or history).
		/// </summary> 
		public ComAlarm GetAlarm(EElectricalConnAlarmTypeRx alarmType)
		{
			throw new System.NotImplementedException();
		}

		object Interop.IElectricalConnectorStatisticRx.NominalFrequency
		{
			get { return NominalFrequency; }
		}

		/// <summary>
		/// nominal frequency(Hz)
		/// </summary>
		public long NominalFrequency
		{
			get { throw new System.NotImplementedException(); }
		}

		object Interop.IElectricalConnectorStatisticRx.Frequency
		{
			get { return Frequency; }
		}

		/// <summary>
		/// frequency (Hz)
		/// </summary>
		public long Frequency
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// HIGH , if there is an input signal
		/// LOW ,  if there is no input signal
		/// </summary>
		public bool InputStatus
		{
			get { throw new System.NotImplementedException(); }
		}

		object Interop.IElectricalConnectorStatisticRx.FrequencyNegativeOffset
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// frequency negative offset(PPM)
		/// </summary>
		public long FrequencyNegativeOffset
		{
			get { throw new System.NotImplementedException(); }
		}

		object Interop.IElectricalConnectorStatisticRx.FrequencyPositiveOffset
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// frequency positive offset(PPM)
		/// </summary>
		public long FrequencyPositiveOffset
		{
			get { throw new System.NotImplementedException(); }
		}
		#endregion
	}

	/// <summary>
	/// The (undocumented) event handler class required for 
	/// event handling through the remoting interface.
	/// </summary>
	public sealed class ElectricalConnectorStatisticRxNotifyUpdateEventHandlerShim
		: System.MarshalByRefObject
	{
		/// <summary>
		/// Forwarding target. It must be non-null, because its Target is read on every
		/// notification.
		/// </summary>
		private ElectricalConnectorStatisticRxNotifyUpdateEventHandler notifyUpdate;

		// Prevent external instantiation, CreateEventHandler used instead!
		private ElectricalConnectorStatisticRxNotifyUpdateEventHandlerShim(
			ElectricalConnectorStatisticRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, ElectricalConnectorStatisticRxEventArgs e)
		{
			if (this.notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke
				&& ((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).InvokeRequired)
			{
				// The handler runs asynchronously with no completion callback, so the caller does
				// not wait for it.
				((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).BeginInvoke(
					notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Returns a delegate that points at the MarshalByRefObject shim, so a remote event source
		/// calls back through a proxy.
		/// </summary>
		public static ElectricalConnectorStatisticRxNotifyUpdateEventHandler
			CreateEventHandler(ElectricalConnectorStatisticRxNotifyUpdateEventHandler target)
		{
			ElectricalConnectorStatisticRxNotifyUpdateEventHandlerShim handler =
				new ElectricalConnectorStatisticRxNotifyUpdateEventHandlerShim(target);

			return new ElectricalConnectorStatisticRxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
		}
	}
}
