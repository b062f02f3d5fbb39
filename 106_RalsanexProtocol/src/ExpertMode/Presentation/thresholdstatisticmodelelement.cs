/*
 * Answers alarm-state and display-state queries for a member ID by delegating to two callbacks
 * that are assigned after construction. Each query holds the element's LockingMechanism while its
 * callback runs. When a callback is unset, the query returns the zero value of its result enum.
 * GetValueType reuses the value callback and converts its EAlarmState result to EAlarmErrorState
 * by numeric value.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ThresholdStatisticModelElement : ModelElement, IThresholdStatisticModelElement
    {
        private GetThresholdStatisticValueCallback m_thresholdStatisticValueCallback;
        private GetThresholdStatisticDisplayStateCallback m_thresholdStatisticDisplayStateCallback;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdStatisticModelElement"/> class.
        /// </summary>
        /// <param name="externalGetManagment">The external get management flag.</param>
        /// <param name="accessKey">The access key.</param>
        public ThresholdStatisticModelElement(Boolean externalGetManagment, SharedAccessKey accessKey) :
            base(externalGetManagment, accessKey)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdStatisticModelElement"/> class.
        /// </summary>
        public ThresholdStatisticModelElement()
        {
        }
        #endregion

        #region " Delegates "

        /// <summary>
        /// Assigning or clearing a callback takes no lock here, although every reader takes one.
        /// </summary>
        public GetThresholdStatisticValueCallback ThresholdStatisticValueCallback
        {
            get { return m_thresholdStatisticValueCallback; }
            set { m_thresholdStatisticValueCallback = value; }
        }

        public GetThresholdStatisticDisplayStateCallback ThresholdStatisticDisplayStateCallback
        {
            get { return m_thresholdStatisticDisplayStateCallback; }
            set { m_thresholdStatisticDisplayStateCallback = value; }
        }

        #endregion

        public EAlarmState GetValueTyped(String memderId)
        {
            EAlarmState result;
            // The using block disposes the lock object even when the callback throws.
            using (new LockingMechanism(this))
            {
                // With no callback set, the result is the enum's zero value, whether or not zero
                // is a named member.
                result = (EAlarmState)0;
                if (m_thresholdStatisticValueCallback != null)
                {
                    result = m_thresholdStatisticValueCallback(memderId);
                }
            }
            return result;
        }

        public EAlarmErrorState GetValueType(String memderId)
        {
            EAlarmErrorState result;
            using (new LockingMechanism(this))
            {
                result = (EAlarmErrorState)0;
                if (m_thresholdStatisticValueCallback != null)
                {
                    // The cast keeps only the underlying number. For example, a callback result
                    // whose value is 2 becomes EAlarmErrorState 2, whatever name that carries.
                    result = (EAlarmErrorState)m_thresholdStatisticValueCallback(memderId);
                }
            }
            return result;
        }

        public DisplayState GetState(String memderId)
        {
            // The default is set before the lock is taken. With no callback set, the result is
            // DisplayState 0.
            DisplayState result = (DisplayState)0;
            using (new LockingMechanism(this))
            {
                if (m_thresholdStatisticDisplayStateCallback != null)
                {
                    result = m_thresholdStatisticDisplayStateCallback(memderId);
                }
            }
            return result;
        }
    }
}
