/*
 * Declares event arguments for Tu3 overhead injection updates that extend the base arguments with
 * nothing. It also declares a shim that hands the update to a handler, on the handler's thread
 * when that is required.
 */
using System;

using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class Tu3OhInjectionEventArgs : BasePathOhInjectionEventArgs, RalsanexInterop.ITu3OhInjection
	{
		public Tu3OhInjectionEventArgs()
			: base()
		{
		}
	}

	#region Event support

	public sealed class Tu3OhInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private Tu3OhInjectionNotifyUpdateEventHandler notifyUpdate;

		private Tu3OhInjectionNotifyUpdateEventHandlerShim(Tu3OhInjectionNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, Tu3OhInjectionEventArgs e)
		{
			// If the handler's target is an ISynchronizeInvoke whose InvokeRequired is true, the
			// call is queued asynchronously with BeginInvoke; in every other case, including a
			// static handler with a null target, it runs directly.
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

		/// <summary>
		/// The caller gets back a delegate bound to the shim's OnNotifyUpdate, not to its own
		/// handler.
		/// </summary>
		public static Tu3OhInjectionNotifyUpdateEventHandler CreateEventHandler(Tu3OhInjectionNotifyUpdateEventHandler target)
		{
			Tu3OhInjectionNotifyUpdateEventHandlerShim shim = new Tu3OhInjectionNotifyUpdateEventHandlerShim(target);
			return new Tu3OhInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion Event support
}
