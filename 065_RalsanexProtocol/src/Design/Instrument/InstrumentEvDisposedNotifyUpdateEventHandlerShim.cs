using System;
using System.Runtime.Remoting;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Log;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Summary description for InstrumentEvDisposedNotifyUpdateEventHandlerShim.
    /// </summary>
    public sealed class InstrumentEvDisposedNotifyUpdateEventHandlerShim : MarshalByRefObject, IDisposable
    {								
        /// <summary>
        /// Holds only the target delegate; Dispose removes it again.
        /// </summary>
        private EventHandler notifyUpdate;
        private EventHandler target;
        private ProtocolInstrument instrumentInstance;

        /// <summary>
        /// Subscribes to the instrument's Disposed event and forwards it to target, so the shim
        /// stays reachable from the instrument until Dispose is called.
        /// </summary>
        public InstrumentEvDisposedNotifyUpdateEventHandlerShim(ProtocolInstrument instrumentInstance, EventHandler target)
        {
            this.target = target;
            notifyUpdate += this.target;
            this.instrumentInstance = instrumentInstance;
            
            this.instrumentInstance.Disposed +=new EventHandler(OnNotifyUpdate);			
        }


        /// <summary>
        /// Returning null gives the remoted object an infinite lease, so it lives until Dispose
        /// unhooks it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            //this object never goes out of scope
            return null;
        }
		
        public void OnNotifyUpdate(object sender, EventArgs e)
        {
            //Check when using Async Marshal. Case of control who use this event such as CommandManager and SMLManager se usa a callback
            EventHandler handler = this.notifyUpdate;
            if (handler == null)
            {
                return;
            }
            ISynchronizeInvoke invoke = handler.Target as ISynchronizeInvoke;
            
            // Calls the handler directly unless the target requires marshalling to its own thread.
            if(invoke != null && !invoke.InvokeRequired )
            {
                handler.Invoke(sender,e);
            }
            else if(invoke != null)
            {
                invoke.BeginInvoke(handler, new object[] { sender, e });
            }
            else
            {
                handler.Invoke(sender,e);	
            }			
        }

        #region IDisposable Members

        /// <summary>
        /// Unhooks from Disposed; without this the instrument keeps the shim and its target alive.
        /// </summary>
        public void Dispose()
        {
            this.notifyUpdate -= target;
            this.instrumentInstance.Disposed -= new EventHandler(OnNotifyUpdate);				
        }
        #endregion
    }
}
