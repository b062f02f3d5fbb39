/*
 * Delivers MultiplexSectionOhStatisticRx update notifications on the thread the handler's target
 * needs. CreateEventHandler builds a private shim around the delegate and returns a delegate to
 * OnNotifyUpdate. That method checks the target's ISynchronizeInvoke before calling.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public sealed class MultiplexSectionOhStatisticRxNotifyUpdateEventHandlerShim  :  System.MarshalByRefObject
	{
		 private MultiplexSectionOhStatisticRxNotifyUpdateEventHandler notifyUpdate;

		private MultiplexSectionOhStatisticRxNotifyUpdateEventHandlerShim(MultiplexSectionOhStatisticRxNotifyUpdateEventHandler target)
		{
			// += on the still-null field just stores target, which may itself be multicast; Target
			// then refers to its last entry.
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, MultiplexSectionOhStatisticRxEventArgs e)
		{
         object target = notifyUpdate.Target;
         System.ComponentModel.ISynchronizeInvoke synchronizeInvoke = target as System.ComponentModel.ISynchronizeInvoke;
         if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
         {
            synchronizeInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
         }
         else
         {
			notifyUpdate(sender, e);
         }
		}

		public static MultiplexSectionOhStatisticRxNotifyUpdateEventHandler CreateEventHandler(MultiplexSectionOhStatisticRxNotifyUpdateEventHandler target)
		{
			MultiplexSectionOhStatisticRxNotifyUpdateEventHandlerShim shim = new MultiplexSectionOhStatisticRxNotifyUpdateEventHandlerShim(target);
			return new MultiplexSectionOhStatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
}
