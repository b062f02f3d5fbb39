/*
 * Wraps the transmit statistics of the GFP-F adapter COM object the same way as the receive side:
 * one counter query, an empty event args per update, and a shim that marshals handlers onto the
 * thread they need.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable (false)]
	public class GfpFAdapterStatisticTx : BaseObject, IGfpFAdapterStatisticTx
	{
		readonly IGfpFAdapterStatisticTx comObject;
		
		internal GfpFAdapterStatisticTx (IGfpFAdapterStatisticTx comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			// A new args object is made for each update, so handlers never share an instance
			// between notifications.
			GfpFAdapterStatisticTxEventArgs e = new GfpFAdapterStatisticTxEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpFAdapterStatisticTx Member

		public ICounter GetCounter (EGfpFAdapterCounterTypeTx counterType)
		{
			// Each call returns a fresh Counter around the COM counter for the given type; callers
			// that need a stable reference should keep the one they receive.
			return new Counter (comObject.GetCounter (counterType));
		}

		#endregion
	}
	
	[Serializable]
	public class GfpFAdapterStatisticTxEventArgs : BaseObjectEventArgs, IGfpFAdapterStatisticTx
	{
		public GfpFAdapterStatisticTxEventArgs() : base()
		{
		}
		
		#region IGfpFAdapterStatisticTx Member

		public ICounter GetCounter (EGfpFAdapterCounterTypeTx counterType)
		{
			throw new NotImplementedException();
		}

		#endregion								
	}
	
	public sealed class GfpFAdapterStatisticTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		/// <summary>
		/// Holds the subscriber's handler; it is set once in the constructor and never reassigned
		/// afterwards.
		/// </summary>
		private GfpFAdapterStatisticTxNotifyUpdateEventHandler notifyUpdate;
		
		private GfpFAdapterStatisticTxNotifyUpdateEventHandlerShim (GfpFAdapterStatisticTxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		
		public void OnNotifyUpdate (object sender, GfpFAdapterStatisticTxEventArgs e)
		{
			// BeginInvoke receives the stored delegate itself plus an object array of sender and
			// e, which matches its two parameters.
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		public static GfpFAdapterStatisticTxNotifyUpdateEventHandler CreateEventHandler (GfpFAdapterStatisticTxNotifyUpdateEventHandler target)
		{
			GfpFAdapterStatisticTxNotifyUpdateEventHandlerShim shim = new GfpFAdapterStatisticTxNotifyUpdateEventHandlerShim (target);
			return new GfpFAdapterStatisticTxNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
