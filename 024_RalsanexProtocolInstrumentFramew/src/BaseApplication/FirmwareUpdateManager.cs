/*
 * Holds the set of firmware-update listeners and the last reported status, and fans each new
 * status out to them. Register confirms to the new listener with the current status, Unregister
 * confirms removal, and Notify calls every listener still registered before storing the status it
 * was given. All three work under one lock, including the calls into listeners, so registration
 * changes and notifications never interleave across threads. Deriving from MarshalByRefObject lets
 * callers in another application domain use it by reference.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    class FirmwareUpdateManager : MarshalByRefObject, IFirmwareUpdateManager, IFirmwareUpdateNotifier, IFirmwareUpdateController
    {
        /// <summary>
        /// A set, so a listener is held once; Register rejects a second registration of the same
        /// instance.
        /// </summary>
        private readonly HashSet<IFirmwareUpdateListener> m_firmwareUpdateListeners;
        private IFirmwareUpdateStatus m_currentStatus;
        /// <summary>
        /// Guards both the listener set and m_currentStatus, which are read and changed together.
        /// </summary>
        private readonly object m_lockObject = new object();

        internal FirmwareUpdateManager()
        {
            m_firmwareUpdateListeners = new HashSet<IFirmwareUpdateListener>();
            // New registrants before the first Notify are confirmed with Inactive and progress 0.
            m_currentStatus = new FirmwareUpdateStatus( FirmwareUpdateState.Inactive, 0 );
        }

        #region IFirmwareUpdateNotifier members.

        void IFirmwareUpdateNotifier.Register( IFirmwareUpdateListener listener )
        {
            lock( m_lockObject )
            {
                Guard.ThrowIfParamNull( listener, "listener" );
                // Both checks run inside the lock, so a null or duplicate listener throws and the
                // set is left unchanged.
                Guard.ThrowIfTrue( m_firmwareUpdateListeners.Contains( listener ), new ArgumentException( "Listener is already Registered." ) );

                m_firmwareUpdateListeners.Add( listener );
                // Confirmation happens while still locked, so no Notify can slip in between adding
                // the listener and telling it the current status.
                listener.RegistrationConfirmation( m_currentStatus );
            }
        }

        void IFirmwareUpdateNotifier.Unregister( IFirmwareUpdateListener listener )
        {
            lock( m_lockObject )
            {
                Guard.ThrowIfParamNull( listener, "listener" );
                // Removing a listener that is not registered throws ArgumentException instead of
                // being ignored.
                Guard.ThrowIfFalse( m_firmwareUpdateListeners.Contains( listener ), new ArgumentException( "Listener was not Registered." ) );

                m_firmwareUpdateListeners.Remove( listener );
                listener.UnregistrationConfirmation();
            }
        }

        #endregion

        #region IFirmwareUpdateController members.

        public void Notify( IFirmwareUpdateStatus firmwareUpdateStatus )
        {
            lock( m_lockObject )
            {
                // Enumerates a copy because a listener's callback can re-enter Register or
                // Unregister on the same thread, since the lock is reentrant, and change the live
                // set during the loop.
                HashSet<IFirmwareUpdateListener> firmwareUpdateListenersCopy = new HashSet<IFirmwareUpdateListener>( m_firmwareUpdateListeners );
                
                foreach ( IFirmwareUpdateListener firmwareUpdateListener in firmwareUpdateListenersCopy )
                {
                    // Skips listeners removed by an earlier callback in this same pass, e.g. if
                    // A's Notify unregisters B, B is not called.
                    if ( m_firmwareUpdateListeners.Contains( firmwareUpdateListener ) )
                    {
                        // A listener that throws stops the loop, so later listeners are not called
                        // and the status below is not stored.
                        firmwareUpdateListener.Notify( firmwareUpdateStatus );
                    }
                }

                // Stored only after all calls; a listener that registers during this loop is
                // confirmed with the previous status and is not in the copy, so it misses this
                // update.
                m_currentStatus = firmwareUpdateStatus;
            }
        }

        #endregion
    }
}
