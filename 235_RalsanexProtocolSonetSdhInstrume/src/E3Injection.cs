using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Represents the E3 injection.
    /// </summary>
    public class E3Injection : BaseInjection, IE3Injection
    {
        #region Private Variables

        /// <summary>
        /// Held as the typed interface so the E3-specific injection members can be called without a
        /// cast.
        /// </summary>
        private readonly IE3Injection comObject;

        #endregion

        #region Constructors

        /// <summary>
        /// An internal constructor to allow internal type construction.
        /// </summary>
        /// <param name="comObject">The com object to wrap.</param>
        internal E3Injection(IE3Injection comObject) :
            base(comObject)
        {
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
            // No data is taken from the XML; a handler must query this wrapper again to see what
            // changed.
            E3InjectionEventArgs e = new E3InjectionEventArgs();
            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IE3Injection Members

        /// <summary>
        /// Returns the error type that represents given error injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to get the error type for.</param>
        /// <returns>The error type.</returns>
        [Recordable(false)]
        public EE3ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            // Not recordable, so script recording keeps the set call below and skips this read.
            return comObject.GetErrorType(errorInjectionMode);
        }

        /// <summary>
        /// Sets a error type for the injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to set the error type for.</param>
        /// <param name="errorType">The error type.</param>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE3ErrorType errorType)
        {
            // Recordable by default, so a recorded script replays this call with the same mode and
            // error type.
            comObject.SetErrorType(errorInjectionMode, errorType);
        }

        /// <summary>
        /// Returns a list of com error object which represent the available object types.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to get the available error types for.</param>
        /// <returns>A com error type list.</returns>
        [Recordable(false)]
        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            // A new wrapper list is built on each call around the instrument's current list.
            return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
        }

        /// <summary>
        /// Returns a list of com alarm object which represent the available object alarms.
        /// </summary>
        /// <returns>A com alarm type list.</returns>
        [Recordable(false)]
        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            // A new wrapper list is built on each call; it takes no argument, unlike the
            // error-type list, which depends on the mode.
            return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
        }

        /// <summary>
        /// Passes straight through to the instrument; nothing is cached here.
        /// </summary>
        public EE3AlarmType AlarmType
        {
            get { return comObject.AlarmType; }
            set { comObject.AlarmType = value; }
        }

        /// <summary>
        /// Has a setter, unlike the mask below, which the instrument supplies read-only.
        /// </summary>
        public int SpareBitG751
        {
            get { return comObject.SpareBitG751; }
            set { comObject.SpareBitG751 = value; }
        }

        /// <summary>
        /// Read-only; the value comes from the instrument on every get.
        /// </summary>
        public int SpareBitG751Mask
        {
            get { return comObject.SpareBitG751Mask; }
        }

        #endregion

        #region IBaseCommand Members

        #endregion
    }

    /// <summary>
    /// Represents the arguments for the notify update event for an e3 injection.
    /// </summary>
    [Serializable]
    public class E3InjectionEventArgs : BaseInjectionEventArgs, IE3Injection
    {
        /// <summary>
        /// An empty constructor. Required by serialization.
        /// </summary>
        public E3InjectionEventArgs()
        {
        }

        #region IE3Injection Members

        /// <summary>
        /// Returns the error type that represents given error injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to get the error type for.</param>
        /// <returns>The error type.</returns>
        [Recordable(false)]
        public EE3ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets a error type for the injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to set the error type for.</param>
        /// <param name="errorType">The error type.</param>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE3ErrorType errorType)
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a list of com error object which represent the available object types.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to get the available error types for.</param>
        /// <returns>A com error type list.</returns>
        [Recordable(false)]
        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a list of com alarm object which represent the available object alarms.
        /// </summary>
        /// <returns>A com alarm type list.</returns>
        [Recordable(false)]
        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every member of these args throws, so handlers must read values from the wrapper and not
        /// from the args.
        /// </summary>
        public EE3AlarmType AlarmType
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

        public int SpareBitG751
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

        public int SpareBitG751Mask
        {
            get
            {
                // This method must be implemented in a derived class
                throw new NotSupportedException();
            }
        }

        #endregion

        #region IBaseCommand Members

        #endregion
    }

    /// <summary>
    /// Defines the class which represents the method prototype for the event
    /// handler that handles the notify update event from the e3 injection.
    /// </summary>
    public delegate void E3InjectionNotifyUpdateEventHandler(object sender, E3InjectionEventArgs e);

    /// <summary>
    /// Derives from MarshalByRefObject so the handler is passed across a remoting boundary by
    /// reference.
    /// </summary>
    public sealed class E3InjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        E3InjectionNotifyUpdateEventHandler notifyUpdate;

        private E3InjectionNotifyUpdateEventHandlerShim(E3InjectionNotifyUpdateEventHandler target)
        {
            // Holds only the one delegate given at construction.
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Called when an object on the server has changed and notification has been sent to the client.
        /// </summary>
        /// <param name="sender">The com object.</param>
        /// <param name="e">The arguments to pass to the event.</param>
        public void OnNotifyUpdate(object sender, E3InjectionEventArgs e)
        {
            // When the handler belongs to a control, its ISynchronizeInvoke says whether the call
            // is on the wrong thread.
            ISynchronizeInvoke target = this.notifyUpdate.Target as ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
                // The target's BeginInvoke queues the handler to run on the control's thread.
                target.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
                return;
            }
            // Reached when the target is not ISynchronizeInvoke or no thread switch is needed;
            // runs on the calling thread.
            this.notifyUpdate(sender, e);
        }

        /// <summary>
        /// Creates the event handler that will be exposed.
        /// </summary>
        /// <param name="target">The event handler that will handle the event so we can marshal it back to the 
        /// right thread.</param>
        /// <returns>An event hadler that copes accordingly.</returns>
        public static E3InjectionNotifyUpdateEventHandler CreateEventHandler(E3InjectionNotifyUpdateEventHandler target)
        {
            E3InjectionNotifyUpdateEventHandlerShim shim = new E3InjectionNotifyUpdateEventHandlerShim(target);
            // Subscribe with the returned delegate so each notice passes through the thread check.
            return new E3InjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
