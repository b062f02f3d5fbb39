/*
 * Provides the event args type that goes with update notifications for GFP channel overhead
 * injection, plus a shim that passes those notifications to a handler on the thread that handler
 * needs. GfpChannelOhInjectionEventArgs is marked serializable. The shim wraps the caller's
 * delegate and, each time it fires, checks whether the delegate's target needs the call marshaled
 * before invoking it.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class GfpChannelOhInjectionEventArgs : BaseObjectEventArgs, IGfpChannelOhInjection
	{
		public GfpChannelOhInjectionEventArgs() : base()
		{
		}
		
		#region IGfpChannelOhInjection Member

		public int Pfi
		{
			get { throw new NotImplementedException (); }
			set { throw new NotImplementedException (); }
		}

		public void RestoreToConfiguredOh ()
		{
			throw new NotImplementedException ();
		}

		public int Spare
		{
			get { throw new NotImplementedException (); }
			set { throw new NotImplementedException (); }
		}

		public int Exi
		{
			get { throw new NotImplementedException (); }
			set { throw new NotImplementedException (); }
		}

		public int Upi
		{
			get { throw new NotImplementedException (); }
			set { throw new NotImplementedException (); }
		}

		public int Cid
		{
			get { throw new NotImplementedException (); }
			set { throw new NotImplementedException (); }
		}

		public int Pti
		{
			get { throw new NotImplementedException (); }
			set { throw new NotImplementedException (); }
		}

		#endregion
	}

	/// <summary>
	/// Deriving from MarshalByRefObject means a caller in another application domain holds a proxy
	/// to the shim, so the handler runs in the shim's own domain rather than on a serialized copy.
	/// </summary>
	public sealed class GfpChannelOhInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private GfpChannelOhInjectionNotifyUpdateEventHandler notifyUpdate;
		
		private GfpChannelOhInjectionNotifyUpdateEventHandlerShim (GfpChannelOhInjectionNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		
		public void OnNotifyUpdate (object sender, GfpChannelOhInjectionEventArgs e)
		{
			// Only the delegate's Target is checked; for a static handler Target is null, so the
			// call goes straight to the handler on the calling thread.
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		public static GfpChannelOhInjectionNotifyUpdateEventHandler CreateEventHandler (GfpChannelOhInjectionNotifyUpdateEventHandler target)
		{
			GfpChannelOhInjectionNotifyUpdateEventHandlerShim shim = new GfpChannelOhInjectionNotifyUpdateEventHandlerShim (target);
			return new GfpChannelOhInjectionNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
