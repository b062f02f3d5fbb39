using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Represents the E3 received statistics.
    /// </summary>
    [Recordable(false)]
    public class E3StatisticRx : BaseObject, IE3StatisticRx
    {
        #region Private Variables

        /// <summary>
        /// Held as the typed interface so the E3 statistic members can be reached without a cast.
        /// </summary>
        private readonly IE3StatisticRx comObject;

        #endregion

        #region Constructors

        /// <summary>
        /// An internal constructor to allow internal type construction.
        /// </summary>
        /// <param name="comObject">The com object to wrap.</param>
        internal E3StatisticRx(IE3StatisticRx comObject) :
            base(comObject)
        {
            // The base constructor and this field share the same instrument object.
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
            // The args are empty; a handler must call GetError or GetAlarm again to read new
            // counts.
            E3StatisticRxEventArgs e = new E3StatisticRxEventArgs();
            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IE3StatisticRx Members

        /// <summary>
        /// Returns the error info object that represents given error type.
        /// </summary>
        /// <param name="errorType">The error type to get.</param>
        /// <returns>A com error object.</returns>
        public ComError GetError(EE3ErrorType errorType)
        {
            // Each call wraps a new Error around a fresh query, so repeated calls may return
            // different counts.
            return new Error(comObject.GetError(errorType));
        }

        /// <summary>
        /// Returns the alarm info object that represents given alarm type.
        /// </summary>
        /// <param name="alarmType">The alarm type to get.</param>
        /// <returns>A com alarm object.</returns>
        public ComAlarm GetAlarm(EE3AlarmType alarmType)
        {
            // Each call wraps a new Alarm around a fresh query to the instrument.
            return new Alarm(comObject.GetAlarm(alarmType));
        }

        /// <summary>
        /// Read-only on the receive side; the injection wrapper is where the value is set.
        /// </summary>
        public int SpareBitG751
        {
            get { return comObject.SpareBitG751; }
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
    /// Represents the arguments for the notify update event for an e3 received statistic.
    /// </summary>
    [Serializable]
    public class E3StatisticRxEventArgs : BaseObjectEventArgs, IE3StatisticRx
    {
        /// <summary>
        /// An empty constructor. Required by serialization.
        /// </summary>
        public E3StatisticRxEventArgs()
        {
        }

        #region IE3StatisticRx Members

        /// <summary>
        /// Returns the error info object that represents given error type.
        /// </summary>
        /// <param name="errorType">The error type to get.</param>
        /// <returns>A com error object.</returns>
        public ComError GetError(EE3ErrorType errorType)
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the alarm info object that represents given alarm type.
        /// </summary>
        /// <param name="alarmType">The alarm type to get.</param>
        /// <returns>A com alarm object.</returns>
        public ComAlarm GetAlarm(EE3AlarmType alarmType)
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every member of these args throws, so receivers must query the wrapper.
        /// </summary>
        public int SpareBitG751
        {
            get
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
    /// handler that handles the notify update event from the e3 received statistic.
    /// </summary>
    public delegate void E3StatisticRxNotifyUpdateEventHandler(object sender, E3StatisticRxEventArgs e);

    /// <summary>
    /// By reference across remoting, so the handler is never serialized.
    /// </summary>
    public sealed class E3StatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        E3StatisticRxNotifyUpdateEventHandler notifyUpdate;

        private E3StatisticRxNotifyUpdateEventHandlerShim(E3StatisticRxNotifyUpdateEventHandler target)
        {
            // Holds only the one delegate passed in.
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Called when an object on the server has changed and notification has been sent to the client.
        /// </summary>
        /// <param name="sender">The com object.</param>
        /// <param name="e">The arguments to pass to the event.</param>
        public void OnNotifyUpdate(object sender, E3StatisticRxEventArgs e)
        {
            // A null target, or one that is not ISynchronizeInvoke, leads to a direct call below.
            ISynchronizeInvoke target = this.notifyUpdate.Target as ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
                // Posts the handler to the target's thread; the call does not wait for it to run.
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
        public static E3StatisticRxNotifyUpdateEventHandler CreateEventHandler(E3StatisticRxNotifyUpdateEventHandler target)
        {
            E3StatisticRxNotifyUpdateEventHandlerShim shim = new E3StatisticRxNotifyUpdateEventHandlerShim(target);
            // Subscribers must use this delegate so notices go through the thread check.
            return new E3StatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
