/*
 * Presents a pause time that is held elsewhere as text in quanta or seconds. Reads of the current,
 * minimum and maximum value each call their getter callback inside a LockingMechanism on this
 * element. The returned IPauseTime is then formatted outside the lock with the quanta or the
 * seconds formatter. Writes go the other way: the text is parsed with the matching formatter and
 * the number is handed, under the lock, to the validation callback. Each getter callback must be
 * assigned before its read, since invoking a null delegate throws NullReferenceException.
 */
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class PauseTimeModelElement : ModelElement, IPauseTimeModelElement
    {
        private GetValueCallback<IPauseTime> m_maxGetter;
        private GetValueCallback<IPauseTime> m_minGetter;
        /// <summary>
        /// Both formatters start as default DoubleFormatter instances and can only be replaced, not
        /// read, through the setters below.
        /// </summary>
        private DoubleFormatter m_quantaFormatter = new DoubleFormatter();
        private DoubleFormatter m_secondFormatter = new DoubleFormatter();
        protected PauseTimeMethodCallback m_validationMethod;
        private GetValueCallback<IPauseTime> m_valueGetter;

        public PauseTimeModelElement(SharedAccessKey accessKey)
            : base(true, accessKey)
        {
        }


        public DoubleFormatter QuantaFormatter
        {
            set { m_quantaFormatter = value; }
        }

        public DoubleFormatter SecondFormatter
        {
            set { m_secondFormatter = value; }
        }

        public PauseTimeMethodCallback PauseTimeValidationMethod
        {
            get { return m_validationMethod; }
            set { m_validationMethod = value; }
        }

        public GetValueCallback<IPauseTime> MaxGetterCallback
        {
            get { return m_maxGetter; }
            set { m_maxGetter = value; }
        }

        public GetValueCallback<IPauseTime> MinGetterCallback
        {
            get { return m_minGetter; }
            set { m_minGetter = value; }
        }

        public GetValueCallback<IPauseTime> ValueGetterCallback
        {
            get { return m_valueGetter; }
            set { m_valueGetter = value; }
        }

        /// <summary>
        /// Chooses container.Quanta or container.Second by unit; the other three PauseTimeUnit
        /// members throw NotImplementedException.
        /// </summary>
        private string GetValueFromContainer(SuiConversionEthernet.PauseTimeUnit pauseTimeUnit, IPauseTime container)
        {
            switch (pauseTimeUnit)
            {
                case SuiConversionEthernet.PauseTimeUnit.Quanta:
                    return m_quantaFormatter.GetString(container.Quanta);
                case SuiConversionEthernet.PauseTimeUnit.s:
                    return m_secondFormatter.GetString(container.Second);
                default:
                    throw new System.NotImplementedException("Invalid unit type.");
            }
        }

        /// <summary>
        /// Only fetching the container is locked; formatting works on the returned object after the
        /// lock is released.
        /// </summary>
        string IPauseTimeModelElement.GetValue(SuiConversionEthernet.PauseTimeUnit pauseTimeUnit)
        {
            IPauseTime container;
            using (new LockingMechanism(this))
            {
                container = m_valueGetter();
            }
            return GetValueFromContainer(pauseTimeUnit, container);
        }

        /// <summary>
        /// The unit is checked and the text parsed before any lock, so a bad unit throws without
        /// reaching the validation callback. Only the parsed number, not the unit, reaches that
        /// callback, and when no callback is set the call has no further effect.
        /// </summary>
        void IPauseTimeModelElement.SetValue(SuiConversionEthernet.PauseTimeUnit pauseTimeUnit, string value)
        {
            double dblValue;
            switch (pauseTimeUnit)
            {
                case SuiConversionEthernet.PauseTimeUnit.Quanta:
                    dblValue = m_quantaFormatter.GetValue(value);
                    break;
                case SuiConversionEthernet.PauseTimeUnit.s:
                    dblValue = m_secondFormatter.GetValue(value);
                    break;
                default:
                    throw new System.NotImplementedException("Invalid length unit type.");
            }

            if (m_validationMethod != null)
            {
                using (new LockingMechanism(this))
                {
                    m_validationMethod(dblValue);
                }
            }
        }

        /// <summary>
        /// Same pattern as GetValue, reading the lower bound through m_minGetter; GetMax below does
        /// the same with m_maxGetter.
        /// </summary>
        string IPauseTimeModelElement.GetMin(SuiConversionEthernet.PauseTimeUnit pauseTimeUnit)
        {
            IPauseTime container;
            using (new LockingMechanism(this))
            {
                container = m_minGetter();
            }
            return GetValueFromContainer(pauseTimeUnit, container);
        }

        string IPauseTimeModelElement.GetMax(SuiConversionEthernet.PauseTimeUnit pauseTimeUnit)
        {
            IPauseTime container;
            using (new LockingMechanism(this))
            {
                container = m_maxGetter();
            }
            return GetValueFromContainer(pauseTimeUnit, container);
        }
    }
}
