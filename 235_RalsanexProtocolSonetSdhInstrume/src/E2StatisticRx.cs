/*
 * Exposes E2 receive statistics read from a wrapped interop object. Errors and alarms are looked
 * up by E2 error or alarm type and wrapped in new Error or Alarm objects. SpareBitG742 and its
 * mask are read straight through. OnNotifyUpdate ignores the update XML and passes an empty
 * E2StatisticRxEventArgs to OnBaseNotifyUpdate, and the shim adapts subscriber delegates to the
 * thread of their synchronizing object.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using IComObject = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2StatisticRx;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
#pragma warning disable 108

    /// <summary>
    /// The class carries Recordable(false) as a whole, and it has only getters, with no setters.
    /// </summary>
    [ Recordable( false ) ]
    public class E2StatisticRx
        : BaseObject, IComObject
    {
        #region Member variables
        readonly IComObject  comObject;
        #endregion  // Member variables

        #region Constructor/Destructor
        internal E2StatisticRx( IComObject  comObject )
            : base( comObject )
        {
            this.comObject = comObject;
        }
        #endregion  // Constructor/Destructor

        #region Protected/Internal methods
        /// <summary>
        /// The args created here are empty, so handlers read current counts from this wrapper.
        /// </summary>
        protected override void OnNotifyUpdate( string updatedObjectXml )
        {
            E2StatisticRxEventArgs  e = new E2StatisticRxEventArgs();
            OnBaseNotifyUpdate( e );
        }
        #endregion  // Protected/Internal methods
        #region Properties
        /// <summary>
        /// A new Error is created on each call, so results from separate calls are distinct
        /// objects.
        /// </summary>
        public Interop.ComError GetError( Interop.EE2ErrorType errorType )
        {
            return new Error( comObject.GetError( errorType ) );
        }

        public Interop.ComAlarm GetAlarm( Interop.EE2AlarmType alarmType )
        {
            return new Alarm( comObject.GetAlarm( alarmType ) );
        }

        /// <summary>
        /// Read on every access and not cached. SpareBitG742Mask is a separate read, and the
        /// wrapper never applies it to the value.
        /// </summary>
        public int SpareBitG742
        {
            get { return  comObject.SpareBitG742; }
        }

        public int SpareBitG742Mask
        {
            get { return  comObject.SpareBitG742Mask; }
        }
        #endregion  // Properties
    }

    /// <summary>
    /// Serializable payload implementing the E2 statistics interface. OnNotifyUpdate creates it
    /// with no data.
    /// </summary>
    [ Serializable ]
    public class E2StatisticRxEventArgs
        : BaseObjectEventArgs, IComObject
    {
        #region Constructor/Destructor
        public E2StatisticRxEventArgs()
        {
        }
        #endregion  // Constructor/Destructor

        #region Properties
        public Interop.ComError GetError( Interop.EE2ErrorType errorType )
        {
            throw new NotImplementedException();
        }

        public Interop.ComAlarm GetAlarm( Interop.EE2AlarmType alarmType )
        {
            throw new NotImplementedException();
        }

        public int SpareBitG742
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitG742Mask
        {
            get { throw new NotImplementedException(); }
        }

        #endregion  // Properties
    }

    public sealed class E2StatisticRxNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        #region Member Variables
        private E2StatisticRxNotifyUpdateEventHandler  notifyUpdate;
        #endregion  // Member Variables

        #region Constructor/Destructor
        private E2StatisticRxNotifyUpdateEventHandlerShim( E2StatisticRxNotifyUpdateEventHandler target )
        {
            notifyUpdate +=  target;
        }
        #endregion  // Constructor/Destructor

        #region Delegated events
        public void OnNotifyUpdate( Object sender, E2StatisticRxEventArgs e )
        {
            ISynchronizeInvoke  invoker = notifyUpdate.Target as ISynchronizeInvoke;
            if ( invoker != null  &&  invoker.InvokeRequired )
            {
                invoker.BeginInvoke( notifyUpdate, new object[] { sender, e } );
            }
            else
            {
                notifyUpdate.Invoke( sender, e );
            }
        }
        #endregion  // Delegated events

        #region Public methods
        /// <summary>
        /// Wraps target in a new shim each time, so calling this twice with the same target gives
        /// two delegates that do not compare equal.
        /// </summary>
        public static E2StatisticRxNotifyUpdateEventHandler CreateEventHandler( E2StatisticRxNotifyUpdateEventHandler target )
        {
            E2StatisticRxNotifyUpdateEventHandlerShim shim = new E2StatisticRxNotifyUpdateEventHandlerShim( target );
            return  new E2StatisticRxNotifyUpdateEventHandler( shim.OnNotifyUpdate );
        }
        #endregion  // Public methods
    }

#pragma warning restore 108
}
