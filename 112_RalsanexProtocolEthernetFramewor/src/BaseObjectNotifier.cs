/*
 * Passes each change of a base object on to a handler, moving the call onto the invokable's thread
 * when that is needed. OnConnectModels subscribes to BaseObjectChanged and at once hands the
 * current object to the handler, and OnDisconnectModels unsubscribes and drops the object. Each
 * notification requests the object's wrapper first, and ExecuteHandler releases it after the
 * handler has run, on whichever thread that happens. If scheduling the call on the other thread
 * throws, the wrapper is released, the failure is appended to a log file and the exception is
 * rethrown.
 */
namespace Ralsanex.Protocol.Ethernet.Framework
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Instrument;
    using j = Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    internal class BaseObjectNotifier
    {
        public BaseObjectNotifier( IBaseObjectNotification baseObject, ModelReceivedHandler handler, IInvokable invokable )
        {
            Guard.ThrowIfParamNull( baseObject, "baseObject" );
            Guard.ThrowIfParamNull( handler, "handler" );
            Guard.ThrowIfParamNull( invokable, "invokable" );

            this.BaseObject = baseObject;
            this.Handler = handler;
            this.Invokable = invokable;
        }

        public void OnConnectModels()
        {
            if( this.BaseObject != null ) 
            {
                this.BaseObject.BaseObjectChanged += this.OnNotifyObjectChangedHandler;

                if ( this.Handler != null )
                {
                    // Pushes the current state as soon as the object is connected, so the handler
                    // does not wait for the first change; the cast throws if the object does not
                    // also implement j::IBaseObject.
                    this.Handler( (j::IBaseObject)this.BaseObject );
                }
            }
        }

        public void OnDisconnectModels()
        {
            if ( this.BaseObject != null )
            {
                this.BaseObject.BaseObjectChanged -= this.OnNotifyObjectChangedHandler;
                // With the reference cleared, a second disconnect does nothing, and so does a
                // later OnConnectModels.
                this.BaseObject = null;
            }
        }

        #region Data Members
        private IBaseObjectNotification BaseObject { get; set; }

        private ModelReceivedHandler Handler { get; set; }

        private IInvokable Invokable { get; set; }
        
        #endregion

        #region Implementation


        /// <summary>
        /// The wrapper requested here is released only once, either in ExecuteHandler or in the
        /// catch block when scheduling fails.
        /// </summary>
        private void OnNotifyObjectChangedHandler(object sender, NotifyObjectChangedEventArgs e)
        {
            ((BaseObject)e.BaseObject).RequestWrapper();

            try
            {
                if ( this.Invokable.InvokeRequired )
                {
                    // The return leaves the release to ExecuteHandler on the invokable's thread;
                    // falling through would run the handler twice and release the wrapper twice.
                    this.Invokable.BeginInvoke( new ModelReceivedHandler( this.ExecuteHandler ), e.BaseObject );
                    return;
                }
            }
            catch ( Exception ex )
            {
                System.Type type = e.BaseObject.GetType();

                ((BaseObject)e.BaseObject).ReleaseWrapper();

                // The writer opens in append mode, so entries from earlier failures are kept.
                using ( System.IO.StreamWriter streamWriter = new System.IO.StreamWriter( "/MANAGED_EXCEPTION_IN_MANAGED_THREAD.log", true ) )
                {
                    streamWriter.WriteLine( this.Format( DateTime.Now, type, ex ) );
                    streamWriter.Flush();
                }

                // A bare throw rethrows the original exception with its stack trace unchanged.
                throw;
            }

            // Reached when no thread switch is needed, so the handler runs on the thread that
            // raised the event.
            this.ExecuteHandler( e.BaseObject );
        }

        /// <summary>
        /// The finally block releases the wrapper even when the null guard or the handler throws.
        /// </summary>
        private void ExecuteHandler( j::IBaseObject baseObject )
        {
            try
            {
                Guard.ThrowIfParamNull( baseObject, "baseObject" );

                if ( this.Handler != null )
                {
                    this.Handler( baseObject );
                }
            }
            finally
            {
                ((BaseObject)baseObject).ReleaseWrapper();
            }
        }

        private String Format( DateTime date, System.Type type, System.Exception ex)
        {
            return String.Format( "{0} - Notification of {1} failed for the following reason: {2}", date, type, ex );
        }        
        #endregion
    }
}
