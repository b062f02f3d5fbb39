/*
 * Wraps a PatternConfigurationTx update handler so that it is called on the thread its target
 * requires. The shim is a MarshalByRefObject, so across application domains it is reached through
 * a proxy instead of being copied. Callers get the shim only through the delegate that
 * CreateEventHandler returns.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class PatternConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		PatternConfigurationTxNotifyUpdateEventHandler notifyUpdate;

		/// <summary>
		/// The constructor is private, so only CreateEventHandler builds shims. The field starts
		/// null, so += simply stores target, which must not be null.
		/// </summary>
		PatternConfigurationTxNotifyUpdateEventHandlerShim(
			PatternConfigurationTxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(	object sender,
			PatternConfigurationTxEventArgs e)
		{
			// For a multicast delegate, Target is the target of the last method in its invocation
			// list.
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

		public static PatternConfigurationTxNotifyUpdateEventHandler
			CreateEventHandler(
			PatternConfigurationTxNotifyUpdateEventHandler target)
		{
			// Create a shim over the object
			PatternConfigurationTxNotifyUpdateEventHandlerShim shim =
				new PatternConfigurationTxNotifyUpdateEventHandlerShim(target);

			return new PatternConfigurationTxNotifyUpdateEventHandler(
				shim.OnNotifyUpdate);
		}
	}
}
