/*
 * Exposes E1 receive statistics read from a wrapped interop object, and raises update
 * notifications for them. E1StatisticRx forwards each spare-bit value and mask getter straight to
 * that object, and it wraps the results of GetError and GetAlarm in new Error and Alarm objects.
 * Its OnNotifyUpdate override receives update XML and passes an empty E1StatisticRxEventArgs to
 * OnBaseNotifyUpdate. A subscriber delegate wrapped by
 * E1StatisticRxNotifyUpdateEventHandlerShim.CreateEventHandler is called through BeginInvoke on
 * its synchronizing object when that object requires it, and directly otherwise.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using IComObject = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE1StatisticRx;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
#pragma warning disable 108

    /// <summary>
    /// The whole class carries Recordable(false), and it has no setters: every member only reads
    /// from the wrapped object.
    /// </summary>
    [ Recordable( false ) ]
    public class E1StatisticRx
        : BaseObject, IComObject
    {
        #region Member variables
        /// <summary>
        /// Typed reference used for the E1-specific calls below; the same reference is also passed
        /// to the base constructor.
        /// </summary>
        readonly IComObject  comObject;
        #endregion  // Member variables

        #region Constructor/Destructor
        /// <summary>
        /// Internal, so wrappers are created only from within this assembly.
        /// </summary>
        internal E1StatisticRx( IComObject  comObject )
            : base( comObject )
        {
            this.comObject = comObject;
        }
        #endregion  // Constructor/Destructor

        #region Protected/Internal methods
        /// <summary>
        /// updatedObjectXml is not read. The args built here carry no values, so current figures
        /// have to come from this wrapper's own getters, which query the interop object.
        /// </summary>
        protected override void OnNotifyUpdate( string updatedObjectXml )
        {
            E1StatisticRxEventArgs  e = new E1StatisticRxEventArgs();
            OnBaseNotifyUpdate( e );
        }
        #endregion  // Protected/Internal methods

        #region Properties
        /// <summary>
        /// Each call builds a new Error around the interop result, so two calls with the same
        /// errorType return distinct objects, even if they hold the same data.
        /// </summary>
        public Interop.ComError GetError( Interop.EE1ErrorType errorType )
        {
            return new Error( comObject.GetError( errorType ) );
        }

        /// <summary>
        /// Same pattern as GetError, keyed by an E1 alarm type and wrapped in a new Alarm.
        /// </summary>
        public Interop.ComAlarm GetAlarm( Interop.EE1AlarmType alarmType )
        {
            return new Alarm( comObject.GetAlarm( alarmType ) );
        }

        /// <summary>
        /// Nothing is cached here. Each read goes to the interop object, so two reads in a row can
        /// differ if the underlying value changes between them.
        /// </summary>
        public int SpareBitTs16
        {
            get { return  comObject.SpareBitTs16; }
        }

        /// <summary>
        /// Each value getter has a matching ...Mask getter that is read the same way; the wrapper
        /// never combines a value with its mask.
        /// </summary>
        public int SpareBitTs16Mask
        {
            get { return  comObject.SpareBitTs16Mask; }
        }

        public int SpareBitSa7
        {
            get { return  comObject.SpareBitSa7; }
        }

        public int SpareBitSa7Mask
        {
            get { return  comObject.SpareBitSa7Mask; }
        }

        public int SpareBitSi1
        {
            get { return  comObject.SpareBitSi1; }
        }

        public int SpareBitSi1Mask
        {
            get { return  comObject.SpareBitSi1Mask; }
        }

        public int SpareBitSa5
        {
            get { return  comObject.SpareBitSa5; }
        }

        public int SpareBitSa5Mask
        {
            get { return  comObject.SpareBitSa5Mask; }
        }

        public int SpareBitSa6
        {
            get { return  comObject.SpareBitSa6; }
        }

        public int SpareBitSa6Mask
        {
            get { return  comObject.SpareBitSa6Mask; }
        }

        public int SpareBitSi0
        {
            get { return  comObject.SpareBitSi0; }
        }

        public int SpareBitSi0Mask
        {
            get { return  comObject.SpareBitSi0Mask; }
        }

        public int SpareBitSa4
        {
            get { return  comObject.SpareBitSa4; }
        }

        public int SpareBitSa4Mask
        {
            get { return  comObject.SpareBitSa4Mask; }
        }

        public int SpareBitSa8
        {
            get { return  comObject.SpareBitSa8; }
        }

        public int SpareBitSa8Mask
        {
            get { return  comObject.SpareBitSa8Mask; }
        }
        #endregion  // Properties
    }

    /// <summary>
    /// Serializable payload that implements the same statistics interface. Instances made in
    /// OnNotifyUpdate carry nothing from the update XML.
    /// </summary>
    [ Serializable ]
    public class E1StatisticRxEventArgs
        : BaseObjectEventArgs, IComObject
    {
        #region Constructor/Destructor
        public E1StatisticRxEventArgs()
        {
        }
        #endregion  // Constructor/Destructor

        #region Properties
        public Interop.ComError GetError( Interop.EE1ErrorType errorType )
        {
            throw new NotImplementedException();
        }

        public Interop.ComAlarm GetAlarm( Interop.EE1AlarmType alarmType )
        {
            throw new NotImplementedException();
        }

        public int SpareBitTs16
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitTs16Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa7
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa7Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSi1
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSi1Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa5
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa5Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa6
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa6Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSi0
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSi0Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa4
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa4Mask
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa8
        {
            get { throw new NotImplementedException(); }
        }

        public int SpareBitSa8Mask
        {
            get { throw new NotImplementedException(); }
        }

        #endregion  // Properties
    }

    /// <summary>
    /// Typed for E1StatisticRxEventArgs. Its private constructor means CreateEventHandler is the
    /// only way to build one.
    /// </summary>
    public sealed class E1StatisticRxNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        #region Member Variables
        private E1StatisticRxNotifyUpdateEventHandler  notifyUpdate;
        #endregion  // Member Variables

        #region Constructor/Destructor
        private E1StatisticRxNotifyUpdateEventHandlerShim( E1StatisticRxNotifyUpdateEventHandler target )
        {
            notifyUpdate +=  target;
        }
        #endregion  // Constructor/Destructor

        #region Delegated events
        public void OnNotifyUpdate( Object sender, E1StatisticRxEventArgs e )
        {
            // A null Target, for example from a static handler method, sends the call down the
            // direct Invoke path.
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
        #endregion

        #region Public methods
        /// <summary>
        /// Unsubscribe with the delegate returned here, not with target, or the handler stays
        /// attached.
        /// </summary>
        public static E1StatisticRxNotifyUpdateEventHandler CreateEventHandler( E1StatisticRxNotifyUpdateEventHandler target )
        {
            E1StatisticRxNotifyUpdateEventHandlerShim shim = new E1StatisticRxNotifyUpdateEventHandlerShim( target );
            return  new E1StatisticRxNotifyUpdateEventHandler( shim.OnNotifyUpdate );
        }
        #endregion
    }

#pragma warning restore 108
}
