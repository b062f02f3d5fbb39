/*
 * Forwards the instrument's power-up progress event to one target handler. The constructor records
 * the target and subscribes OnNotifyUpdate to the instrument. OnNotifyUpdate runs the target
 * through ISynchronizeInvoke when its thread differs, and otherwise starts it asynchronously with
 * BeginInvoke. Dispose removes both the target and the instrument subscription.
 */
using System;
using System.Runtime.Remoting;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Log;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
    /// Summary description for InstrumentEvNotifyPwUpUpdateProgressChangedEventHandlerShim.
	/// </summary>
    public sealed class InstrumentEvNotifyPwUpUpdateProgressChangedEventHandlerShim : MarshalByRefObject, IDisposable
	{								
        private InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler notifyUpdate;
        private InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler target;
        private ProtocolInstrument instrumentInstance;

        public InstrumentEvNotifyPwUpUpdateProgressChangedEventHandlerShim(ProtocolInstrument instrumentInstance, InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler target)
		{
            this.target = target;
            notifyUpdate += this.target;
            this.instrumentInstance = instrumentInstance;
            
            this.instrumentInstance.InstrumentEvNotifyPwUpUpdateProgressChanged +=new InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler(OnNotifyUpdate);			
		}


		/// <summary>
		/// A null lease means the remoting infrastructure never expires this relay object.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			//this object never goes out of scope
			return null;
		}
		
        public void OnNotifyUpdate(object sender, InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs e)
		{
            //Check when using Async Marshal. Case of control who use this event such as CommandManager and SMLManager se usa a callback
            InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler handler = this.notifyUpdate;
            // Checking the local copy means a concurrent Dispose cannot clear the delegate between
            // this test and the call.
            if (handler == null)
            {
                return;
            }
            ISynchronizeInvoke invoke = handler.Target as ISynchronizeInvoke;
            
            // When the target is not a synchronizing object, or already runs on the calling
            // thread, the handler is queued to a thread-pool thread. The raising thread does not
            // wait for it to finish.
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

        public void Dispose()
        {
            this.notifyUpdate -= target;
            // Removal works because a fresh delegate on the same method and instance equals the
            // one added in the constructor.
            this.instrumentInstance.InstrumentEvNotifyPwUpUpdateProgressChanged -= new InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler(OnNotifyUpdate);				
        }
        #endregion
    }
}
