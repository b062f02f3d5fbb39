/*
 * Lets the user view and set the latency threshold used for threshold injection, in a chosen time
 * unit. The current, minimum and maximum values are read through callbacks that return seconds.
 * Each read scales the value to the requested unit under a LockingMechanism, and the string forms
 * pass through a per-unit formatter. Setting parses text with the same formatter, divides back to
 * seconds and hands the value to the validation callback, which is the only outgoing call made
 * with a new threshold. The last value passed is cached so that repeats can be suppressed.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    using Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Presentation;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.ExpertMode.Presentation;

    public class Rfc2544LatencyThresholdInjectionModelElement : ModelElement, IThresholdInjectionModelElement<PortSpeed, RfcLatencyResultsUnits>, ISettableModelElement
    {
        private GetThresholdValueCallback<double> m_getThresholdValueCallback;
        private IValueFormatter<double>[] m_lstFormatter;
        private GetThresholdValueCallback<double> m_getThresholdMinValueCallback;
        private GetThresholdValueCallback<double> m_getThresholdMaxValueCallback;
        /// <summary>
        /// Holds the last value sent to validation, in seconds; it starts as NaN, so the first real
        /// value always counts as different.
        /// </summary>
        private double m_resultValue = double.NaN;
        protected ValidationMethodCallback m_validationMethod;
        /// <summary>
        /// The formatter array is sized to the number of unit values; indexing by (int)unit assumes
        /// each unit's integer value falls inside that range.
        /// </summary>
        private readonly int NumberOfUnit = System.Enum.GetValues(typeof(RfcLatencyResultsUnits)).Length;


        public Rfc2544LatencyThresholdInjectionModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
            this.InitializeFormatter();
        }

        /// <summary>
        /// Uses the base class's parameterless constructor, but still builds the formatters, so the
        /// string methods work either way.
        /// </summary>
        public Rfc2544LatencyThresholdInjectionModelElement()
        {
            this.InitializeFormatter();
        }


        #region IThresholdInjectionModelElement Members

        public GetThresholdValueCallback<double> GetThresholdValueCallback
        {
            get
            {
                return m_getThresholdValueCallback;
            }
            set
            {
                m_getThresholdValueCallback = value;
            }
        }

        public GetThresholdValueCallback<double> GetThresholdMinValueCallback
        {
            get
            {
                return m_getThresholdMinValueCallback;
            }
            set
            {
                m_getThresholdMinValueCallback = value;
            }
        }

        public GetThresholdValueCallback<double> GetThresholdMaxValueCallback
        {
            get
            {
                return m_getThresholdMaxValueCallback;
            }
            set
            {
                m_getThresholdMaxValueCallback = value;
            }
        }
        #endregion
       
        private void InitializeFormatter()
        {
            m_lstFormatter = new IValueFormatter<double>[NumberOfUnit];
            m_lstFormatter[(int)RfcLatencyResultsUnits.s] = new DoubleFormatter(8);
            m_lstFormatter[(int)RfcLatencyResultsUnits.ms] = new DoubleFormatter(5);
            m_lstFormatter[(int)RfcLatencyResultsUnits.µs] = new DoubleFormatter(2);
            // The ns slot uses the formatter's default settings instead of an explicit argument.
            m_lstFormatter[(int)RfcLatencyResultsUnits.ns] = new DoubleFormatter();

        }

        /// <summary>
        /// Scales and formats with the same unit. Example: a callback value of 0.000015 s requested
        /// in µs becomes 15 before formatting.
        /// </summary>
        public string GetValue(PortSpeed portSpeed, RfcLatencyResultsUnits unit)
        {
            return m_lstFormatter[(int)unit].GetString(GetValueTyped(portSpeed, unit));
        }

        public double GetValueTyped(PortSpeed portSpeed, RfcLatencyResultsUnits unit)
        {
            double valueInSui = 0;
            using (new LockingMechanism(this))
            {
                valueInSui = ConvertThresholValueFormInstrumentToSui(portSpeed, unit,
                                                                     m_getThresholdValueCallback());
            }
            return valueInSui;
        }

        /// <summary>
        /// Reverse of GetValue: the unit's formatter parses the text into a number, then
        /// SetValueTyped converts it to seconds.
        /// </summary>
        public void SetValue(RfcLatencyResultsUnits unit, string thresholdValue)
        {
            SetValueTyped(unit, m_lstFormatter[(int)unit].GetValue(thresholdValue));
        }

        /// <summary>
        /// Divides by the unit factor so the stored and validated value is in seconds. Example: 250
        /// in µs becomes 0.00025 s before validation.
        /// </summary>
        public void SetValueTyped(RfcLatencyResultsUnits unit, double thresholdValue)
        {
            using (new LockingMechanism(this))
            {
                System.Decimal number = System.Convert.ToDecimal(thresholdValue);

                switch (unit)
                {
                    case RfcLatencyResultsUnits.ms:
                        thresholdValue = thresholdValue / 1000;
                        break;
                    case RfcLatencyResultsUnits.µs:
                        thresholdValue = thresholdValue / 1000000;
                        break;
                    case RfcLatencyResultsUnits.ns:
                        thresholdValue = thresholdValue / 1000000000;
                        break;
                    case RfcLatencyResultsUnits.s:
                        break;
                    default:
                        break;
                }
                // With external get disabled, validation runs only when the value differs from the
                // last one cached; with it enabled, every set is validated, even a repeat.
                if (!ExternalGetEnabled)
                {
                    if (!thresholdValue.Equals(m_resultValue))
                    {
                        ValueValidationMethod(this, new SetterArgs<double>(thresholdValue));
                    }
                }
                else
                {
                    ValueValidationMethod(this, new SetterArgs<double>(thresholdValue));
                }

                // Reached only if validation returns normally, so a value whose validation throws
                // is not cached and will be validated again when set next time.
                m_resultValue = thresholdValue;
            }
        }

        public string GetValueMin(PortSpeed portSpeed, RfcLatencyResultsUnits unit)
        {
            return m_lstFormatter[(int)unit].GetString(GetValueMinTyped(portSpeed, unit));
        }

        public double GetValueMinTyped(PortSpeed portSpeed, RfcLatencyResultsUnits unit)
        {
            double valueInSui = 0;
            using (new LockingMechanism(this))
            {
                valueInSui = ConvertThresholValueFormInstrumentToSui(portSpeed, unit,
                                                                     m_getThresholdMinValueCallback());
            }
            return valueInSui;
        }

        public string GetValueMax(PortSpeed portSpeed, RfcLatencyResultsUnits unit)
        {
            return m_lstFormatter[(int)unit].GetString(GetValueMaxTyped(portSpeed, unit));
        }

        public double GetValueMaxTyped(PortSpeed portSpeed, RfcLatencyResultsUnits unit)
        {
            double valueInSui = 0;
            using (new LockingMechanism(this))
            {
                valueInSui = ConvertThresholValueFormInstrumentToSui(portSpeed, unit,
                                                                     m_getThresholdMaxValueCallback());
            }
            return valueInSui;
        }

        /// <summary>
        /// Converts seconds to the requested unit by multiplication, the inverse of the division in
        /// SetValueTyped; portSpeed does not affect the result.
        /// </summary>
        private double ConvertThresholValueFormInstrumentToSui(PortSpeed portSpeed, RfcLatencyResultsUnits unit,
                                                               double threshold)
        {
            double temp = threshold;
            switch (unit)
            {
                case RfcLatencyResultsUnits.ms:
                    temp = temp * 1000;
                    break;
                case RfcLatencyResultsUnits.µs:
                    temp = temp * 1000000;
                    break;
                case RfcLatencyResultsUnits.ns:
                    temp = temp * 1000000000;
                    break; 
                case RfcLatencyResultsUnits.s:
                    break;
                default:
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Must be assigned before SetValue or SetValueTyped, because SetValueTyped invokes it
        /// directly.
        /// </summary>
        public ValidationMethodCallback ValueValidationMethod
        {
            get
            {
                return m_validationMethod;
            }
            set
            {
                m_validationMethod = value;
            }
        }
    }
}
