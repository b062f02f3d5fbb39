/*
 * Reads the transmit F-adapter's internal packet size from an XML report. The constructor appends
 * "/Configuration" to the caller's XPath. The getter reads an int at that path +
 * "/InternalPacketSize" + VALUE, and the setter always throws QueryException.
 */
using System.Xml;

using Instrument        = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseObject   = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseObject;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpFAdapterConfigurationTx : QueryBaseConfiguration, Instrument.IGfpFAdapterConfigurationTx
    {
        private static string GFP_FADAPTER_CONFIG_TX = "/Configuration";
        private static string INTERNAL_PACKET_SIZE = "/InternalPacketSize";

        /// <summary>
        /// Example: xPath "/R/Fa" gives "/R/Fa/Configuration" as the base for the packet-size read.
        /// </summary>
        internal QueryGfpFAdapterConfigurationTx(System.Xml.XmlDocument inputData,
            string xPath) : base(
            inputData, xPath + GFP_FADAPTER_CONFIG_TX)
        {
        }

        public int InternalPacketSize
        {
            get { return GetSingleXmlIntValue(XPath + INTERNAL_PACKET_SIZE + VALUE); }
            set
            {
                // A report can only be read, so assigning the packet size always throws.
                QueryException ouch = new QueryException("QueryGfpFAdapterConfigurationTx",
                    "The specify fonction are not suppesed to be called  : InternalPacketSize");
                throw ouch;
            }
        }
    }
}
