/*
 * Provides the payload type and a thread-aware handler adapter for E1 injection update
 * notifications. E1InjectionEventArgs implements the E1 injection interface on top of
 * BaseInjectionEventArgs and is created with a parameterless constructor.
 * E1InjectionNotifyUpdateEventHandlerShim.CreateEventHandler wraps a subscriber's delegate in a
 * shim and returns a new delegate bound to the shim's OnNotifyUpdate. When that delegate is
 * raised, the shim either posts the call to the subscriber's synchronizing object with BeginInvoke
 * or calls the subscriber directly on the raising thread.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using IComObject = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE1Injection;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
#pragma warning disable 188

    /// <summary>
    /// Serializable, so instances can be copied by value, unlike the shim below, which derives from
    /// MarshalByRefObject and is passed by reference.
    /// </summary>
    [ Serializable ]
    public class E1InjectionEventArgs
        : BaseInjectionEventArgs, IComObject
    {
        #region Constructor/Destructor
        public E1InjectionEventArgs()
        {
        }
        #endregion  // Constructor/Destructor

        #region Properties
        [ Recordable( false ) ]
        public Interop.EE1ErrorType GetErrorType( Interop.EErrorGenerationMode errorInjectionMode )
        {
            throw new NotImplementedException();
        }

        public void SetErrorType( Interop.EErrorGenerationMode errorInjectionMode, Interop.EE1ErrorType errorType )
        {
            throw new NotImplementedException();
        }

        [ Recordable( false ) ]
        public Interop.ComErrorTypeList GetAvailableErrorTypes( Interop.EErrorGenerationMode errorInjectionMode )
        {
            throw new NotImplementedException();
        }

        [ Recordable( false ) ]
        public Interop.ComAlarmTypeList GetAvailableAlarmTypes()
        {
            throw new NotImplementedException();
        }

        public Interop.EE1AlarmType AlarmType
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitTs16
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitTs16Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa7
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitSa7Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSi1
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitSi1Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa5
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitSa5Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa6
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitSa6Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSi0
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitSi0Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa4
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitSa4Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa8
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitSa8Mask
        {
            get { throw new NotImplementedException(); }
        }

        #endregion  // Properties
    }

    /// <summary>
    /// Sits between an event source and one subscriber delegate and picks the thread for each call.
    /// </summary>
    public sealed class E1InjectionNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        #region Member Variables
        private E1InjectionNotifyUpdateEventHandler  notifyUpdate;
        #endregion  // Member Variables

        #region Constructor/Destructor
        /// <summary>
        /// Private, so a shim can only be made through CreateEventHandler. target must be non-null,
        /// because OnNotifyUpdate reads notifyUpdate.Target without checking it.
        /// </summary>
        private E1InjectionNotifyUpdateEventHandlerShim( E1InjectionNotifyUpdateEventHandler target )
        {
            notifyUpdate +=  target;
        }
        #endregion  // Constructor/Destructor

        #region Delegated events
        public void OnNotifyUpdate( Object sender, E1InjectionEventArgs e )
        {
            // Target is the object that the last delegate in the invocation list is bound to. For
            // a static method it is null, so the as-cast gives null and the call takes the direct
            // path.
            ISynchronizeInvoke  invoker = notifyUpdate.Target as ISynchronizeInvoke;
            // InvokeRequired is true when this runs on a thread other than the one the
            // synchronizing object belongs to, for example a worker thread raising the event for a
            // Windows Forms control.
            if ( invoker != null  &&  invoker.InvokeRequired )
            {
                // Queues the whole delegate with sender and e in parameter order and returns
                // without waiting, so the raiser goes on before the subscriber runs.
                invoker.BeginInvoke( notifyUpdate, new Object[] { sender, e } );
            }
            else
            {
                // Synchronous call on the current thread, so an exception from the subscriber
                // propagates back to whoever raised the event.
                notifyUpdate.Invoke( sender, e );
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The returned delegate keeps the shim reachable, and the shim keeps target reachable. To
        /// unsubscribe, use the returned delegate: a delegate made from target alone has a
        /// different target object and method, so it does not compare equal.
        /// </summary>
        public static E1InjectionNotifyUpdateEventHandler CreateEventHandler( E1InjectionNotifyUpdateEventHandler target )
        {
            E1InjectionNotifyUpdateEventHandlerShim shim = new E1InjectionNotifyUpdateEventHandlerShim( target );
            return  new E1InjectionNotifyUpdateEventHandler( shim.OnNotifyUpdate );
        }
        #endregion
    }

#pragma warning restore 188
}
