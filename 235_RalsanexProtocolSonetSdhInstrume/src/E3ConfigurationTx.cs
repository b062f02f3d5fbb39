using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Represents the E3 transmit config.
    /// </summary>
    public class E3ConfigurationTx : BaseConfiguration, IE3ConfigurationTx
    {
        #region Private Variables

        /// <summary>
        /// Held as the typed interface so members not on the base type can reach the instrument
        /// object without a cast on each call.
        /// </summary>
        private readonly IE3ConfigurationTx comObject;

        #endregion

        #region Constructors

        /// <summary>
        /// An internal constructor to allow internal type construction.
        /// </summary>
        /// <param name="comObject">The com object to wrap.</param>
        internal E3ConfigurationTx(IE3ConfigurationTx comObject) :
            base(comObject)
        {
            // The base constructor receives the same object, so the base and this field refer to
            // one instrument object.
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
            // The event args carry no data taken from the XML, so a handler learns only that
            // something changed and must read the new value back through this wrapper.
            E3ConfigurationTxEventArgs e = new E3ConfigurationTxEventArgs();
            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IE3ConfigurationTx Members

        /// <summary>
        /// Get and set both go straight to the instrument with no cached copy, so each read returns
        /// the instrument's current value.
        /// </summary>
        public EE3Framing Framing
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
            // Each call wraps a new list around what the instrument returns; nothing is kept
            // between calls.
            return new FramingList(comObject.GetAvailableFramings());
        }

        #endregion

        #region IBaseCommand Members

        #endregion
    }

    /// <summary>
    /// Represents the arguments for the notify update event for an e3 configuration tx.
    /// </summary>
    [Serializable]
    public class E3ConfigurationTxEventArgs : BaseConfigurationEventArgs, IE3ConfigurationTx
    {
        /// <summary>
        /// An empty constructor. Required by serialization.
        /// </summary>
        public E3ConfigurationTxEventArgs()
        {
        }

        #region IE3ConfigurationTx Members

        /// <summary>
        /// Every member of these args throws, so handlers must not read state from the args
        /// themselves.
        /// </summary>
        public EE3Framing Framing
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
    /// handler that handles the notify update event from the e3 configuration tx.
    /// </summary>
    public delegate void E3ConfigurationTxNotifyUpdateEventHandler(object sender, E3ConfigurationTxEventArgs e);

    /// <summary>
    /// Derives from MarshalByRefObject so the handler can be called across a remoting or app-domain
    /// boundary by reference rather than copied.
    /// </summary>
    public sealed class E3ConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        E3ConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        private E3ConfigurationTxNotifyUpdateEventHandlerShim(E3ConfigurationTxNotifyUpdateEventHandler target)
        {
            // The shim holds the one delegate it was built with and offers no way to add or remove
            // others later.
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Called when an object on the server has changed and notification has been sent to the client.
        /// </summary>
        /// <param name="sender">The com object.</param>
        /// <param name="e">The arguments to pass to the event.</param>
        public void OnNotifyUpdate(object sender, E3ConfigurationTxEventArgs e)
        {
            // Target is the object behind the delegate; when it is a control or form, it tells us
            // which thread the handler expects.
            ISynchronizeInvoke target = this.notifyUpdate.Target as ISynchronizeInvoke;
            // When the target is not an ISynchronizeInvoke, or is already on its own thread, the
            // handler runs directly on the calling thread.
            if (target != null && target.InvokeRequired)
            {
                // The target's own BeginInvoke queues the call onto the target's thread, where an
                // exception thrown by the handler surfaces in that thread's normal handling.
                target.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
                return;
            }
            // A null delegate here throws NullReferenceException, as does reading Target at the
            // top of this method.
            this.notifyUpdate(sender, e);
        }

        /// <summary>
        /// Creates the event handler that will be exposed.
        /// </summary>
        /// <param name="target">The event handler that will handle the event so we can marshal it back to the 
        /// right thread.</param>
        /// <returns>An event hadler that copes accordingly.</returns>
        public static E3ConfigurationTxNotifyUpdateEventHandler CreateEventHandler(E3ConfigurationTxNotifyUpdateEventHandler target)
        {
            E3ConfigurationTxNotifyUpdateEventHandlerShim shim = new E3ConfigurationTxNotifyUpdateEventHandlerShim(target);
            // Callers subscribe with the returned delegate, not with their own handler, so every
            // notice passes through the thread check above.
            return new E3ConfigurationTxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
