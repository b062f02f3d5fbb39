/*
 * Exposes the transmit F-adapter's discarded-packet counter from an XML report. The constructor
 * appends "/Statistic" to the caller's XPath. GetCounter wraps the document, that path and the
 * counter element name in a new QueryCounter. Nothing is read until that counter is used.
 */
using System.Xml;

using Instrument        = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseObject   = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseObject;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpFAdapterStatisticTx : QueryBaseObject, Instrument.IGfpFAdapterStatisticTx
    {
        private static string GFP_FADAPTER_STATS_TX = "/Statistic";
        private static string COUNTER_DISCARDED_PACKET = "/CounterDiscardedPacket";

        internal QueryGfpFAdapterStatisticTx(
            XmlDocument inputData, string xPath) : base(
            inputData, xPath + GFP_FADAPTER_STATS_TX)
        {
        }

        public Instrument.ICounter GetCounter(Instrument.EGfpFAdapterCounterTypeTx counterType)
        {
            // Only DiscardedPacket is mapped. Any other enum value leaves counterPath empty, and
            // the counter gets only the statistic path.
            string counterPath = "";
            switch (counterType)
            {
                case Instrument.EGfpFAdapterCounterTypeTx.GfpFAdapterCountTypeTxDiscardedPacket:
                    counterPath = COUNTER_DISCARDED_PACKET;
                    break;
            }
            // A new QueryCounter is built on every call, with no caching.
            return new QueryCounter(InputData, XPath, counterPath);
        }
    }
}
