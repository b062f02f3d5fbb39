/*
 * Reads received low-order Oh bytes: LowOrderOhStatisticRx, marked Recordable(false) as a whole,
 * forwards GetOhByte to the wrapped ILowOrderOhStatisticRx and returns the value unchanged.
 * Updates are announced with LowOrderOhStatisticRxEventArgs, which throws NotSupportedException
 * from GetOhByte. The shim runs a subscriber's handler on its own thread when that thread requires
 * invoking.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.Services.Script.Recorder;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[ Recordable(false) ]
	public class LowOrderOhStatisticRx
	:
		BaseObject, ILowOrderOhStatisticRx
	{
		/// <summary>
		/// Set once in the constructor; GetOhByte reads through it.
		/// </summary>
		private readonly ILowOrderOhStatisticRx comObject;

		internal
		LowOrderOhStatisticRx(ILowOrderOhStatisticRx comObject)
		:
			base(comObject)
				// (IBaseObject)
		{
			this.comObject = comObject;
		}


		[ Recordable(false) ]
		protected override void
		OnNotifyUpdate(
			String				updatedObjectXml)
		{
			// A new argument object is created for each notification and goes to
			// OnBaseNotifyUpdate.
			LowOrderOhStatisticRxEventArgs e =
				new LowOrderOhStatisticRxEventArgs();

			OnBaseNotifyUpdate(e);
		}


		[ Recordable(false) ]
		public
		int
		GetOhByte(
			ELowOrderOhByte	ohByte)
		{
			return	comObject.GetOhByte(
				ohByte);
		}
	}


	[Serializable]
	public class
	LowOrderOhStatisticRxEventArgs
	:
		BaseObjectEventArgs,
			ILowOrderOhStatisticRx
	{

		public
		LowOrderOhStatisticRxEventArgs()
		{
		}


		public
		int
		GetOhByte(
			ELowOrderOhByte	ohByte)
		{
			throw new NotSupportedException();
		}
	}


	#region LowOrderOhStatisticRxNotifyUpdate shim
	public delegate void LowOrderOhStatisticRxNotifyUpdateEventHandler(object sender, LowOrderOhStatisticRxEventArgs e);

	public sealed class LowOrderOhStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private LowOrderOhStatisticRxNotifyUpdateEventHandler notifyUpdate;

		private LowOrderOhStatisticRxNotifyUpdateEventHandlerShim(LowOrderOhStatisticRxNotifyUpdateEventHandler target)
			: base()
		{
			notifyUpdate += target;
		}

		/// <summary>
		/// If the handler's target is an ISynchronizeInvoke that requires invoking, BeginInvoke
		/// queues the call with sender and e and returns without waiting for the handler.
		/// </summary>
		public void OnNotifyUpdate(object sender, LowOrderOhStatisticRxEventArgs e)
		{
			ISynchronizeInvoke syncInvoke = notifyUpdate.Target as ISynchronizeInvoke;

			if ((syncInvoke != null) && (syncInvoke.InvokeRequired))
			{
				syncInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate(sender, e);
			}
		}

		/// <summary>
		/// The returned delegate, not target, is what should be subscribed, so that updates pass
		/// through the shim's thread check.
		/// </summary>
		public static LowOrderOhStatisticRxNotifyUpdateEventHandler CreateEventHandler(LowOrderOhStatisticRxNotifyUpdateEventHandler target)
		{
			LowOrderOhStatisticRxNotifyUpdateEventHandlerShim shim =
				new LowOrderOhStatisticRxNotifyUpdateEventHandlerShim(target);

			return new LowOrderOhStatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion
}
