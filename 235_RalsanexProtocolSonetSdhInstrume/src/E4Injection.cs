using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Represents the E4 injection.
    /// </summary>
    public class E4Injection : BaseInjection, IE4Injection
    {
        #region Private Variables

        /// <summary>
        /// Typed reference so the E4 injection members can be reached without a cast.
        /// </summary>
        private readonly IE4Injection comObject;

        #endregion

        #region Constructors

        /// <summary>
        /// An internal constructor to allow internal type construction.
        /// </summary>
        /// <param name="comObject">The com object to wrap.</param>
        internal E4Injection(IE4Injection comObject) :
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
            // No data is taken from the XML; a handler must query the wrapper again.
            E4InjectionEventArgs e = new E4InjectionEventArgs();
            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IE4Injection Members

        /// <summary>
        /// Returns the error type that represents given error injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to get the error type for.</param>
        /// <returns>The error type.</returns>
        [Recordable(false)]
        public EE4ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            // Not recordable, so recording keeps only the set call.
            return comObject.GetErrorType(errorInjectionMode);
        }

        /// <summary>
        /// Sets a error type for the injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to set the error type for.</param>
        /// <param name="errorType">The error type.</param>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE4ErrorType errorType)
        {
            // Recordable, so a recorded script replays this call with the same mode and error
            // type.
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
            // A new wrapper list is built for the given mode on each call.
            return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
        }

        /// <summary>
        /// Returns a list of com alarm object which represent the available object alarms.
        /// </summary>
        /// <returns>A com alarm type list.</returns>
        [Recordable(false)]
        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            // A new wrapper list is built on each call, independent of the mode.
            return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
        }

        /// <summary>
        /// Uses the E4 alarm enum; the value passes straight through.
        /// </summary>
        public EE4AlarmType AlarmType
        {
            get { return comObject.AlarmType; }
            set { comObject.AlarmType = value; }
        }

        /// <summary>
        /// Settable here, while the mask below is read-only.
        /// </summary>
        public int SpareBitG751
        {
            get { return comObject.SpareBitG751; }
            set { comObject.SpareBitG751 = value; }
        }

        /// <summary>
        /// Read straight from the instrument on each get.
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
    /// Represents the arguments for the notify update event for an e4 injection.
    /// </summary>
    [Serializable]
    public class E4InjectionEventArgs : BaseInjectionEventArgs, IE4Injection
    {
        /// <summary>
        /// An empty constructor. Required by serialization.
        /// </summary>
        public E4InjectionEventArgs()
        {
        }

        #region IE4Injection Members

        /// <summary>
        /// Returns the error type that represents given error injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to get the error type for.</param>
        /// <returns>The error type.</returns>
        [Recordable(false)]
        public EE4ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets a error type for the injection mode.
        /// </summary>
        /// <param name="errorInjectionMode">The mode to set the error type for.</param>
        /// <param name="errorType">The error type.</param>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE4ErrorType errorType)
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
        /// Every member of these args throws, so receivers must query the wrapper.
        /// </summary>
        public EE4AlarmType AlarmType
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
    /// handler that handles the notify update event from the e4 injection.
    /// </summary>
    public delegate void E4InjectionNotifyUpdateEventHandler(object sender, E4InjectionEventArgs e);

    /// <summary>
    /// By reference across remoting boundaries.
    /// </summary>
    public sealed class E4InjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        E4InjectionNotifyUpdateEventHandler notifyUpdate;

        private E4InjectionNotifyUpdateEventHandlerShim(E4InjectionNotifyUpdateEventHandler target)
        {
            // Holds only the one delegate passed in.
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Called when an object on the server has changed and notification has been sent to the client.
        /// </summary>
        /// <param name="sender">The com object.</param>
        /// <param name="e">The arguments to pass to the event.</param>
        public void OnNotifyUpdate(object sender, E4InjectionEventArgs e)
        {
            // A control target reports through ISynchronizeInvoke whether a thread switch is
            // needed.
            ISynchronizeInvoke target = this.notifyUpdate.Target as ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
                // Posts the handler to the target's thread; the result is never awaited.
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
        public static E4InjectionNotifyUpdateEventHandler CreateEventHandler(E4InjectionNotifyUpdateEventHandler target)
        {
            E4InjectionNotifyUpdateEventHandlerShim shim = new E4InjectionNotifyUpdateEventHandlerShim(target);
            // Subscribe with the returned delegate.
            return new E4InjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
