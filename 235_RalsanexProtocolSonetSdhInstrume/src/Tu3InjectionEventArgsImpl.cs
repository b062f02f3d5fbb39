/*
 * Defines the event arguments for Tu3 injection updates, which add nothing to the base arguments.
 * It also defines a shim that routes the update to a handler, moving the call to the handler's
 * thread when its target requires it.
 */
using System;

using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class Tu3InjectionEventArgs : BasePathInjectionEventArgs, RalsanexInterop.ITu3Injection
	{
		public Tu3InjectionEventArgs()
			: base()
		{
		}
	}

	#region Event support

	public sealed class Tu3InjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private Tu3InjectionNotifyUpdateEventHandler notifyUpdate;

		private Tu3InjectionNotifyUpdateEventHandlerShim(Tu3InjectionNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, Tu3InjectionEventArgs e)
		{
			// When the handler's target is an ISynchronizeInvoke that reports InvokeRequired,
			// BeginInvoke queues the call on its thread and returns at once; otherwise the handler
			// runs on the raising thread.
			System.ComponentModel.ISynchronizeInvoke invokeTarget = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;

			if (invokeTarget != null && invokeTarget.InvokeRequired)
			{
				invokeTarget.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				this.notifyUpdate(sender, e);
			}
		}

		public static Tu3InjectionNotifyUpdateEventHandler CreateEventHandler(Tu3InjectionNotifyUpdateEventHandler target)
		{
			Tu3InjectionNotifyUpdateEventHandlerShim shim = new Tu3InjectionNotifyUpdateEventHandlerShim(target);
			return new Tu3InjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion Event support
}
