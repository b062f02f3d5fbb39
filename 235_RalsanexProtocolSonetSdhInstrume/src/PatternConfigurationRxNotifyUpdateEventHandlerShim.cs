/*
 * Runs a PatternConfigurationRx update handler on the thread its target object needs.
 * CreateEventHandler wraps the caller's delegate in a private shim and returns a new delegate
 * bound to the shim's OnNotifyUpdate. That method forwards each call through ISynchronizeInvoke
 * when the handler's target asks for it, and calls the handler directly otherwise.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class PatternConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		PatternConfigurationRxNotifyUpdateEventHandler notifyUpdate;

		PatternConfigurationRxNotifyUpdateEventHandlerShim(
			PatternConfigurationRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(	object sender,
			PatternConfigurationRxEventArgs e)
		{
			ISynchronizeInvoke callback = this.notifyUpdate.Target as ISynchronizeInvoke;

			if (callback != null && callback.InvokeRequired)
			{
				// BeginInvoke only queues the call and returns at once, so the handler runs later
				// on the target's thread and its exceptions never reach this caller.
				callback.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				this.notifyUpdate(sender, e);
			}
		}

		public static PatternConfigurationRxNotifyUpdateEventHandler
			CreateEventHandler(
			PatternConfigurationRxNotifyUpdateEventHandler target)
		{
			// Create a shim over the object
			PatternConfigurationRxNotifyUpdateEventHandlerShim shim =
				new PatternConfigurationRxNotifyUpdateEventHandlerShim(target);

			return new PatternConfigurationRxNotifyUpdateEventHandler(
				shim.OnNotifyUpdate);
		}
	}
}
