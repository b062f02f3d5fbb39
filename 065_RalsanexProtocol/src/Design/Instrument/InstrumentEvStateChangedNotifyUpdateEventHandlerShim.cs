using System;
using System.Runtime.Remoting;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Log;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Summary description for InstrumentEvStateChangedNotifyUpdateEventHandlerShim.
	/// </summary>
    public sealed class InstrumentEvStateChangedNotifyUpdateEventHandlerShim : MarshalByRefObject, IDisposable
	{								
		/// <summary>
		/// Holds only the target delegate; Dispose removes it again.
		/// </summary>
		private InstrumentEvStateChangedEventHandler notifyUpdate;
        private InstrumentEvStateChangedEventHandler target;
        private ProtocolInstrument instrumentInstance;

        /// <summary>
        /// Subscribes to InstrumentEvStateChanged and forwards each state change to target across
        /// remoting.
        /// </summary>
        public InstrumentEvStateChangedNotifyUpdateEventHandlerShim(ProtocolInstrument instrumentInstance, InstrumentEvStateChangedEventHandler target)
		{
            this.target = target;
            notifyUpdate += this.target;
            this.instrumentInstance = instrumentInstance;
            
			this.instrumentInstance.InstrumentEvStateChanged +=new InstrumentEvStateChangedEventHandler(OnNotifyUpdate);			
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
		
        public void OnNotifyUpdate(object sender, InstrumentEvStateChangedEventArgs e)
		{
            //Check when using Async Marshal. Case of control who use this event such as CommandManager and SMLManager se usa a callback
            InstrumentEvStateChangedEventHandler handler = this.notifyUpdate;
            if (handler == null)
            {
                return;
            }
            ISynchronizeInvoke invoke = handler.Target as ISynchronizeInvoke;
            
            // With no synchronizing target, or one already on the right thread, the handler runs
            // asynchronously so the raising thread is not blocked. Otherwise Invoke blocks until
            // the target's thread runs it.
            if(invoke ==null || !invoke.InvokeRequired )			
            {
                //An Async is fired when on the same thread..(exmaple :Command) 
                handler.BeginInvoke(sender,e,null ,null );		
            }
            else
            {
                invoke.Invoke(handler, new object[] { sender, e });	
            }
			
		}

        #region IDisposable Members

        /// <summary>
        /// Unhooks from the instrument so it no longer keeps the shim and its target alive.
        /// </summary>
        public void Dispose()
        {
            this.notifyUpdate -= target;

            this.instrumentInstance.InstrumentEvStateChanged -= new InstrumentEvStateChangedEventHandler(OnNotifyUpdate);				
        }
        #endregion
    }
}
