/*
 * Wraps a COM electrical output configuration object so callers read and set its line build-out
 * and line coding through this class. Every getter and setter goes straight to the COM object, and
 * the available values come back as list objects built around the COM lists. Updates from the base
 * class are raised as ElectricalConnectorConfigurationTxEventArgs. The shim class carries those
 * updates to a handler across a remoting boundary or onto a UI thread.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Electrical interface output      
	/// </summary> 
	public class ElectricalConnectorConfigurationTx : BaseConfiguration, IElectricalConnectorConfigurationTx
	{
		/// <summary>
		/// This is the same object handed to the base constructor, kept here with its Tx interface
		/// type so each member below can call it directly.
		/// </summary>
		private readonly IElectricalConnectorConfigurationTx comObject;

		internal ElectricalConnectorConfigurationTx(IElectricalConnectorConfigurationTx comObject)
			: base(comObject) { this.comObject = comObject; }

		/// <summary>
		/// Raises the base update event with a newly built
		/// ElectricalConnectorConfigurationTxEventArgs, so subscribers receive the Tx event args
		/// type.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			ElectricalConnectorConfigurationTxEventArgs eventArgs = new ElectricalConnectorConfigurationTxEventArgs();
			OnBaseNotifyUpdate(eventArgs);
		}

		#region Methods

		/// <summary>
		///  Feature not supported on: GSF (1 GigaStationFiber)
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
		public ComLboList GetAvailableLbos()
		{
			// Nothing is cached: each call asks the COM object again and wraps the result in a new
			// LboList.
			return new LboList(comObject.GetAvailableLbos());
		}
		#endregion

		#region Properties

		/// <summary>
		///  Feature not supported on: GSF (1 GigaStationFiber)
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELbo Lbo
		{
			// This class keeps no copy of the value, so reads and writes always reflect the COM
			// object's current value.
			get { return comObject.Lbo; }
			set { comObject.Lbo = value; }
		}

		/// <summary>
		///  Feature not supported on: GSF (1 GigaStationFiber)
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELineCoding LineCoding
		{
			get { return comObject.LineCoding; }
			set { comObject.LineCoding = value; }
		}

		public ComLineCodingList GetAvailableLineCodings()
		{
			return new LineCodingList(comObject.GetAvailableLineCodings());
		}

		#endregion
	}

	/// <summary>
	/// The class representing the data for BaseConfigurationNotifyUpdate event.
	/// </summary>
	[Serializable]
	public class ElectricalConnectorConfigurationTxEventArgs : BaseConfigurationEventArgs, IElectricalConnectorConfigurationTx
	{

		// The EventArgs constructor is very limited.
		// So declare a parameterless constructor.
		public ElectricalConnectorConfigurationTxEventArgs()
		{
		}

		#region Methods

		public ComLboList GetAvailableLbos()
		{
			throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELbo Lbo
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
	public sealed class ElectricalConnectorConfigurationTxNotifyUpdateEventHandlerShim 
		: System.MarshalByRefObject
	{
		/// <summary>
		/// This is the handler given to CreateEventHandler; it is set only in the constructor.
		/// </summary>
		private ElectricalConnectorConfigurationTxNotifyUpdateEventHandler notifyUpdate;

		// Prevent external instantiation, CreateEventHandler used instead!
		private ElectricalConnectorConfigurationTxNotifyUpdateEventHandlerShim(
			ElectricalConnectorConfigurationTxNotifyUpdateEventHandler target)
		{
			// The field starts null, so += simply stores target; target must not be null because
			// OnNotifyUpdate reads its Target.
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, ElectricalConnectorConfigurationTxEventArgs e)
		{
			// If the handler's owner is an ISynchronizeInvoke, such as a Windows Forms control,
			// and this thread is not its own, the call is queued to that thread. Otherwise,
			// including static handlers whose Target is null, the handler runs here and its
			// exceptions reach the caller.
			if (this.notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke
				&& ((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).InvokeRequired)
			{
				((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate.Invoke(sender, e);
			}
		}

		public static ElectricalConnectorConfigurationTxNotifyUpdateEventHandler 
			CreateEventHandler(ElectricalConnectorConfigurationTxNotifyUpdateEventHandler target)
		{
			// The shim derives from MarshalByRefObject, so it is passed by reference across a
			// remoting boundary and the event source calls back into it, which then calls target.
			ElectricalConnectorConfigurationTxNotifyUpdateEventHandlerShim handler = 
				new ElectricalConnectorConfigurationTxNotifyUpdateEventHandlerShim(target);

			return new ElectricalConnectorConfigurationTxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
		}
	}
}
