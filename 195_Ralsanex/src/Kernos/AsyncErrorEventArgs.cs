using System;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// An error an instrument met outside any call (a module event, a polling thread), raised by its
    /// AsyncError event; serializable so that it reaches subscribers in another application domain.
    /// </summary>
    [Serializable]
    public class AsyncErrorEventArgs : EventArgs
    {
        private readonly Exception error;

        public AsyncErrorEventArgs(Exception error)
        {
            this.error = error;
        }

        public Exception Error
        {
            get { return error; }
        }
    }
}
