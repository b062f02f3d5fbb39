using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Defines the argument of the event InstrumentEvState.
    /// </summary>
    public class InstrumentEvStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Starts as Idle, but the only public constructor always overwrites it with the state
        /// passed in.
        /// </summary>
        EInstrumentState m_instrumentState = EInstrumentState.Uninitialized;

        /// <summary>
        /// Kept private so every instance has to be built with an explicit state.
        /// </summary>
        private InstrumentEvStateChangedEventArgs()
        {

        }

        /// <summary>
        /// Create an instance of this class.
        /// </summary>
        /// <param name="instrumentState">The new Instrument State</param>
        public InstrumentEvStateChangedEventArgs(EInstrumentState instrumentState)
        {
            m_instrumentState = instrumentState;
        }

        /// <summary>
        /// The new Instrument State
        /// </summary>
        public EInstrumentState InstrumentState
        {
            get
            {
                return m_instrumentState;
            }
        }
        
    }
}
