/*
 * Wraps a receive-side COM statistics object so callers get managed error and alarm wrappers, and
 * pairs it with an event-args type and a handler shim for update notifications. Each query goes to
 * the COM object the wrapper was built with, and its raw result is wrapped. When the base class
 * reports an update, OnNotifyUpdate passes a new event-args object to OnBaseNotifyUpdate. The shim
 * lets a subscriber receive that event on its own thread.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region MultiplexSectionStatisticRx

    [Recordable(false)]
    public class MultiplexSectionStatisticRx : BaseObject, IMultiplexSectionStatisticRx
    {
        private readonly IMultiplexSectionStatisticRx comObject;      // The underlying COM object

        #region Constructors

        internal MultiplexSectionStatisticRx(IMultiplexSectionStatisticRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        //
        // Notification
        //
        #region Notification

        [Recordable(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            MultiplexSectionStatisticRxEventArgs e = new MultiplexSectionStatisticRxEventArgs();

            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IMultiplexSectionStatisticRx Members

        [Recordable(false)]
        public ComError GetError(EMultiplexSectionErrorType errorType)
        {
            // Each call queries the COM object again and wraps the result in a new Error; nothing
            // is cached, so two calls can return different values.
            return new Error(comObject.GetError(errorType));
        }

        [Recordable(false)]
        public ComAlarm GetAlarm(EMultiplexSectionAlarmType alarmType)
        {
            return new Alarm(comObject.GetAlarm(alarmType));
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Implements the statistics interface so it can serve as the typed notification payload, but
    /// both interface methods throw NotSupportedException, so handlers must not query it.
    /// </summary>
    [Serializable]
    public class MultiplexSectionStatisticRxEventArgs : BaseObjectEventArgs, IMultiplexSectionStatisticRx
    {
        #region Constructors

        public MultiplexSectionStatisticRxEventArgs() { }

        #endregion

        #region IMultiplexSectionStatisticRx Members

        public ComError GetError(EMultiplexSectionErrorType errorType)
        {
            throw new NotSupportedException();
        }

        public ComAlarm GetAlarm(EMultiplexSectionAlarmType alarmType)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    #region MultiplexSectionStatisticRxNotifyUpdateEventHandlerShim

    public sealed class MultiplexSectionStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private MultiplexSectionStatisticRxNotifyUpdateEventHandler notifyUpdate;

        private MultiplexSectionStatisticRxNotifyUpdateEventHandlerShim(MultiplexSectionStatisticRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, MultiplexSectionStatisticRxEventArgs e)
        {
            // Target is the object that owns the subscriber's method. If it is, for example, a
            // control created on another thread, InvokeRequired is true and BeginInvoke queues the
            // call to that thread and returns without waiting. Otherwise, including a static
            // handler whose Target is null, the handler runs inline on the caller's thread.
            System.ComponentModel.ISynchronizeInvoke syncInvoker = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;

            if (syncInvoker != null && syncInvoker.InvokeRequired)
            {
                syncInvoker.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        /// <summary>
        /// The private constructor makes this the only way to build a shim; the returned delegate
        /// points at the shim's OnNotifyUpdate, and that reference keeps the shim alive.
        /// </summary>
        public static MultiplexSectionStatisticRxNotifyUpdateEventHandler
            CreateEventHandler(MultiplexSectionStatisticRxNotifyUpdateEventHandler target)
        {
            MultiplexSectionStatisticRxNotifyUpdateEventHandlerShim source
                = new MultiplexSectionStatisticRxNotifyUpdateEventHandlerShim(target);

            return new MultiplexSectionStatisticRxNotifyUpdateEventHandler(source.OnNotifyUpdate);
        }
    }
    #endregion
}
