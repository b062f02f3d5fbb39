using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Represents the E4 transmit config.
    /// </summary>
    public class E4ConfigurationTx : BaseConfiguration, IE4ConfigurationTx
    {
        #region Private Variables

        /// <summary>
        /// Typed reference so the E4 transmit members can be reached without a cast.
        /// </summary>
        private readonly IE4ConfigurationTx comObject;

        #endregion

        #region Constructors

        /// <summary>
        /// An internal constructor to allow internal type construction.
        /// </summary>
        /// <param name="comObject">The com object to wrap.</param>
        internal E4ConfigurationTx(IE4ConfigurationTx comObject) :
            base(comObject)
        {
            // The same object is also held by the base.
            this.comObject = comObject;
        }

        #endregion Constructors

        #region Private/Protected Methods

        /// <summary>
        /// Called when an object on the server has been changed and notification has been sent to the client.
        /// </summary>
        /// <param name="updatedObjectXml">The updated object as an XML string.</param>
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            // The args carry nothing from the XML; a handler must reread state through the
            // wrapper.
            E4ConfigurationTxEventArgs e = new E4ConfigurationTxEventArgs();
            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IE4ConfigurationTx Members

        /// <summary>
        /// Passes straight through to the instrument with nothing cached.
        /// </summary>
        public EE4Framing Framing
        {
            get { return comObject.Framing; }
            set { comObject.Framing = value; }
        }

        /// <summary>
        /// Returns a list of com framing objects which represent the available framings.
        /// </summary>
        /// <returns>A com framing list.</returns>
        [Recordable(false)]
        public ComFramingList GetAvailableFramings()
        {
            // A new wrapper is built on each call.
            return new FramingList(comObject.GetAvailableFramings());
        }

        #endregion

        #region IBaseCommand Members

        #endregion
    }

    /// <summary>
    /// Represents the arguments for the notify update event for an e4 configuration tx.
    /// </summary>
    [Serializable]
    public class E4ConfigurationTxEventArgs : BaseConfigurationEventArgs, IE4ConfigurationTx
    {
        /// <summary>
        /// An empty constructor. Required by serialization.
        /// </summary>
        public E4ConfigurationTxEventArgs()
        {
        }

        #region IE4ConfigurationTx Members

        /// <summary>
        /// Every member of these args throws, so receivers must query the wrapper.
        /// </summary>
        public EE4Framing Framing
        {
            get
            {
                // This method must be implemented in a derived class
                throw new NotSupportedException();
            }
            set
            {
                // This method must be implemented in a derived class
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns a list of com framing objects which represent the available framings.
        /// </summary>
        /// <returns>A com framing list.</returns>
        [Recordable(false)]
        public ComFramingList GetAvailableFramings()
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        #endregion

        #region IBaseCommand Members

        #endregion
    }

    /// <summary>
    /// Defines the class which represents the method prototype for the event
    /// handler that handles the notify update event from the e4 configuration tx.
    /// </summary>
    public delegate void E4ConfigurationTxNotifyUpdateEventHandler(object sender, E4ConfigurationTxEventArgs e);

    /// <summary>
    /// By reference across remoting boundaries.
    /// </summary>
    public sealed class E4ConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        E4ConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        private E4ConfigurationTxNotifyUpdateEventHandlerShim(E4ConfigurationTxNotifyUpdateEventHandler target)
        {
            // Holds only the one delegate passed in.
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Called when an object on the server has changed and notification has been sent to the client.
        /// </summary>
        /// <param name="sender">The com object.</param>
        /// <param name="e">The arguments to pass to the event.</param>
        public void OnNotifyUpdate(object sender, E4ConfigurationTxEventArgs e)
        {
            // A control target reports through ISynchronizeInvoke whether a thread switch is
            // needed.
            ISynchronizeInvoke target = this.notifyUpdate.Target as ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
                // The target's BeginInvoke runs the handler on the target's thread; the result
                // is never awaited.
                target.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
                return;
            }
            // Runs on the calling thread.
            this.notifyUpdate(sender, e);
        }

        /// <summary>
        /// Creates the event handler that will be exposed.
        /// </summary>
        /// <param name="target">The event handler that will handle the event so we can marshal it back to the 
        /// right thread.</param>
        /// <returns>An event hadler that copes accordingly.</returns>
        public static E4ConfigurationTxNotifyUpdateEventHandler CreateEventHandler(E4ConfigurationTxNotifyUpdateEventHandler target)
        {
            E4ConfigurationTxNotifyUpdateEventHandlerShim shim = new E4ConfigurationTxNotifyUpdateEventHandlerShim(target);
            // Subscribe with the returned delegate.
            return new E4ConfigurationTxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
