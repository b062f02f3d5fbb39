/*
 * Wraps the GFP channel transmit statistics COM object, which exposes only counters, and supplies
 * the event args and thread-marshaling shim used for its update notifications. Update handling
 * mirrors the receive side: OnNotifyUpdate creates a fresh, empty GfpChannelStatisticTxEventArgs
 * and passes it to OnBaseNotifyUpdate.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable (false)]
	public class GfpChannelStatisticTx : BaseObject, IGfpChannelStatisticTx
	{
		readonly IGfpChannelStatisticTx comObject;
		
		internal GfpChannelStatisticTx (IGfpChannelStatisticTx comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			GfpChannelStatisticTxEventArgs e = new GfpChannelStatisticTxEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpChannelStatisticTx Member

		public ICounter GetCounter (EGfpChannelCounterTypeTx counterType)
		{
			// A new Counter wraps the COM counter on every call; nothing is cached here, so each
			// call goes back to the COM object.
			return new Counter (comObject.GetCounter (counterType));
		}

		#endregion
	}
	
	[Serializable]
	public class GfpChannelStatisticTxEventArgs : BaseObjectEventArgs, IGfpChannelStatisticTx
	{
		public GfpChannelStatisticTxEventArgs() : base()
		{
		}
		
		#region IGfpChannelStatisticTx Member

		public ICounter GetCounter (EGfpChannelCounterTypeTx counterType)
		{
			throw new NotImplementedException();
		}

		#endregion										
	}

	public sealed class GfpChannelStatisticTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private GfpChannelStatisticTxNotifyUpdateEventHandler notifyUpdate;
		
		private GfpChannelStatisticTxNotifyUpdateEventHandlerShim (GfpChannelStatisticTxNotifyUpdateEventHandler target)
		{
			// The field starts null, so after this combine it holds exactly target, which must be
			// non-null for OnNotifyUpdate to read its Target.
			notifyUpdate += target;
		}
		
		public void OnNotifyUpdate (object sender, GfpChannelStatisticTxEventArgs e)
		{
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		/// <summary>
		/// Returns a delegate bound to a fresh shim that holds target, so each call yields a
		/// separate shim even for the same target.
		/// </summary>
		public static GfpChannelStatisticTxNotifyUpdateEventHandler CreateEventHandler (GfpChannelStatisticTxNotifyUpdateEventHandler target)
		{
			GfpChannelStatisticTxNotifyUpdateEventHandlerShim shim = new GfpChannelStatisticTxNotifyUpdateEventHandlerShim (target);
			return new GfpChannelStatisticTxNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
