/*
 * Delivers MultiplexSectionOhInjection update notifications on the thread the handler's target
 * requires. CreateEventHandler wraps the given delegate in a private shim and hands back a
 * delegate bound to OnNotifyUpdate. OnNotifyUpdate marshals through ISynchronizeInvoke.BeginInvoke
 * when needed.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class MultiplexSectionOhInjectionNotifyUpdateEventHandlerShim  :  System.MarshalByRefObject
	{
		 private MultiplexSectionOhInjectionNotifyUpdateEventHandler notifyUpdate;

		private MultiplexSectionOhInjectionNotifyUpdateEventHandlerShim(MultiplexSectionOhInjectionNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, MultiplexSectionOhInjectionEventArgs e)
		{
         object target = notifyUpdate.Target;
         System.ComponentModel.ISynchronizeInvoke synchronizeInvoke = target as System.ComponentModel.ISynchronizeInvoke;
         if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
         {
            synchronizeInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
         }
         else
         {
			// When the target is not an ISynchronizeInvoke or needs no marshalling, the handler
			// runs synchronously on the raising thread.
			notifyUpdate(sender, e);
         }
		}

		public static MultiplexSectionOhInjectionNotifyUpdateEventHandler CreateEventHandler(MultiplexSectionOhInjectionNotifyUpdateEventHandler target)
		{
			MultiplexSectionOhInjectionNotifyUpdateEventHandlerShim shim = new MultiplexSectionOhInjectionNotifyUpdateEventHandlerShim(target);
			return new MultiplexSectionOhInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
}
