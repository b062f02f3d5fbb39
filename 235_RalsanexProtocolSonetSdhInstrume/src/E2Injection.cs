/*
 * Wraps the E2 error and alarm injection interop object. The error type is read and written per
 * error generation mode: GetErrorType and SetErrorType take the mode and pass it straight through,
 * and GetAvailableErrorTypes lists the choices for one mode in a new ErrorTypeList. AlarmType,
 * SpareBitG742 and its read-only mask pass through the same way, while GetAvailableAlarmTypes
 * wraps its list in an AlarmTypeList. Updates become an empty E2InjectionEventArgs handed to
 * OnBaseNotifyUpdate, and the shim picks the thread that subscribers run on.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using IComObject = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2Injection;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
#pragma warning disable 108

    public class E2Injection
        : BaseInjection, IComObject
    {
        #region Member variables
        /// <summary>
        /// Typed reference for the E2 injection calls; the base constructor receives the same
        /// object.
        /// </summary>
        readonly IComObject  comObject;
        #endregion  // Member variables

        #region Constructor/Destructor
        internal E2Injection( IComObject  comObject )
            : base( comObject )
        {
            this.comObject = comObject;
        }
        #endregion  // Constructor/Destructor

        #region Protected/Internal methods
        /// <summary>
        /// updatedObjectXml is not read, so the args passed on carry no injection settings.
        /// </summary>
        protected override void OnNotifyUpdate( string updatedObjectXml )
        {
            E2InjectionEventArgs  e = new E2InjectionEventArgs();
            OnBaseNotifyUpdate( e );
        }
        #endregion  // Protected/Internal methods
        #region Properties

        /// <summary>
        /// GetErrorType and the two list queries carry Recordable(false), while SetErrorType and
        /// the properties carry no such attribute.
        /// </summary>
        [ Recordable( false ) ]
        public Interop.EE2ErrorType GetErrorType( Interop.EErrorGenerationMode errorInjectionMode )
        {
            return  comObject.GetErrorType( errorInjectionMode );
        }

        /// <summary>
        /// Both arguments go to the interop object unchanged. Nothing here compares errorType
        /// against GetAvailableErrorTypes for the same mode.
        /// </summary>
        public void SetErrorType( Interop.EErrorGenerationMode errorInjectionMode, Interop.EE2ErrorType errorType )
        {
            comObject.SetErrorType( errorInjectionMode, errorType );
        }

        /// <summary>
        /// The list depends on errorInjectionMode, so ask again after changing the mode you inject
        /// with.
        /// </summary>
        [ Recordable( false ) ]
        public Interop.ComErrorTypeList GetAvailableErrorTypes( Interop.EErrorGenerationMode errorInjectionMode )
        {
            return  new ErrorTypeList( comObject.GetAvailableErrorTypes( errorInjectionMode ) );
        }

        [ Recordable( false ) ]
        public Interop.ComAlarmTypeList GetAvailableAlarmTypes()
        {
            return  new AlarmTypeList( comObject.GetAvailableAlarmTypes() );
        }

        /// <summary>
        /// Plain pass-through; the alarm type is not tied to an error generation mode.
        /// </summary>
        public Interop.EE2AlarmType AlarmType
        {
            get { return  comObject.AlarmType; }
            set { comObject.AlarmType = value; }
        }

        /// <summary>
        /// The value is a plain int passed through unchanged. SpareBitG742Mask has no setter, so
        /// callers cannot change the mask through this wrapper.
        /// </summary>
        public int SpareBitG742
        {
            get { return  comObject.SpareBitG742; }
            set { comObject.SpareBitG742 = value; }
        }

        public int SpareBitG742Mask
        {
            get { return  comObject.SpareBitG742Mask; }
        }
        #endregion  // Properties
    }

    /// <summary>
    /// Serializable payload that implements the E2 injection interface; OnNotifyUpdate fills in
    /// none of its members.
    /// </summary>
    [ Serializable ]
    public class E2InjectionEventArgs
        : BaseInjectionEventArgs, IComObject
    {
        #region Constructor/Destructor
        public E2InjectionEventArgs()
        {
        }
        #endregion  // Constructor/Destructor

        #region Properties
        [ Recordable( false ) ]
        public Interop.EE2ErrorType GetErrorType( Interop.EErrorGenerationMode errorInjectionMode )
        {
            throw new NotImplementedException();
        }

        public void SetErrorType( Interop.EErrorGenerationMode errorInjectionMode, Interop.EE2ErrorType errorType )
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

        public Interop.EE2AlarmType AlarmType
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitG742
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int SpareBitG742Mask
        {
            get { throw new NotImplementedException(); }
        }

        #endregion  // Properties
    }

    public sealed class E2InjectionNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        #region Member Variables
        private E2InjectionNotifyUpdateEventHandler  notifyUpdate;
        #endregion  // Member Variables

        #region Constructor/Destructor
        private E2InjectionNotifyUpdateEventHandlerShim( E2InjectionNotifyUpdateEventHandler target )
        {
            notifyUpdate +=  target;
        }
        #endregion  // Constructor/Destructor

        #region Delegated events
        public void OnNotifyUpdate( Object sender, E2InjectionEventArgs e )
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
        /// Unsubscribe with the delegate returned here; one made from target alone does not compare
        /// equal to it.
        /// </summary>
        public static E2InjectionNotifyUpdateEventHandler CreateEventHandler( E2InjectionNotifyUpdateEventHandler target )
        {
            E2InjectionNotifyUpdateEventHandlerShim shim = new E2InjectionNotifyUpdateEventHandlerShim( target );
            return  new E2InjectionNotifyUpdateEventHandler( shim.OnNotifyUpdate );
        }
        #endregion  // Public methods
    }

#pragma warning restore 108
}
