/*
 * Sets which optical-connector alarm type to generate and whether generation is on, passing each
 * read and write through to the wrapped COM object. GetAvailableAlarmTypes reports the types the
 * COM object offers, wrapped in a managed AlarmTypeList. Updates reported by the base class are
 * raised as an event-args object that carries none of these values, and the shim delivers the
 * event on the subscriber's thread when that thread requires it.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region OpticalConnectorInjection

    public class OpticalConnectorInjection : BaseObject, IOpticalConnectorInjection
    {
        private readonly IOpticalConnectorInjection comObject;      // The underlying COM object

        #region Constructors

        internal OpticalConnectorInjection(IOpticalConnectorInjection comObject)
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
            OpticalConnectorInjectionEventArgs e = new OpticalConnectorInjectionEventArgs();

            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IOpticalConnectorInjection Methods

        [Recordable(false)]
        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            // Fetched from the COM object again on each call.
            return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
        }

        #endregion

        #region IOpticalConnectorInjection Members

        /// <summary>
        /// There is no local state: the getter asks the COM object each time, so it reports the
        /// current COM-side value even if that value was changed through another reference.
        /// </summary>
        public bool AlarmGenerationStatus
        {
            get
            {
                return comObject.AlarmGenerationStatus;
            }
            set
            {
                comObject.AlarmGenerationStatus = value;
            }
        }

        /// <summary>
        /// Uses the receive-side alarm enum, the same type that
        /// OpticalConnectorStatisticRx.GetAlarm takes.
        /// </summary>
        public EOpticalConnAlarmTypeRx AlarmType
        {
            get
            {
                return comObject.AlarmType;
            }
            set
            {
                comObject.AlarmType = value;
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Satisfies the injection interface only so it can serve as the typed notification payload;
    /// every interface member throws NotSupportedException.
    /// </summary>
    [Serializable]
    public class OpticalConnectorInjectionEventArgs : BaseObjectEventArgs, IOpticalConnectorInjection
    {
        #region Constructors

        public OpticalConnectorInjectionEventArgs() { }

        #endregion

        #region IOpticalConnectorInjection Members

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            throw new NotSupportedException();
        }

        public bool AlarmGenerationStatus
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public EOpticalConnAlarmTypeRx AlarmType
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #endregion
    }

    #region OpticalConnectorInjectionNotifyUpdateEventHandlerShim

    public sealed class OpticalConnectorInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private OpticalConnectorInjectionNotifyUpdateEventHandler notifyUpdate;

        /// <summary>
        /// The target must not be null, because OnNotifyUpdate reads notifyUpdate.Target before
        /// invoking it.
        /// </summary>
        private OpticalConnectorInjectionNotifyUpdateEventHandlerShim(OpticalConnectorInjectionNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, OpticalConnectorInjectionEventArgs e)
        {
            // If the handler's owner needs the call on its own thread, BeginInvoke posts it there
            // without waiting; otherwise, or when the handler is static and Target is null, the
            // handler runs synchronously on the calling thread.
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

        public static OpticalConnectorInjectionNotifyUpdateEventHandler
            CreateEventHandler(OpticalConnectorInjectionNotifyUpdateEventHandler target)
        {
            OpticalConnectorInjectionNotifyUpdateEventHandlerShim source
                = new OpticalConnectorInjectionNotifyUpdateEventHandlerShim(target);

            return new OpticalConnectorInjectionNotifyUpdateEventHandler(source.OnNotifyUpdate);
        }
    }
    #endregion
}
