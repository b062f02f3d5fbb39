/*
 * Event data carrying one State value from Ralsanex.Kernos.Instrument, fixed at construction.
 */
using Ralsanex.Kernos.Instrument;
using System;

namespace Ralsanex.Catalog.Olm
{
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(State state)
        {
            State = state;
        }

        public State State { get; private set; }
    }
}
