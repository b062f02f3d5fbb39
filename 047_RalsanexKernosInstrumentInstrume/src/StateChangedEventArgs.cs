using System;

namespace Ralsanex.Kernos.Instrument
{
    /// <summary>
    /// The new state of an instrument, raised by its StateChanged event; serializable so that it
    /// reaches subscribers in another application domain.
    /// </summary>
    [Serializable]
    public class StateChangedEventArgs : EventArgs
    {
        private readonly State state;

        public StateChangedEventArgs(State state)
        {
            this.state = state;
        }

        public State State
        {
            get { return state; }
        }
    }
}
