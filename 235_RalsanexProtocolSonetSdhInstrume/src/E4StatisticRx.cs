using System;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Represents the E4 received statistics.
    /// </summary>
    [Recordable(false)]
    public class E4StatisticRx : BaseObject, IE4StatisticRx
    {
        #region Private Variables

        /// <summary>
        /// Typed reference so the E4 statistic members can be reached without a cast.
        /// </summary>
        private readonly IE4StatisticRx comObject;

        #endregion

        #region Constructors

        /// <summary>
        /// An internal constructor to allow internal type construction.
        /// </summary>
        /// <param name="comObject">The com object to wrap.</param>
        internal E4StatisticRx(IE4StatisticRx comObject) :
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
            // The args are empty; a handler must call GetError or GetAlarm again.
            E4StatisticRxEventArgs e = new E4StatisticRxEventArgs();
            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IE4StatisticRx Members

        /// <summary>
        /// Returns the error info object that represents given error type.
        /// </summary>
        /// <param name="errorType">The error type to get.</param>
        /// <returns>A com error object.</returns>
        public ComError GetError(EE4ErrorType errorType)
        {
            // Each call wraps a fresh query, so the counts can differ between calls.
            return new Error(comObject.GetError(errorType));
        }

        /// <summary>
        /// Returns the alarm info object that represents given alarm type.
        /// </summary>
        /// <param name="alarmType">The alarm type to get.</param>
        /// <returns>A com alarm object.</returns>
        public ComAlarm GetAlarm(EE4AlarmType alarmType)
        {
            // Each call wraps a fresh query to the instrument.
            return new Alarm(comObject.GetAlarm(alarmType));
        }

        /// <summary>
        /// Read-only on the receive side.
        /// </summary>
        public int SpareBitG751
        {
            get { return comObject.SpareBitG751; }
        }

        public int SpareBitG751Mask
        {
            get { return comObject.SpareBitG751Mask; }
        }

        #endregion

        #region IBaseCommand Members

        #endregion
    }

    /// <summary>
    /// Represents the arguments for the notify update event for an e4 received statistic.
    /// </summary>
    [Serializable]
    public class E4StatisticRxEventArgs : BaseObjectEventArgs, IE4StatisticRx
    {
        /// <summary>
        /// An empty constructor. Required by serialization.
        /// </summary>
        public E4StatisticRxEventArgs()
        {
        }

        #region IE4StatisticRx Members

        /// <summary>
        /// Returns the error info object that represents given error type.
        /// </summary>
        /// <param name="errorType">The error type to get.</param>
        /// <returns>A com error object.</returns>
        public ComError GetError(EE4ErrorType errorType)
        {
            // This method must be implemented in a derived class
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the alarm info object that represents given alarm type.
        /// </summary>
        /// <param name="alarmType">The alarm type to get.</param>
        /// <returns>A com alarm object.</returns>
        public ComAlarm GetAlarm(EE4AlarmType alarmType)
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
    /// handler that handles the notify update event from the e4 received statistic.
    /// </summary>
    public delegate void E4StatisticRxNotifyUpdateEventHandler(object sender, E4StatisticRxEventArgs e);

    /// <summary>
    /// By reference across remoting boundaries.
    /// </summary>
    public sealed class E4StatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        E4StatisticRxNotifyUpdateEventHandler notifyUpdate;

        private E4StatisticRxNotifyUpdateEventHandlerShim(E4StatisticRxNotifyUpdateEventHandler target)
        {
            // Holds only the one delegate passed in.
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Called when an object on the server has changed and notification has been sent to the client.
        /// </summary>
        /// <param name="sender">The com object.</param>
        /// <param name="e">The arguments to pass to the event.</param>
        public void OnNotifyUpdate(object sender, E4StatisticRxEventArgs e)
        {
            // A control target reports through ISynchronizeInvoke whether a thread switch is
            // needed.
            ISynchronizeInvoke target = this.notifyUpdate.Target as ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
                // ISynchronizeInvoke.BeginInvoke runs the handler on the target's thread.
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
        public static E4StatisticRxNotifyUpdateEventHandler CreateEventHandler(E4StatisticRxNotifyUpdateEventHandler target)
        {
            E4StatisticRxNotifyUpdateEventHandlerShim shim = new E4StatisticRxNotifyUpdateEventHandlerShim(target);
            // Subscribe with the returned delegate.
            return new E4StatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
