/*
 * Delivers PointerAdjustmentStatisticRx update events on the handler's own thread.
 * CreateEventHandler is the only way to build the private shim. It returns a delegate bound to
 * OnNotifyUpdate. That method queues the call through ISynchronizeInvoke.BeginInvoke when the
 * handler's target needs marshalling, and calls the handler directly otherwise.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class PointerAdjustmentStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		PointerAdjustmentStatisticRxNotifyUpdateEventHandler notifyUpdate;

		/// <summary>
		/// The field is null until this += runs, so it then holds target alone. A null target would
		/// make OnNotifyUpdate throw NullReferenceException when it reads Target.
		/// </summary>
		PointerAdjustmentStatisticRxNotifyUpdateEventHandlerShim(
			PointerAdjustmentStatisticRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(	object sender,
			PointerAdjustmentStatisticRxEventArgs e)
		{
			ISynchronizeInvoke callback = this.notifyUpdate.Target as ISynchronizeInvoke;

			if (callback != null && callback.InvokeRequired)
			{
				callback.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				this.notifyUpdate(sender, e);
			}
		}

		public static PointerAdjustmentStatisticRxNotifyUpdateEventHandler
			CreateEventHandler(
			PointerAdjustmentStatisticRxNotifyUpdateEventHandler target)
		{
			// Create a shim over the object
			PointerAdjustmentStatisticRxNotifyUpdateEventHandlerShim shim =
				new PointerAdjustmentStatisticRxNotifyUpdateEventHandlerShim(target);

			return new PointerAdjustmentStatisticRxNotifyUpdateEventHandler(
				shim.OnNotifyUpdate);
		}
	}
}
