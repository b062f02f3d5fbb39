/*
 * Exposes an instrument-held bandwidth threshold, and its minimum and maximum, in any
 * BandwidthRateUnit the caller picks. Reads call a caller-supplied callback for the raw value,
 * convert it from bps into the requested unit, and, for the string forms, format it with that
 * unit's DoubleFormatter. Writes go the other way: the value is parsed or taken as a double,
 * converted to bps, handed to ValueValidationMethod, and cached in m_resultValue. Every read and
 * write runs inside a LockingMechanism scope on this instance. The callbacks and the validation
 * method must be assigned before the matching reads or writes are made.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.ExpertMode.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544ThresholdInjectionModelElement : ModelElement, 
        IThresholdInjectionModelElement<SuiConversionEthernet.PortSpeed, SuiConversion.BandwidthRateUnit>, ISettableModelElement
    {
        #region Members

        /// <summary>
        /// Supplies the current threshold in bps; it is called on every GetValue or GetValueTyped,
        /// not cached.
        /// </summary>
        private GetThresholdValueCallback<double> m_getThresholdValueCallback;
        /// <summary>
        /// One formatter per BandwidthRateUnit, indexed by the enum's integer value, so the array
        /// length follows the enum's member count.
        /// </summary>
        private DoubleFormatter[] m_lstFormatter;
        private GetThresholdValueCallback<double> m_getThresholdMinValueCallback;
        private GetThresholdValueCallback<double> m_getThresholdMaxValueCallback;
        /// <summary>
        /// The last value passed through SetValueTyped, in bps; NaN until the first set, so the
        /// first non-NaN set always differs from it.
        /// </summary>
        private double m_resultValue = double.NaN;
        /// <summary>
        /// Invoked with the converted bps value on each accepted set; it is protected, so derived
        /// classes can reach it directly.
        /// </summary>
        protected ValidationMethodCallback m_validationMethod;
        /// <summary>
        /// Member count of BandwidthRateUnit, read once per instance and used to size
        /// m_lstFormatter.
        /// </summary>
        private readonly int NumberOfUnit = Enum.GetValues(typeof(SuiConversion.BandwidthRateUnit)).Length;

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors fill m_lstFormatter, since every Get and Set method indexes it by
        /// unit.
        /// </summary>
        public Rfc2544ThresholdInjectionModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
            InitializeFormatter();
        }

        public Rfc2544ThresholdInjectionModelElement():base()
        {
            InitializeFormatter();
        }

        #endregion

        #region Public Access Method

        public GetThresholdValueCallback<double> GetThresholdValueCallback
        {
            get { return m_getThresholdValueCallback; }
            set { m_getThresholdValueCallback = value; }
        }

        public GetThresholdValueCallback<double> GetThresholdMinValueCallback
        {
            get { return m_getThresholdMinValueCallback; }
            set { m_getThresholdMinValueCallback = value; }
        }

        public GetThresholdValueCallback<double> GetThresholdMaxValueCallback
        {
            get { return m_getThresholdMaxValueCallback; }
            set { m_getThresholdMaxValueCallback = value; }
        }

        #endregion

        #region PrivateMembers

        /// <summary>
        /// Creates one formatter per index from 0 to 9; any unit value outside the array would
        /// throw IndexOutOfRangeException when a method indexes it.
        /// </summary>
        private void InitializeFormatter()
        {
            m_lstFormatter = new DoubleFormatter[NumberOfUnit];
            // Only the unit whose enum value is 0 gets a DoubleFormatter built with (3, true);
            // every other index uses the default constructor.
            m_lstFormatter[0] = 
                new DoubleFormatter(3, true);
            m_lstFormatter[9] =
                new DoubleFormatter();
            m_lstFormatter[5] = 
                new DoubleFormatter();
            m_lstFormatter[1] =
                new DoubleFormatter();
            m_lstFormatter[8] =
                new DoubleFormatter();
            m_lstFormatter[4] =
                new DoubleFormatter();
            m_lstFormatter[6] =
                new DoubleFormatter();
            m_lstFormatter[2] =
                new DoubleFormatter();
            m_lstFormatter[7] =
                new DoubleFormatter();
            m_lstFormatter[3] =
                new DoubleFormatter();
        }

        #endregion
        #region public members

        /// <summary>
        /// Get the current value of throughput DIRECTLY from the instrument. The value will be already 
        /// convert into the current unit.  
        /// </summary>
        public string GetValue(SuiConversionEthernet.PortSpeed portSpeed, SuiConversion.BandwidthRateUnit unit)
        {
            // The formatter is picked before its argument is evaluated, but the conversion runs
            // before GetString executes, so any MaxDisplayDecimal change the conversion makes
            // already applies to this call's output.
            using (new LockingMechanism(this))
            {
                return m_lstFormatter[(int)unit].GetString(
                    ConvertThresholValueFormInstrumentToSui(portSpeed, unit, m_getThresholdValueCallback()),
                    ConversionType.None);
            }
        }

        /// <summary>
        /// Use this metho to get the value in double type and convert into the required unit.
        /// </summary>
        public double GetValueTyped(SuiConversionEthernet.PortSpeed portSpeed, SuiConversion.BandwidthRateUnit unit)
        {
            // Returns the converted number without formatting, but the conversion still updates
            // the unit's MaxDisplayDecimal, which then affects later string reads for that unit.
            double value = 0;

            using (new LockingMechanism(this))
            {
                value = ConvertThresholValueFormInstrumentToSui(portSpeed, unit,
                                                m_getThresholdValueCallback());
            }

            return value;
        }

        /// <summary>
        /// Set the new value directly into the instrument with auto conversion.
        /// </summary>
        /// <param name="unit">Source unit</param>
        public void SetValue(SuiConversion.BandwidthRateUnit unit, string thresholdValue)
        {
            // The formatter of the source unit parses the text, and the resulting double then
            // takes the same path as SetValueTyped.
            SetValueTyped(unit,m_lstFormatter[(int)unit].GetValue(thresholdValue));
        }

        /// <summary>
        /// Normalizes the incoming value to bps so that m_resultValue and the validation callback
        /// always receive one unit, matching what the read callbacks are assumed to return.
        /// </summary>
        public void SetValueTyped(SuiConversion.BandwidthRateUnit unit, double thresholdValue)
        {
            using (new LockingMechanism(this))
            {
                double newValue = 0;
                // Each listed unit is converted to bps through the RfcUnits member of the same
                // name.
                switch (unit)
                {
                    case SuiConversion.BandwidthRateUnit.Bps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.Bps);
                        break;
                    case SuiConversion.BandwidthRateUnit.Byteps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.Byteps);
                        break;
                    case SuiConversion.BandwidthRateUnit.Gbps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.Gbps);
                        break;
                    case SuiConversion.BandwidthRateUnit.GByteps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.GByteps);
                        break;
                    case SuiConversion.BandwidthRateUnit.Kbps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.Kbps);
                        break;
                    case SuiConversion.BandwidthRateUnit.KByteps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.KByteps);
                        break;
                    case SuiConversion.BandwidthRateUnit.Mbps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.Mbps);
                        
                        break;
                    case SuiConversion.BandwidthRateUnit.MByteps:
                        newValue = SuiConversionEthernet.ConvertThroughputResultFromOtherUnitToBps(thresholdValue,
                                                                                            SuiConversionEthernet.
                                                                                                RfcUnits.MByteps);
                        break;
                        // Any unit not listed is passed through as given, with no conversion.
                        default:
                        newValue = thresholdValue;
                    break;
                }
                // When external get is off, the cached m_resultValue is treated as current, and a
                // repeated value skips validation.
                if (!ExternalGetEnabled)
                {
                    // double.Equals treats NaN as equal to NaN, so a NaN set after the initial NaN
                    // is skipped; setting 5 twice in a row validates only the first time.
                    if (!newValue.Equals(m_resultValue))
                    {
                        ValueValidationMethod(this, new SetterArgs<double>(newValue));
                    }
                }
                else
                {
                    // With external get on, every set is validated, even when it equals the cached
                    // value.
                    ValueValidationMethod(this, new SetterArgs<double>(newValue));
                }
                // Set only after the validation call returns, so an exception thrown by the
                // callback leaves the previous cached value in place.
                m_resultValue = newValue;

            }
        }

        /// <summary>
        /// Same path as GetValue, but the raw value comes from the minimum callback.
        /// </summary>
        public string GetValueMin(SuiConversionEthernet.PortSpeed portSpeed, SuiConversion.BandwidthRateUnit unit)
        {
            using (new LockingMechanism(this))
            {
                return m_lstFormatter[(int)unit].GetString(
                    ConvertThresholValueFormInstrumentToSui(portSpeed, unit, m_getThresholdMinValueCallback()),
                    ConversionType.None);
            }
        }

        /// <summary>
        /// Same as GetValueTyped over the minimum callback, including the formatter side effect for
        /// Gbps and Mbps.
        /// </summary>
        public double GetValueMinTyped(SuiConversionEthernet.PortSpeed portSpeed, SuiConversion.BandwidthRateUnit unit)
        {
            double value = 0;

            using (new LockingMechanism(this))
            {
                value = ConvertThresholValueFormInstrumentToSui(portSpeed, unit,
                                                m_getThresholdMinValueCallback());
            }

            return value;
        }

        /// <summary>
        /// Same path as GetValue, but the raw value comes from the maximum callback.
        /// </summary>
        public string GetValueMax(SuiConversionEthernet.PortSpeed portSpeed, SuiConversion.BandwidthRateUnit unit)
        {
            using (new LockingMechanism(this))
            {
                return m_lstFormatter[(int)unit].GetString(
                    ConvertThresholValueFormInstrumentToSui(portSpeed, unit, m_getThresholdMaxValueCallback()),
                    ConversionType.None);
            }
        }

        /// <summary>
        /// Same as GetValueTyped over the maximum callback, including the formatter side effect for
        /// Gbps and Mbps.
        /// </summary>
        public double GetValueMaxTyped(SuiConversionEthernet.PortSpeed portSpeed, SuiConversion.BandwidthRateUnit unit)
        {
            double value = 0;

            using (new LockingMechanism(this))
            {
                value = ConvertThresholValueFormInstrumentToSui(portSpeed, unit,
                                                m_getThresholdMaxValueCallback());
            }

            return value;
        }

        /// <summary>
        /// Converts a bps value into the requested unit; for Gbps and Mbps it also sets that unit's
        /// formatter precision from the port speed, so the Typed getters change formatter state as
        /// well.
        /// </summary>
        private double ConvertThresholValueFormInstrumentToSui(SuiConversionEthernet.PortSpeed portSpeed, SuiConversion.BandwidthRateUnit unit, double threshold)
        {
            double newValue = threshold;
            switch (unit)
            {
                case SuiConversion.BandwidthRateUnit.Bps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.Bps);
                    break;
                case SuiConversion.BandwidthRateUnit.Byteps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.Byteps);
                    break;
                case SuiConversion.BandwidthRateUnit.Gbps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.Gbps);
                    // Ports of 10 Mbps, 100 Mbps, 1 Gbps, 10 Gbps or 10 Gbps WAN show up to 3
                    // decimals in Gbps, and any other port speed shows 0; for example, Speed1Gbps
                    // yields 3.
                    switch (portSpeed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            m_lstFormatter[(int) unit].MaxDisplayDecimal = 3;
                            break;
                        default:
                            m_lstFormatter[(int)unit].MaxDisplayDecimal = 0;
                            break;
                    }
                    break;
                case SuiConversion.BandwidthRateUnit.GByteps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.GByteps);
                    break;
                case SuiConversion.BandwidthRateUnit.Kbps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.Kbps);
                    break;
                case SuiConversion.BandwidthRateUnit.KByteps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.KByteps);
                    break;
                case SuiConversion.BandwidthRateUnit.Mbps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.Mbps);
                    // Mbps applies the same port-speed rule as Gbps to its own formatter.
                    switch (portSpeed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            m_lstFormatter[(int)unit].MaxDisplayDecimal = 3;
                            break;
                        default:
                            m_lstFormatter[(int)unit].MaxDisplayDecimal = 0;
                            break;
                    }
                    break;
                case SuiConversion.BandwidthRateUnit.MByteps:
                    newValue = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(threshold,
                                                                                        SuiConversionEthernet.RfcUnits.MByteps);
                    break;
                // Units outside the listed cases return the callback value unchanged, still in
                // bps.
                default:
                    newValue = threshold;
                    break;
            }
            return newValue;
        }


        /// <summary>
        /// Must be set before a SetValue or SetValueTyped call reaches a validation branch, because
        /// the delegate is invoked directly.
        /// </summary>
        public ValidationMethodCallback ValueValidationMethod
        {
            get { return m_validationMethod; }
            set { m_validationMethod = value; }
        }

        #endregion
    }
}
