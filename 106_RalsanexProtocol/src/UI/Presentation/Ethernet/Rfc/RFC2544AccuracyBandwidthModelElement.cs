/*
 * Turns a bandwidth rate into display text. The requested unit chooses which figure to use and,
 * for bit rates, the port speed chooses the number of decimals. The base class's shared formatters
 * produce the string.
 */
using System;
using System.Data;
using System.Text;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.UI.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.UI.Presentation.Ethernet.Rfc
{
    public class RFC2544AccuracyBandwidthModelElement : BandwidthModelElement
    {
        public RFC2544AccuracyBandwidthModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {
        }

        /// <summary>
        /// Percent and fps both go through m_percentFormatter. Bit rates divide Bps into mega or
        /// giga units after setting m_bpsFormatter's decimals, and that setting stays on the shared
        /// formatter until the next call changes it.
        /// </summary>
        protected override string GetValueFromContainer(PortSpeed speed,
                BandwidthRateUnit bandwidthRateUnit, IBandwidthRate containerRate)
        {
            switch (bandwidthRateUnit) //switch enum and use switch statement to adjust formatter and return value
            {
                case BandwidthRateUnit.Percent:
                    return m_percentFormatter.GetString(containerRate.Percent);

                case BandwidthRateUnit.fps:
                    return m_percentFormatter.GetString(containerRate.Fps);

                case BandwidthRateUnit.Mbps:
                    // 10 Mbps keeps 2 decimals, 100 Mbps keeps 1, and any other speed keeps 0. For
                    // example, 9,876,543 bps on a 10 Mbps port is passed as 9.876543 with
                    // MaxDisplayDecimal 2.
                    switch (speed)
                    {
                        case PortSpeed.Speed10Mbps:
                            m_bpsFormatter.MaxDisplayDecimal = 2;
                            break;
                        case PortSpeed.Speed100Mbps:
                            m_bpsFormatter.MaxDisplayDecimal = 1;
                            break;
                        default:
                            m_bpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return m_bpsFormatter.GetString(containerRate.Bps / Math.Pow(10.0, 6.0));

                case BandwidthRateUnit.Gbps:
                    // 10 Gbps and 10 Gbps WAN keep 2 decimals, 1 Gbps keeps 3, and any other speed
                    // keeps 0. For example, 987,654,321 bps on a 1 Gbps port becomes 0.987654321
                    // with MaxDisplayDecimal 3.
                    switch (speed)
                    {
                        case PortSpeed.Speed10Gbps:
                        case PortSpeed.Speed10GbpsWan:
                            m_bpsFormatter.MaxDisplayDecimal = 2;
                            break;
                        case PortSpeed.Speed1Gbps:
                            m_bpsFormatter.MaxDisplayDecimal = 3;
                            break;
                        default:
                            m_bpsFormatter.MaxDisplayDecimal = 0;
                            break;
                    }
                    return m_bpsFormatter.GetString(containerRate.Bps / Math.Pow(10.0, 9.0));

                // Any unit other than these four throws NotImplementedException.
                default:
                    throw new NotImplementedException("Invalid maximum rate unit type.");
            }
        }
    }
}
