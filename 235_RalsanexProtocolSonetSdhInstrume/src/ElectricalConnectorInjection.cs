/*
 * Wraps a COM electrical injection object so callers choose the error type injected for each error
 * generation mode and the alarm type to inject. Every member forwards straight to the COM object.
 * The available error and alarm types come back as list objects built from the COM lists. Updates
 * are raised as ElectricalConnectorInjectionEventArgs, and the shim class delivers them to a
 * handler across a remoting boundary or on a UI thread.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Injection of electrical errors and alarms      
	/// </summary> 
	public class ElectricalConnectorInjection : BaseInjection, IElectricalConnectorInjection
	{
		/// <summary>
		/// This is the same object handed to the base constructor, kept with its injection
		/// interface type for the members below.
		/// </summary>
		private readonly IElectricalConnectorInjection comObject;

		internal ElectricalConnectorInjection(IElectricalConnectorInjection comObject)
			: base(comObject) { this.comObject = comObject; }

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			ElectricalConnectorInjectionEventArgs eventArgs = new ElectricalConnectorInjectionEventArgs();
			OnBaseNotifyUpdate(eventArgs);
		}

		#region Methods

		/// <summary>
		/// Both getter and setter take the generation mode, so the error type is read and written
		/// for whichever mode is passed.
		/// </summary>
		public EElectricalConnErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			return comObject.GetErrorType(errorInjectionMode);
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EElectricalConnErrorType errorType)
		{
			comObject.SetErrorType(errorInjectionMode, errorType);
		}

		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			// ErrorTypeList reads the COM list from index 1 through Count into a zero-based list,
			// then releases the COM list. For example, COM items 1, 2 and 3 become items 0, 1 and
			// 2, and a Count of 0 gives an empty list.
			return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
		}

		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			// Each call builds a new AlarmTypeList from the list the COM object returns at that
			// moment.
			return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
		}
		#endregion

		#region Properties

		public Interop.EElectricalConnAlarmTypeRx AlarmType
		{
			// No value is stored here; every read and write goes to the COM object.
			get { return comObject.AlarmType; }
			set { comObject.AlarmType = value; }
		}

		#endregion
	}

	/// <summary>
	/// The class representing the data for BaseInjectionNotifyUpdate event.
	/// </summary>
	[Serializable]
	public class ElectricalConnectorInjectionEventArgs : BaseInjectionEventArgs, IElectricalConnectorInjection
	{

		// The EventArgs constructor is very limited.
		// So declare a parameterless constructor.
		public ElectricalConnectorInjectionEventArgs()
		{
		}

		#region Methods

		public EElectricalConnErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			throw new System.NotImplementedException();
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EElectricalConnErrorType errorType)
		{
			throw new System.NotImplementedException();
		}

		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			throw new System.NotImplementedException();
		}

		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			throw new System.NotImplementedException();
		}
		#endregion

		#region Properties

		public EElectricalConnAlarmTypeRx AlarmType
		{
			get
			{
				throw new System.NotImplementedException();
			}
			set
			{
				throw new System.NotImplementedException();
			}
		}

		#endregion
	}

	/// <summary>
	/// The (undocumented) event handler class required for 
	/// event handling through the remoting interface.
	/// </summary>
	public sealed class ElectricalConnectorInjectionNotifyUpdateEventHandlerShim 
		: System.MarshalByRefObject
	{
		/// <summary>
		/// This is the delegate passed to CreateEventHandler, stored once by the private
		/// constructor.
		/// </summary>
		private ElectricalConnectorInjectionNotifyUpdateEventHandler notifyUpdate;

		// Prevent external instantiation, CreateEventHandler used instead!
		private ElectricalConnectorInjectionNotifyUpdateEventHandlerShim(
			ElectricalConnectorInjectionNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, ElectricalConnectorInjectionEventArgs e)
		{
			// A target owned by an ISynchronizeInvoke on another thread has the call queued to
			// that thread. Any other target, including a static method with a null Target, is
			// called directly on the raising thread.
			if (this.notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke
				&& ((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).InvokeRequired)
			{
				((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).BeginInvoke(
					notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate.Invoke(sender, e);
			}
		}

		public static ElectricalConnectorInjectionNotifyUpdateEventHandler 
			CreateEventHandler(ElectricalConnectorInjectionNotifyUpdateEventHandler target)
		{
			// The returned delegate points at the shim's OnNotifyUpdate rather than at target, so
			// the remoting layer holds a reference to this MarshalByRefObject.
			ElectricalConnectorInjectionNotifyUpdateEventHandlerShim handler = 
				new ElectricalConnectorInjectionNotifyUpdateEventHandlerShim(target);

			return new ElectricalConnectorInjectionNotifyUpdateEventHandler(handler.OnNotifyUpdate);
		}
	}
}
