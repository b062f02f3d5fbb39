/*
 * Runs a MultiplexSectionInjection update handler on the thread its target object needs.
 * CreateEventHandler stores the caller's delegate in a new MarshalByRefObject shim and returns a
 * delegate to the shim's OnNotifyUpdate. That method posts the call through the target's
 * ISynchronizeInvoke when InvokeRequired, and otherwise calls it directly.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class MultiplexSectionInjectionNotifyUpdateEventHandlerShim  :  System.MarshalByRefObject
	{
		 private MultiplexSectionInjectionNotifyUpdateEventHandler notifyUpdate;

		private MultiplexSectionInjectionNotifyUpdateEventHandlerShim(MultiplexSectionInjectionNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, MultiplexSectionInjectionEventArgs e)
		{
         // Target is null for a static handler, so the cast below yields null and the call runs
         // directly. A null delegate passed to CreateEventHandler fails here.
         object target = notifyUpdate.Target;
         System.ComponentModel.ISynchronizeInvoke synchronizeInvoke = target as System.ComponentModel.ISynchronizeInvoke;
         if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
         {
            // The target's BeginInvoke returns without waiting, so the handler's exceptions
            // and return are not seen by the sender.
            synchronizeInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
         }
         else
         {
			notifyUpdate(sender, e);
         }
		}

		public static MultiplexSectionInjectionNotifyUpdateEventHandler CreateEventHandler(MultiplexSectionInjectionNotifyUpdateEventHandler target)
		{
			MultiplexSectionInjectionNotifyUpdateEventHandlerShim shim = new MultiplexSectionInjectionNotifyUpdateEventHandlerShim(target);
			return new MultiplexSectionInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
}
