/*
 * Sets out the Tu3 receive statistic event arguments, which add nothing to the base arguments. It
 * also sets out a shim that sends the update event to a handler, marshalling it to the handler's
 * thread when asked.
 */
using System;

using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class Tu3StatisticRxEventArgs : BasePathStatisticRxEventArgs, RalsanexInterop.ITu3StatisticRx
	{
		public Tu3StatisticRxEventArgs()
			: base()
		{
		}
	}

	#region Event support

	public sealed class Tu3StatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private Tu3StatisticRxNotifyUpdateEventHandler notifyUpdate;

		private Tu3StatisticRxNotifyUpdateEventHandlerShim(Tu3StatisticRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, Tu3StatisticRxEventArgs e)
		{
			// An ISynchronizeInvoke target that needs marshalling receives the call via
			// BeginInvoke and the raiser does not wait; without such a target the handler is
			// invoked on the current thread.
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
		/// The returned delegate targets the new shim, which holds the caller's handler.
		/// </summary>
		public static Tu3StatisticRxNotifyUpdateEventHandler CreateEventHandler(Tu3StatisticRxNotifyUpdateEventHandler target)
		{
			Tu3StatisticRxNotifyUpdateEventHandlerShim shim = new Tu3StatisticRxNotifyUpdateEventHandlerShim(target);
			return new Tu3StatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion Event support
}
