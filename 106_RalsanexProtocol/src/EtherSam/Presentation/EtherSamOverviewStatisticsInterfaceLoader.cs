/*
 * Acquires three SAT statistics objects from the instrument for the overview statistics page and
 * exposes them through publicly read-only properties. OnGetInterfaces fills all three.
 * OnReleaseInterfaces returns each non-null one through BaseObject.ReleaseInstance and then clears
 * its property, so the properties read null before loading and after release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Sat.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamOverviewStatisticsInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamOverviewStatisticsInterfaceLoader, IInterfaceLoader<ProtocolInstrument>
    {
        public ISatGlobalStatisticTx SatGlobalStatisticTxInstance { get; private set; }

        public ISatGlobalStatisticRx SatGlobalStatisticRxInstance { get; private set; }

        public ISatBandwidthsStatistic SatBandwidthsStatisticInstance { get; private set; }

        protected override void OnGetInterfaces()
        {
            // The transmit statistic takes no port, while the receive and bandwidth statistics are
            // fixed to PortNumber1.
            SatGlobalStatisticTxInstance = SatGlobalStatisticTx.GetInstance(Instrument);
            SatGlobalStatisticRxInstance = SatGlobalStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            SatBandwidthsStatisticInstance = SatBandwidthsStatistic.GetInstance(FilterPortNumber.PortNumber1, Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // Each object is checked before release and nulled after it, so releasing twice, or
            // before any load, does nothing.
            if (SatGlobalStatisticTxInstance != null)
            {
                BaseObject.ReleaseInstance((BaseObject)SatGlobalStatisticTxInstance);
                SatGlobalStatisticTxInstance = null;
            }

            if (SatGlobalStatisticRxInstance != null)
            {
                BaseObject.ReleaseInstance((BaseObject)SatGlobalStatisticRxInstance);
                SatGlobalStatisticRxInstance = null;
            }

            if (SatBandwidthsStatisticInstance != null)
            {
                BaseObject.ReleaseInstance((BaseObject)SatBandwidthsStatisticInstance);
                SatBandwidthsStatisticInstance = null;
            }
        }
    }
}
