/*
 * Wraps a subscriber's update handler in a MarshalByRefObject shim, which can be reached across
 * application domain boundaries through a proxy. When an event fires, the shim checks whether the
 * target of the subscriber's delegate implements ISynchronizeInvoke and needs marshalling. If so,
 * it posts the call to that object's thread; otherwise it calls the handler directly. The
 * configuration and statistic classes are identical apart from their delegate and event argument
 * types. Instances are created only through CreateEventHandler, and the delegate it returns is the
 * one to attach to and detach from the event.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
#pragma warning disable 1591


    public sealed class SoftwareOptionConfigurationNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        SoftwareOptionConfigurationNotifyUpdateEventHandler notifyUpdate;


        private SoftwareOptionConfigurationNotifyUpdateEventHandlerShim
            (SoftwareOptionConfigurationNotifyUpdateEventHandler target) 
        {
            this.notifyUpdate += target;
        }


        public void OnNotifyUpdate (object sender, SoftwareOptionConfigurationEventArgs e)
        {
            // Target is null for a static handler, and as yields null for an object without
            // ISynchronizeInvoke, so both cases fall through to the direct call.
            ISynchronizeInvoke targetInvoker = this.notifyUpdate.Target as ISynchronizeInvoke;

            if (targetInvoker != null && targetInvoker.InvokeRequired)
            {
                // The invoker posts the delegate to the subscriber's own thread asynchronously.
                targetInvoker.BeginInvoke (this.notifyUpdate, new object[] { sender, e });

            }
            else 
            {
                // The direct call runs synchronously on the raising thread.
                this.notifyUpdate (sender, e);

            }
        } // OnNotifyUpdate


        public static SoftwareOptionConfigurationNotifyUpdateEventHandler CreateEventHandler 
            (SoftwareOptionConfigurationNotifyUpdateEventHandler target)
        {
            SoftwareOptionConfigurationNotifyUpdateEventHandlerShim shim = 
                new SoftwareOptionConfigurationNotifyUpdateEventHandlerShim (target);

            // The event must later be unsubscribed with this returned delegate, because removing
            // the original target would not match it.
            return new SoftwareOptionConfigurationNotifyUpdateEventHandler (shim.OnNotifyUpdate);

        } // CreateEventHandler

    }


    public sealed class SoftwareOptionStatisticNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        SoftwareOptionStatisticNotifyUpdateEventHandler notifyUpdate;


        private SoftwareOptionStatisticNotifyUpdateEventHandlerShim 
            (SoftwareOptionStatisticNotifyUpdateEventHandler target) 
        {
            this.notifyUpdate += target;
        }


        public void OnNotifyUpdate (object sender, SoftwareOptionStatisticEventArgs e)
        {
            ISynchronizeInvoke targetInvoker = this.notifyUpdate.Target as ISynchronizeInvoke;

            if (targetInvoker != null && targetInvoker.InvokeRequired)
            {
                targetInvoker.BeginInvoke (this.notifyUpdate, new object[] { sender, e });

            }
            else 
            {
                this.notifyUpdate (sender, e);

            }
        } // OnNotifyUpdate


        public static SoftwareOptionStatisticNotifyUpdateEventHandler CreateEventHandler 
            (SoftwareOptionStatisticNotifyUpdateEventHandler target)
        {
            SoftwareOptionStatisticNotifyUpdateEventHandlerShim shim = 
                new SoftwareOptionStatisticNotifyUpdateEventHandlerShim (target);

            return new SoftwareOptionStatisticNotifyUpdateEventHandler (shim.OnNotifyUpdate);

        } // CreateEventHandler

    }


#pragma warning restore 1591

} // Ralsanex.Protocol.SonetSdh.Instrument8100
