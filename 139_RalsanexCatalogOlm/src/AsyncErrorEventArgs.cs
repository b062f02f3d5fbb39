/*
 * Event data that carries one Exception, stored by the constructor and read-only to handlers.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    public class AsyncErrorEventArgs : EventArgs
    {
        public AsyncErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
