/*
 * Presents a bandwidth rate as text and accepts edits to it, linking callbacks supplied by the
 * host to string display. The host wires in getter callbacks for the current, minimum and maximum
 * rate, plus a validation callback. Each getter runs inside a LockingMechanism scope on this
 * element. The returned IBandwidthRate is then formatted outside that scope by
 * GetValueFromContainer, according to the requested unit and port speed. SetValue runs the other
 * way: it parses text into a number in percent or bits per second and hands it to the validation
 * callback under the same scope.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation.Ethernet;

//required for the compatibility framework
#pragma warning disable 0436

namespace Ralsanex.Protocol.Design.Presentation {
    public class BandwidthModelElement : ModelElement, IBandwidthModelElement {
        /// <summary>
        /// GetMax, GetMin and GetValue each invoke one of these getters without a null check, so
        /// the getter a method uses must be set before that method is called.
        /// </summary>
        protected GetValueCallback<IBandwidthRate> m_maxGetter;
        protected GetValueCallback<IBandwidthRate> m_minGetter;
        /// <summary>
        /// Receives the parsed unit and value from SetValue; when this is null, SetValue parses the
        /// text and then does nothing more.
        /// </summary>
        protected BandwidthMethodCallback m_validationMethod;
        protected GetValueCallback<IBandwidthRate> m_valueGetter;

        /// <summary>
        /// Shared by every Mbps and Gbps conversion, and GetValueFromContainer rewrites its
        /// MaxDisplayDecimal on each such call, so its decimal setting reflects the last port speed
        /// formatted.
        /// </summary>
        protected readonly DoubleFormatter m_bpsFormatter = new DoubleFormatter();

        protected DoubleFormatter m_percentFormatter = new DoubleFormatter();

        public BandwidthModelElement(SharedAccessKey accessKey) : base(true, accessKey) { }

        /// <summary>
        /// Write-only; replaces the formatter used for Percent and fps output and for parsing
        /// Percent input.
        /// </summary>
        public DoubleFormatter PercentFormatter {
            set { m_percentFormatter = value; }
        }

        #region IBandwidthModelElement Members

        public BandwidthMethodCallback BandwidthValidationMethod {
            get { return m_validationMethod; }
            set { m_validationMethod = value; }
        }

        public GetValueCallback<IBandwidthRate> MaxGetterCallback {
            get { return m_maxGetter; }
            set { m_maxGetter = value; }
        }

        public GetValueCallback<IBandwidthRate> MinGetterCallback {
            get { return m_minGetter; }
            set { m_minGetter = value; }
        }

        public GetValueCallback<IBandwidthRate> ValueGetterCallback {
            get { return m_valueGetter; }
            set { m_valueGetter = value; }
        }

        /// <summary>
        /// Picks the field of the rate container that matches the unit and formats it; Bps is
        /// divided by 1e6 or 1e9, so 2,500,000 bps shown in Mbps is formatted from 2.5.
        /// </summary>
        protected virtual string GetValueFromContainer(SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit, IBandwidthRate containerRate) {
            switch (bandwidthRateUnit) {
                case SuiConversion.BandwidthRateUnit.Percent:
                    return m_percentFormatter.GetString(containerRate.Percent);
                case SuiConversion.BandwidthRateUnit.fps:
                    return m_percentFormatter.GetString(containerRate.Fps);
                case SuiConversion.BandwidthRateUnit.Mbps:
                    // The listed port speeds allow up to three display decimals and any other
                    // speed allows none, e.g. 1,250,000 bps at Speed1Gbps is formatted from 1.25
                    // with three decimals allowed.
                    switch (speed) {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            m_bpsFormatter.MaxDisplayDecimal = 3;
                            break;

                        default:
                            m_bpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return m_bpsFormatter.GetString(containerRate.Bps / 1e6);
                case SuiConversion.BandwidthRateUnit.Gbps:
                    switch (speed) {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            m_bpsFormatter.MaxDisplayDecimal = 3;
                            break;

                        default:
                            m_bpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return m_bpsFormatter.GetString(containerRate.Bps / 1e9);
                // Any unit without a case here throws instead of returning text.
                default:
                    throw new NotImplementedException("Invalid maximum rate unit type.");
            }
        }

        string IBandwidthModelElement.GetValue(SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit) {
            IBandwidthRate result;
            // Only the callback runs inside the locking scope; formatting happens after the scope
            // is disposed.
            using (new LockingMechanism(this)) {
                result = m_valueGetter();
            }

            return GetValueFromContainer(speed, bandwidthRateUnit, result);
        }

        void IBandwidthModelElement.SetValue(SuiConversion.BandwidthRateUnit unit, string stringValue) {
            double newDoubleValue;
            EBandwidthRate newDoubleUnit;

            // Percent input stays a percentage, while Mbps and Gbps input is scaled to bits per
            // second, so "2.5" entered in Gbps reaches the validator as 2,500,000,000 with
            // BandwidthRateBps. The fps unit has no case here and reaches the default throw.
            switch (unit) {
                case SuiConversion.BandwidthRateUnit.Percent:
                    newDoubleUnit = EBandwidthRate.BandwidthRatePercent;
                    newDoubleValue = m_percentFormatter.GetValue(stringValue);
                    break;
                case SuiConversion.BandwidthRateUnit.Mbps:
                    newDoubleUnit = EBandwidthRate.BandwidthRateBps;
                    newDoubleValue = m_bpsFormatter.GetValue(stringValue) * 1e6;
                    break;
                case SuiConversion.BandwidthRateUnit.Gbps:
                    newDoubleUnit = EBandwidthRate.BandwidthRateBps;
                    newDoubleValue = m_bpsFormatter.GetValue(stringValue) * 1e9;
                    break;

                default:
                    throw new NotImplementedException("Invalid maximum rate unit type.");
            }

            // This method stores nothing itself; the validation callback is the only destination
            // of the parsed value.
            if (m_validationMethod != null) {
                using (new LockingMechanism(this)) {
                    m_validationMethod(newDoubleUnit, newDoubleValue);
                }
            }
        }

        string IBandwidthModelElement.GetMin(SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit) {
            IBandwidthRate result;
            using (new LockingMechanism(this)) {
                result = m_minGetter();
            }

            return GetValueFromContainer(speed, bandwidthRateUnit, result);
        }

        string IBandwidthModelElement.GetMax(SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit) {
            IBandwidthRate result;
            using (new LockingMechanism(this)) {
                result = m_maxGetter();
            }

            return GetValueFromContainer(speed, bandwidthRateUnit, result);
        }

        #endregion
    }
}
