/*
 * Wraps the receive statistics of the GFP-F adapter COM object and exposes a single counter query
 * keyed by counter type. Each query wraps the returned COM counter in a new Counter. Updates
 * create an empty GfpFAdapterStatisticRxEventArgs for OnBaseNotifyUpdate, and the shim passes them
 * to subscribers on their own thread when their target needs that.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable (false)]
	public class GfpFAdapterStatisticRx : BaseObject, IGfpFAdapterStatisticRx
	{
		readonly IGfpFAdapterStatisticRx comObject;
		
		/// <summary>
		/// The same COM reference goes both to BaseObject and into the typed field; the counter
		/// query uses the field.
		/// </summary>
		internal GfpFAdapterStatisticRx (IGfpFAdapterStatisticRx comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			GfpFAdapterStatisticRxEventArgs e = new GfpFAdapterStatisticRxEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpFAdapterStatisticRx Member

		public ICounter GetCounter (EGfpFAdapterCounterTypeRx counterType)
		{
			return new Counter (comObject.GetCounter (counterType));
		}

		#endregion					
	}
	
	[Serializable]
	public class GfpFAdapterStatisticRxEventArgs : BaseObjectEventArgs, IGfpFAdapterStatisticRx
	{
		public GfpFAdapterStatisticRxEventArgs() : base()
		{
		}
		
		#region IGfpFAdapterStatisticRx Member

		public ICounter GetCounter (EGfpFAdapterCounterTypeRx counterType)
		{
			throw new NotImplementedException();
		}

		#endregion
	
	}

	public sealed class GfpFAdapterStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private GfpFAdapterStatisticRxNotifyUpdateEventHandler notifyUpdate;
		
		private GfpFAdapterStatisticRxNotifyUpdateEventHandlerShim (GfpFAdapterStatisticRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		
		public void OnNotifyUpdate (object sender, GfpFAdapterStatisticRxEventArgs e)
		{
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		/// <summary>
		/// The shim's constructor is private, so this factory is the only way to create one; the
		/// delegate it returns keeps the shim alive.
		/// </summary>
		public static GfpFAdapterStatisticRxNotifyUpdateEventHandler CreateEventHandler (GfpFAdapterStatisticRxNotifyUpdateEventHandler target)
		{
			GfpFAdapterStatisticRxNotifyUpdateEventHandlerShim shim = new GfpFAdapterStatisticRxNotifyUpdateEventHandlerShim (target);
			return new GfpFAdapterStatisticRxNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
