/*
 * Presents the receive-side GFP channel configuration of a report XmlDocument as a read-only
 * object rooted at /Configuration under the caller's path. Two getters read bool flags through
 * GetSingleXmlBoolValue, and one reads Cid through GetSingleXmlIntValue. Each appends its element
 * name and the base's VALUE suffix to XPath. Every setter throws QueryException, so the stored
 * values can be read but not changed here.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using System.Windows.Forms;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpChannelConfigurationRx : QueryBaseConfiguration, IGfpChannelConfigurationRx
    {
        /// <summary>
        /// The constructor appends GFP_SIGNAL_CONFIG_RX to the caller's path; the other three
        /// constants name the children read by the properties.
        /// </summary>
        static private string GFP_SIGNAL_CONFIG_RX = "/Configuration";
        static private string CID = "/Cid";
        static private string CLIENT_DATA_PFI_GEN_STATUS = "/ClientDataPfiGenerationStatus";
        static private string CLIENT_MGT_PFI_GEN_STATUS = "/ClientMgtPfiGenerationStatus";
               
        internal QueryGfpChannelConfigurationRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + GFP_SIGNAL_CONFIG_RX)
        {
        }

        public bool ClientMgtPfiGenerationStatus
        {
            get
            {
                // With caller path /Chan this reads
                // /Chan/Configuration/ClientMgtPfiGenerationStatus plus VALUE as a bool.
                return GetSingleXmlBoolValue(XPath + CLIENT_MGT_PFI_GEN_STATUS + VALUE);
            }
            set
            {
                // All three setters throw QueryException instead of writing, so the XML is only
                // read through this object.
                QueryException e = new QueryException("QueryGfpChannelConfigurationRx",
                                       "The specify fonction are not suppesed to be called  : ClientMgtPfiGenerationStatus");
                throw e;
            }
        }

        public bool ClientDataPfiGenerationStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + CLIENT_DATA_PFI_GEN_STATUS + VALUE);
            }
            set
            {
                QueryException e = new QueryException("QueryGfpChannelConfigurationRx",
                                       "The specify fonction are not suppesed to be called  : ClientDataPfiGenerationStatus");
                throw e;
            }
        }
        public int Cid
        {
            get
            {                
                // Cid is read as an int with no enum cast; no range check is made here.
                return GetSingleXmlIntValue(XPath + CID + VALUE);
            }
            set
            {
                QueryException e = new QueryException("QueryGfpChannelConfigurationRx",
                                       "The specify fonction are not suppesed to be called  : Cid");
                throw e;
            }
        }
    }
}
