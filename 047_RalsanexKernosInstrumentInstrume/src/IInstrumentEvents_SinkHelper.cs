/*
 * Implements IInstrumentEvents as a sink that COM can call, turning each incoming callback into a
 * call on a stored delegate. ClassInterfaceType.None means COM sees only the IInstrumentEvents
 * interface.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IInstrumentEvents_SinkHelper : Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents {
        public Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_EvStateDescriptionChangedEventHandler
            m_EvStateDescriptionChangedDelegate;
        
        public Ralsanex.Kernos.Instrument.InstrumentDef.Interop.IInstrumentEvents_EvStateChangedEventHandler
            m_EvStateChangedDelegate;
        
        /// <summary>
        /// Public so that the code connecting this sink can keep its connection cookie here. The
        /// constructor starts it at 0.
        /// </summary>
        public int m_dwCookie;

        public void EvStateDescriptionChanged(string newDescription) {
            // A null delegate means nobody has subscribed, so the callback is dropped quietly
            // instead of throwing a NullReferenceException.
            if ((this.m_EvStateDescriptionChangedDelegate 
                        != null)) {
                this.m_EvStateDescriptionChangedDelegate.Invoke(newDescription);
            }
        }

        public void EvStateChanged(Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState newState) {
            // Same null guard as the description callback: with no subscriber, the state change is
            // ignored.
            if ((this.m_EvStateChangedDelegate 
                        != null)) {
                this.m_EvStateChangedDelegate.Invoke(newState);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink. It starts with no delegates
        /// and a zero cookie.
        /// </summary>
        internal IInstrumentEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_EvStateDescriptionChangedDelegate = null;
            this.m_EvStateChangedDelegate = null;
        }
    }
}
