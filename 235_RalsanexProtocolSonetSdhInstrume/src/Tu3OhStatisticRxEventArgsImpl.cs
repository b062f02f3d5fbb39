/*
 * Contains the Tu3 overhead receive statistic event arguments, which only forward to the base
 * constructor. It also contains a shim that delivers the update event to a handler, switching to
 * the handler's thread if needed.
 */
using System;

using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class Tu3OhStatisticRxEventArgs : BasePathOhStatisticRxEventArgs, RalsanexInterop.ITu3OhStatisticRx
	{
		public Tu3OhStatisticRxEventArgs()
			: base()
		{
		}
	}

	#region Event support

	public sealed class Tu3OhStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private Tu3OhStatisticRxNotifyUpdateEventHandler notifyUpdate;

		private Tu3OhStatisticRxNotifyUpdateEventHandlerShim(Tu3OhStatisticRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, Tu3OhStatisticRxEventArgs e)
		{
			// The cast succeeds only for a target implementing ISynchronizeInvoke; such a target
			// with InvokeRequired set gets the call through BeginInvoke, which does not block, and
			// anything else is called inline.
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
		/// Wraps the caller's handler in a new shim and returns a delegate to the shim's method, so
		/// the raised event always passes through the thread check.
		/// </summary>
		public static Tu3OhStatisticRxNotifyUpdateEventHandler CreateEventHandler(Tu3OhStatisticRxNotifyUpdateEventHandler target)
		{
			Tu3OhStatisticRxNotifyUpdateEventHandlerShim shim = new Tu3OhStatisticRxNotifyUpdateEventHandlerShim(target);
			return new Tu3OhStatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion Event support
}
