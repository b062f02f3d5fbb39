/*
 * Wraps the E3 receive configuration interop object and exposes its framing and the framings it
 * offers. Framing reads and writes pass straight through, and GetAvailableFramings wraps each
 * result in a new FramingList. OnNotifyUpdate turns an update into an empty
 * E3ConfigurationRxEventArgs for OnBaseNotifyUpdate. The shim class runs subscriber delegates
 * through BeginInvoke when their synchronizing object requires it, and directly otherwise.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using IComObject = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3ConfigurationRx;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
#pragma warning disable 108

    /// <summary>
    /// Implements the E3 receive interface on top of BaseConfiguration, with a typed reference for
    /// E3 calls.
    /// </summary>
    public class E3ConfigurationRx
        : BaseConfiguration, IComObject
    {
        #region Member variables
        readonly IComObject  comObject;
        #endregion  // Member variables

        #region Constructor/Destructor
        internal E3ConfigurationRx( IComObject  comObject )
            : base( comObject )
        {
            this.comObject = comObject;
        }
        #endregion  // Constructor/Destructor

        #region Protected/Internal methods
        /// <summary>
        /// updatedObjectXml is ignored, so handlers are told only that an update happened.
        /// </summary>
        protected override void OnNotifyUpdate( string updatedObjectXml )
        {
            E3ConfigurationRxEventArgs  e = new E3ConfigurationRxEventArgs();
            OnBaseNotifyUpdate( e );
        }
        #endregion  // Protected/Internal methods

        #region Properties
        /// <summary>
        /// Typed as EE3Framing, so E2 framing values cannot be assigned here without a cast. The
        /// setter does no check against the available list.
        /// </summary>
        public Interop.EE3Framing Framing
        {
            get { return  comObject.Framing; }
            set { comObject.Framing = value; }
        }

        /// <summary>
        /// Returns the same ComFramingList type as the E2 wrappers, so the list type alone does not
        /// show which framing enum its entries belong to.
        /// </summary>
        [ Recordable( false ) ]
        public Interop.ComFramingList GetAvailableFramings()
        {
            return  new FramingList( comObject.GetAvailableFramings() );
        }

        #endregion  // Properties
    }

    /// <summary>
    /// Serializable payload implementing the E3 receive configuration interface; it is created
    /// empty.
    /// </summary>
    [ Serializable ]
    public class E3ConfigurationRxEventArgs
        : BaseConfigurationEventArgs, IComObject
    {
        #region Constructor/Destructor
        public E3ConfigurationRxEventArgs()
        {
        }
        #endregion  // Constructor/Destructor

        #region Properties
        public Interop.EE3Framing Framing
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        [ Recordable( false ) ]
        public Interop.ComFramingList GetAvailableFramings()
        {
            throw new NotImplementedException();
        }

        #endregion  // Properties
    }

    public sealed class E3ConfigurationRxNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        #region Member Variables
        private E3ConfigurationRxNotifyUpdateEventHandler  notifyUpdate;
        #endregion  // Member Variables

        #region Constructor/Destructor
        private E3ConfigurationRxNotifyUpdateEventHandlerShim( E3ConfigurationRxNotifyUpdateEventHandler target )
        {
            notifyUpdate +=  target;
        }
        #endregion  // Constructor/Destructor

        #region Delegated events
        public void OnNotifyUpdate( Object sender, E3ConfigurationRxEventArgs e )
        {
            // A static handler method has a null Target, so it is always invoked directly on the
            // raising thread.
            ISynchronizeInvoke  invoker = notifyUpdate.Target as ISynchronizeInvoke;
            if ( invoker != null  &&  invoker.InvokeRequired )
            {
                invoker.BeginInvoke( notifyUpdate, new Object[] { sender, e } );
            }
            else
            {
                notifyUpdate.Invoke( sender, e );
            }
        }
        #endregion  // Delegated events

        #region Public methods
        public static E3ConfigurationRxNotifyUpdateEventHandler CreateEventHandler( E3ConfigurationRxNotifyUpdateEventHandler target )
        {
            E3ConfigurationRxNotifyUpdateEventHandlerShim shim = new E3ConfigurationRxNotifyUpdateEventHandlerShim( target );
            return  new E3ConfigurationRxNotifyUpdateEventHandler( shim.OnNotifyUpdate );
        }
        #endregion  // Public methods
    }

#pragma warning restore 108
}
