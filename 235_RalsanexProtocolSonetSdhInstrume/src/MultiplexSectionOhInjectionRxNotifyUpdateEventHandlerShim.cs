/*
 * Routes MultiplexSectionOhInjectionRx update notifications to a handler on the thread its target
 * needs. As a MarshalByRefObject, the shim is reached from another application domain through a
 * proxy. OnNotifyUpdate posts via BeginInvoke when InvokeRequired and calls directly otherwise.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class MultiplexSectionOhInjectionRxNotifyUpdateEventHandlerShim  :  System.MarshalByRefObject
	{
		 private MultiplexSectionOhInjectionRxNotifyUpdateEventHandler notifyUpdate;

		private MultiplexSectionOhInjectionRxNotifyUpdateEventHandlerShim(MultiplexSectionOhInjectionRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, MultiplexSectionOhInjectionRxEventArgs e)
		{
         object target = notifyUpdate.Target;
         System.ComponentModel.ISynchronizeInvoke synchronizeInvoke = target as System.ComponentModel.ISynchronizeInvoke;
         if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
         {
            synchronizeInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
         }
         else
         {
			// Here the handler runs on the raising thread, and any exception it throws reaches the
			// caller.
			notifyUpdate(sender, e);
         }
		}

		public static MultiplexSectionOhInjectionRxNotifyUpdateEventHandler CreateEventHandler(MultiplexSectionOhInjectionRxNotifyUpdateEventHandler target)
		{
			MultiplexSectionOhInjectionRxNotifyUpdateEventHandlerShim shim = new MultiplexSectionOhInjectionRxNotifyUpdateEventHandlerShim(target);
			return new MultiplexSectionOhInjectionRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
}
