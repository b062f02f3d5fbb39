namespace Ralsanex.Protocol.Design.UI
{
    using System;
    using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.UI.Automation;

    public class ExceptionObserver : IExceptionObserver 
    {
        /// <summary>
        /// This should be a multicast delegate to allow for multiple observers of exceptions.
        /// Note that for the purpose of threadsafety, this should have a lock object 
        /// in a class using it, OR it should use the delegate invocation pattern separate add/remove pattern.
        /// </summary>
        private AvsExceptionEventHandler m_handler;

        /// <summary>
        /// Constructs the ExceptionObserver
        /// </summary>
        public ExceptionObserver()
        {
        }

        #region IExceptionObserver Members

        /// <summary>
        /// The event to observe of the AvsException type
        /// </summary>
        public event AvsExceptionEventHandler ExceptionOccurred
        {
            // A Synchronized attribute on add and remove makes the accessors lock on this
            // instance, so concurrent subscriptions are not lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_handler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_handler -= value;
            }
        }

        /// <summary>
        /// Causes a signal of exception from the exceptionObserver.
        /// </summary>
        /// <param name="ex"></param>
        public void SignalException(Exception ex)
        {
            // The field is read once into a local without the lock, so an unsubscribe that
            // happens after the read cannot leave the invoked delegate null.
            AvsExceptionEventHandler handler = m_handler;
            if (handler != null)
            {
               // Handlers run on the signalling thread. An exception thrown by one handler stops
               // the remaining ones and propagates to the caller.
               handler( this, new AvsExceptionArgs(ex));
            }
        }

        #endregion
    }
}
