/*
 * Routes PointerAdjustmentStatisticTx update events to a handler on the thread it needs. The shim
 * is a MarshalByRefObject that holds the handler privately. The delegate returned by
 * CreateEventHandler calls OnNotifyUpdate, which marshals through ISynchronizeInvoke when
 * InvokeRequired is true and calls the handler directly otherwise.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class PointerAdjustmentStatisticTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		PointerAdjustmentStatisticTxNotifyUpdateEventHandler notifyUpdate;

		PointerAdjustmentStatisticTxNotifyUpdateEventHandlerShim(
			PointerAdjustmentStatisticTxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(	object sender,
			PointerAdjustmentStatisticTxEventArgs e)
		{
			ISynchronizeInvoke callback = this.notifyUpdate.Target as ISynchronizeInvoke;

			if (callback != null && callback.InvokeRequired)
			{
				// The queued call runs later on the target's thread; this method returns without
				// waiting and discards the IAsyncResult.
				callback.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				this.notifyUpdate(sender, e);
			}
		}

		public static PointerAdjustmentStatisticTxNotifyUpdateEventHandler
			CreateEventHandler(
			PointerAdjustmentStatisticTxNotifyUpdateEventHandler target)
		{
			// Create a shim over the object
			PointerAdjustmentStatisticTxNotifyUpdateEventHandlerShim shim =
				new PointerAdjustmentStatisticTxNotifyUpdateEventHandlerShim(target);

			return new PointerAdjustmentStatisticTxNotifyUpdateEventHandler(
				shim.OnNotifyUpdate);
		}
	}
}
