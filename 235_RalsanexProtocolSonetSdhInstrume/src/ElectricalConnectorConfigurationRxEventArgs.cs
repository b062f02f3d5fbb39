using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{

	/// <summary>
	/// Event data sent with receive-configuration update notifications. It is serializable so it
	/// can cross a remoting boundary by value. It carries no settings of its own.
	/// </summary>
	[System.Serializable]
	public class ElectricalConnectorConfigurationRxEventArgs : BaseConfigurationEventArgs, IElectricalConnectorConfigurationRx
	{

		// The EventArgs constructor is very limited.
		// So declare a parameterless constructor.
		public ElectricalConnectorConfigurationRxEventArgs()
		{
		}

		#region Methods

		public ComTerminationModeList GetAvailableTerminationModes()
		{
			throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETerminationMode TerminationMode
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

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELineCoding LineCoding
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

		public ComLineCodingList GetAvailableLineCodings()
		{
			throw new System.NotImplementedException();
		}

		#endregion
	}

	/// <summary>
	/// The (undocumented) event handler class required for
	/// event handling through the remoting interface.
	/// </summary>
	public sealed class ElectricalConnectorConfigurationRxNotifyUpdateEventHandlerShim
		: System.MarshalByRefObject
	{
		/// <summary>
		/// The client delegate this shim forwards to. It is set once in the constructor, and the
		/// target passed there must not be null, or OnNotifyUpdate fails on its first use.
		/// </summary>
		private ElectricalConnectorConfigurationRxNotifyUpdateEventHandler notifyUpdate;

		// Prevent external instantiation, CreateEventHandler used instead!
		private ElectricalConnectorConfigurationRxNotifyUpdateEventHandlerShim(
			ElectricalConnectorConfigurationRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, ElectricalConnectorConfigurationRxEventArgs e)
		{
			// Only the last target of the delegate is checked. If that object is a control that
			// needs marshalling, the call is made asynchronously instead of on the current thread.
			if (this.notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke
				&& ((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).InvokeRequired)
			{
				// The call is posted to the control's thread and EndInvoke is not called, so this
				// returns at once and the sender never sees the handler's result or exceptions.
				((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).BeginInvoke(
					notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Returns a delegate bound to this MarshalByRefObject shim, so remoting passes a proxy
		/// reference to the shim rather than serializing the client's own handler target.
		/// </summary>
		public static ElectricalConnectorConfigurationRxNotifyUpdateEventHandler
			CreateEventHandler(ElectricalConnectorConfigurationRxNotifyUpdateEventHandler target)
		{
			ElectricalConnectorConfigurationRxNotifyUpdateEventHandlerShim handler =
				new ElectricalConnectorConfigurationRxNotifyUpdateEventHandlerShim(target);

			return new ElectricalConnectorConfigurationRxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
		}
	}
}
