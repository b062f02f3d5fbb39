/*
 * Exposes transmitted GFP channel counters from an XML report. The constructor appends
 * "/Statistic" to the caller's XPath. GetCounter maps a transmit counter enum value to an element
 * name and wraps the document, this path and that name in a new QueryCounter. Nothing is read
 * until the counter is used.
 */
using System.Xml;

using Instrument            = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseObject       = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseObject;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpChannelStatisticTx : QueryBaseObject, Instrument.IGfpChannelStatisticTx
    {

        /// <summary>
        /// The element names match the ones the receive-side statistics class uses for the same
        /// five counters.
        /// </summary>
        private static string GFP_SIGNAL_STATS_TX   = "/Statistic";
        private static string COUNTER_CLIENT_DATA_FRAME = "/CounterClientDataFrame";
        private static string COUNTER_CLIENT_DATA_BYTE = "/CounterClientDataByte";
        private static string COUNTER_DATA_BYTE = "/CounterDataByte";
        private static string COUNTER_CLIENT_MGT_FRAME = "/CounterClientMgtFrame";
        private static string COUNTER_CLIENT_MGT_BYTE = "/CounterClientMgtByte";
        
        internal QueryGfpChannelStatisticTx(
            XmlDocument inputData, 
            string xPath) : base(inputData, xPath + GFP_SIGNAL_STATS_TX)
        {            
        }

        public Instrument.ICounter GetCounter(Instrument.EGfpChannelCounterTypeTx counterType)
        {
            // Five counter types are mapped; any other value leaves counterPath empty.
            string counterPath = "";
            switch(counterType)
            {
                case Instrument.EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientDataByte:
                    counterPath = COUNTER_CLIENT_DATA_BYTE;
                    break;
                case Instrument.EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientDataFrame:
                    counterPath = COUNTER_CLIENT_DATA_FRAME;
                    break;
                case Instrument.EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientMgtByte:
                    counterPath = COUNTER_CLIENT_MGT_BYTE;
                    break;
                case Instrument.EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientMgtFrame:
                    counterPath = COUNTER_CLIENT_MGT_FRAME;
                    break;
                case Instrument.EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxDataByte:
                    counterPath = COUNTER_DATA_BYTE;
                    break;                
            }

            // A new QueryCounter is created on every call. Example: DataByte gives
            // "/CounterDataByte" under ".../Statistic".
            return new QueryCounter(InputData, XPath, counterPath);            
        }
    }
}
