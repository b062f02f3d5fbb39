/*
 * Runs a PointerAdjustmentInjection update handler on the thread its target requires. The private
 * shim stores the handler, and the delegate from CreateEventHandler points at the shim's
 * OnNotifyUpdate. When the target is an ISynchronizeInvoke that reports InvokeRequired, that
 * method queues the call, and otherwise it calls the handler directly.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class PointerAdjustmentInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		PointerAdjustmentInjectionNotifyUpdateEventHandler notifyUpdate;

		PointerAdjustmentInjectionNotifyUpdateEventHandlerShim(
			PointerAdjustmentInjectionNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(	object sender,
			PointerAdjustmentInjectionEventArgs e)
		{
			ISynchronizeInvoke callback = this.notifyUpdate.Target as ISynchronizeInvoke;

			if (callback != null && callback.InvokeRequired)
			{
				// The handler and its arguments are queued together in an object array matching
				// the delegate's sender and e parameters.
				callback.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				this.notifyUpdate(sender, e);
			}
		}

		public static PointerAdjustmentInjectionNotifyUpdateEventHandler
			CreateEventHandler(
			PointerAdjustmentInjectionNotifyUpdateEventHandler target)
		{
			// Create a shim over the object
			PointerAdjustmentInjectionNotifyUpdateEventHandlerShim shim =
				new PointerAdjustmentInjectionNotifyUpdateEventHandlerShim(target);

			return new PointerAdjustmentInjectionNotifyUpdateEventHandler(
				shim.OnNotifyUpdate);
		}
	}
}
