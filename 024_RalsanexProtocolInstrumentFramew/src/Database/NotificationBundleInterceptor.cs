using Castle.DynamicProxy;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// This class is in charge of defering the immediate notification of persisted elements.
    /// This mechanism is used in order to avoid unnecessary concurrency when receiving the notification of the persisted object.
    /// This mechanism has been implemented since:
    /// Due to the shift in time between the persistence and the effective send of the object,
    /// the current object state can be installed when executing the notification send and can be completetly different from the
    /// object state at the time of the persistence.
    /// As the time that is required for the propagation of the notification is not neglectible, we have chosen to shortcut the latency by
    /// re-using the local management object state instead of waiting for the object to be retuned back by the notification mechanism.
    /// </summary>
    public class NotificationBundleInterceptor: StandardInterceptor
    {
        private readonly IObjectShipmentManagerForInstrument m_objectShipment;

        public NotificationBundleInterceptor(IObjectShipmentManagerForInstrument objectShipment)
        {
            m_objectShipment = objectShipment;
        }
        
        /// <summary>
        /// Notices are held back only while the intercepted call runs; finally clears the flag even
        /// when the call throws.
        /// </summary>
        protected override void PerformProceed(IInvocation invocation)
        {
            m_objectShipment.PostponeImmediateNotification = true;
            try
            {
                base.PerformProceed(invocation);
            }
            finally
            {
                m_objectShipment.PostponeImmediateNotification = false;
            }
        }
    }
}
