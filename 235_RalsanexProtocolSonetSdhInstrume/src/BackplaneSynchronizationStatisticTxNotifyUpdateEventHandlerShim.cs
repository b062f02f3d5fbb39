using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Using Directives

	#endregion

	/// <summary>
	/// Remoting shim that can invoke event handlers cross process boundaries.
	/// </summary>
	public sealed class BackplaneSynchronizationStatisticTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BackplaneSynchronizationStatisticTxNotifyUpdateEventHandlerShim" /> class.
		/// </summary>
		/// <param name="target">The target.</param>
		private BackplaneSynchronizationStatisticTxNotifyUpdateEventHandlerShim(BackplaneSynchronizationStatisticTxNotifyUpdateEventHandler target) 
		{
			// The shim holds the only reference to the target handler, so this instance must stay
			// reachable for as long as the returned delegate is in use.
			this.notifyUpdate += target;
		}

		#endregion

		#region Methods

		#endregion

		#region Properties

		#endregion

		#region Events

		/// <summary>
		/// The handler that is invoked on notify update.
		/// </summary>
		private BackplaneSynchronizationStatisticTxNotifyUpdateEventHandler notifyUpdate;

		/// <summary>
		/// Marshals to the UI thread when the target is a control that needs it, and otherwise
		/// calls the handler directly on the calling thread.
		/// </summary>
		public void OnNotifyUpdate(object sender, BackplaneSynchronizationStatisticTxEventArgs e)
		{
			// Only invoke if an invokable object and if an invoke is required.
			if ( (this.notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke) && ((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).InvokeRequired )
			{
				// Using BeginInvoke as its most likely marshaling, which can cause cross-thread/process deadlocks.  Using Begin avoids this.
				((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				// Runs synchronously, so any exception thrown by the handler goes back to whoever
				// raised the event.
				this.notifyUpdate.Invoke(sender, e);
			}
		}

		#endregion

		#region Port Creation Methods

		/// <summary>
		/// Creates an event handler that can cross process boundaries as a remoting object.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <returns>An event handler that can call target across process boundaries.</returns>
		public static BackplaneSynchronizationStatisticTxNotifyUpdateEventHandler CreateEventHandler(BackplaneSynchronizationStatisticTxNotifyUpdateEventHandler target)
		{
			// The shim derives from MarshalByRefObject, so remote callers reach it through a proxy
			// rather than a serialized copy.
			BackplaneSynchronizationStatisticTxNotifyUpdateEventHandlerShim shim = new BackplaneSynchronizationStatisticTxNotifyUpdateEventHandlerShim(target);

			// The returned delegate is bound to the shim's OnNotifyUpdate, not to the target
			// itself.
			return new BackplaneSynchronizationStatisticTxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}

		#endregion
	}
}
