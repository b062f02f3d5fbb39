/*
 * Formats bandwidth rates from a throughput data history as text. GetThroughputDataHistory fetches
 * the IDataHistory through the value callback under a LockingMechanism. GetValue turns a single
 * IBandwidthRate into a string for the requested unit, with the Mbps decimal setting chosen by
 * port speed.
 */
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Presentation
{
    internal class ThroughputDataHistoryModelElement : ModelElement, IThroughputDataHistoryModelElement
    {
        /// <summary>
        /// Each Mbps request changes this formatter's MaxDisplayDecimal and leaves it set, so Gbps
        /// output uses whatever value the last Mbps call set.
        /// </summary>
        private DoubleFormatter m_bpsFormatter = new DoubleFormatter();
        private DoubleFormatter m_percentFormatter = new DoubleFormatter();
        private GetValueCallback<IDataHistory> m_valueGetter;

        public ThroughputDataHistoryModelElement(SharedAccessKey accessKey)
            : base(true, accessKey)
        {
        }


        public DoubleFormatter BpsFormatter
        {
            set { m_bpsFormatter = value; }
        }

        public DoubleFormatter PercentFormatter
        {
            set { m_percentFormatter = value; }
        }

        public GetValueCallback<IDataHistory> ValueGetterCallback
        {
            get { return m_valueGetter; }
            set { m_valueGetter = value; }
        }

        /// <summary>
        /// Percent and fps both go through the percent formatter. Mbps divides Bps by 1,000,000:
        /// 123,456,789 bps gives 123.456789, formatted with MaxDisplayDecimal 3 at 1 Gbps or slower
        /// and 0 at Speed10Gbps, Speed10GbpsWan or SpeedAuto. Gbps divides by 1,000,000,000, and
        /// other units throw NotImplementedException.
        /// </summary>
        private string GetValueFromContainer(
            IBandwidthRate containerRate, SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            switch (bandwidthRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    return m_percentFormatter.GetString(containerRate.Percent);
                case SuiConversion.BandwidthRateUnit.fps:
                    return m_percentFormatter.GetString(containerRate.Fps);
                case SuiConversion.BandwidthRateUnit.Mbps:
                    switch (speed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                            m_bpsFormatter.MaxDisplayDecimal = 3;
                            break;
                        default:
                            m_bpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return m_bpsFormatter.GetString(containerRate.Bps / (1000.0 * 1000.0));
                case SuiConversion.BandwidthRateUnit.Gbps:
                    return m_bpsFormatter.GetString(containerRate.Bps / (1000.0 * 1000.0 * 1000.0));
                default:
                    throw new System.NotImplementedException("Invalid maximum rate unit type.");
            }
        }

        /// <summary>
        /// Only the callback call is locked; a null callback throws NullReferenceException.
        /// </summary>
        public IDataHistory GetThroughputDataHistory()
        {
            IDataHistory container;
            using (new LockingMechanism(this))
            {
                container = m_valueGetter();
            }
            return container;
        }

        /// <summary>
        /// Takes the rate directly, so it needs no callback and no lock.
        /// </summary>
        public string GetValue(IBandwidthRate containerRate, SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            return GetValueFromContainer(containerRate, speed, bandwidthRateUnit);
        }
    }
}
