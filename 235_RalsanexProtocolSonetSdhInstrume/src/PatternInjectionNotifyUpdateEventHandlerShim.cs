/*
 * Delivers PatternInjection update events to a handler on the thread it needs. CreateEventHandler
 * returns a delegate bound to a private shim. When the wrapped handler's target is an
 * ISynchronizeInvoke, such as a Windows Forms control, and is on another thread, the call is
 * queued to that thread; otherwise it runs at once.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class PatternInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		PatternInjectionNotifyUpdateEventHandler notifyUpdate;

		PatternInjectionNotifyUpdateEventHandlerShim(
			PatternInjectionNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(	object sender,
			PatternInjectionEventArgs e)
		{
			ISynchronizeInvoke callback = this.notifyUpdate.Target as ISynchronizeInvoke;

			if (callback != null && callback.InvokeRequired)
			{
				callback.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				// This branch also runs when the target is null, as it is for a static handler
				// method.
				this.notifyUpdate(sender, e);
			}
		}

		public static PatternInjectionNotifyUpdateEventHandler
			CreateEventHandler(
			PatternInjectionNotifyUpdateEventHandler target)
		{
			// Create a shim over the object
			PatternInjectionNotifyUpdateEventHandlerShim shim =
				new PatternInjectionNotifyUpdateEventHandlerShim(target);

			return new PatternInjectionNotifyUpdateEventHandler(
				shim.OnNotifyUpdate);
		}
	}
}
