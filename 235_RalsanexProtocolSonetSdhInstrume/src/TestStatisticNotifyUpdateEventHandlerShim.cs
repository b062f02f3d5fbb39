/*
 * Puts a TestStatisticNotifyUpdateEventHandler behind a MarshalByRefObject, so the delegate from
 * CreateEventHandler stays bound to this shim across remoting boundaries. On each call, the
 * wrapped handler runs at once, or is queued with BeginInvoke when its target is an
 * ISynchronizeInvoke that reports InvokeRequired.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public sealed class TestStatisticNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        /// <summary>
        /// Reachable only through CreateEventHandler. A null target leaves notifyUpdate null, and
        /// OnNotifyUpdate then throws NullReferenceException.
        /// </summary>
        private TestStatisticNotifyUpdateEventHandlerShim(
            TestStatisticNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, TestStatisticEventArgs e)
        {
            ISynchronizeInvoke syncInvoke = notifyUpdate.Target as ISynchronizeInvoke;

            if (null != syncInvoke && syncInvoke.InvokeRequired)
            {
                // The queued call is not awaited, so the caller sees neither its result nor its
                // exceptions.
                syncInvoke.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
            }
            else
            {
                this.notifyUpdate.Invoke(sender, e);
            }
        }

        public static TestStatisticNotifyUpdateEventHandler CreateEventHandler(
            TestStatisticNotifyUpdateEventHandler target)
        {
            TestStatisticNotifyUpdateEventHandlerShim shim =
                new TestStatisticNotifyUpdateEventHandlerShim(target);

            return new TestStatisticNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }

        private TestStatisticNotifyUpdateEventHandler notifyUpdate = null;
    }
}
