/*
 * Provides the Tu3 receive injection event arguments, which only call the base constructor. It
 * also provides a shim through which the update event reaches a handler, either directly or on the
 * handler's own thread.
 */
using System;

using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class Tu3InjectionRxEventArgs : BasePathInjectionRxEventArgs, RalsanexInterop.ITu3InjectionRx
	{
		public Tu3InjectionRxEventArgs()
			: base()
		{
		}
	}

	#region Event support

	public sealed class Tu3InjectionRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private Tu3InjectionRxNotifyUpdateEventHandler notifyUpdate;

		private Tu3InjectionRxNotifyUpdateEventHandlerShim(Tu3InjectionRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, Tu3InjectionRxEventArgs e)
		{
			// Target is the object whose method the handler calls; only when it implements
			// ISynchronizeInvoke and needs marshalling is the call posted with BeginInvoke,
			// without waiting for it to finish.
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
		/// The returned delegate points at a new shim, a MarshalByRefObject, which in turn holds
		/// the caller's handler.
		/// </summary>
		public static Tu3InjectionRxNotifyUpdateEventHandler CreateEventHandler(Tu3InjectionRxNotifyUpdateEventHandler target)
		{
			Tu3InjectionRxNotifyUpdateEventHandlerShim shim = new Tu3InjectionRxNotifyUpdateEventHandlerShim(target);
			return new Tu3InjectionRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion Event support
}
