/*
 * Routes PatternStatisticRx update events to a handler on the thread it needs. CreateEventHandler
 * wraps the handler in a private shim and returns a delegate bound to OnNotifyUpdate. That method
 * checks whether the handler's target is an ISynchronizeInvoke that needs marshalling, queues the
 * call with BeginInvoke if so, and otherwise calls it directly.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class PatternStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		PatternStatisticRxNotifyUpdateEventHandler notifyUpdate;

		PatternStatisticRxNotifyUpdateEventHandlerShim(
			PatternStatisticRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(	object sender,
			PatternStatisticRxEventArgs e)
		{
			// A null target, as for a static method, or a target that is not an
			// ISynchronizeInvoke, takes the direct-call branch.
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

		public static PatternStatisticRxNotifyUpdateEventHandler
			CreateEventHandler(
			PatternStatisticRxNotifyUpdateEventHandler target)
		{
			// Create a shim over the object
			PatternStatisticRxNotifyUpdateEventHandlerShim shim =
				new PatternStatisticRxNotifyUpdateEventHandlerShim(target);

			return new PatternStatisticRxNotifyUpdateEventHandler(
				shim.OnNotifyUpdate);
		}
	}
}
