/*
 * Exposes the transmit-side external Ethernet configuration of a report as a read-only view over
 * an XmlDocument. The constructor hands the base the caller's path with /Configuration appended.
 * Each getter appends its own element name and the base's VALUE suffix to XPath, then reads one
 * enum value. Every setter and both GetAvailable methods throw QueryException, so callers can read
 * the two stored settings but cannot list alternatives or change them here.
 */
using System.Windows.Forms;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalEthernetConfigurationTx : QueryBaseConfiguration, IExternalEthernetConfigurationTx
    {
        /// <summary>
        /// Path segments used in two steps: the constructor appends the configuration node, then
        /// each property appends its own child element.
        /// </summary>
        static private string EXTERNAL_ETHERNET_CONFIG_TX = "/Configuration";
        static private string SIGNAL_INTERFACE = "/SignalInterface";       
        static private string SIGNAL_RATE = "/SignalRate";               
               
        //service methods
        internal QueryExternalEthernetConfigurationTx(XmlDocument inputData, string xPath):base(inputData, xPath + EXTERNAL_ETHERNET_CONFIG_TX)
        {
        }        
        /// <summary>
        /// No list of interfaces is built from the document; this interface member throws
        /// QueryException every time it is called.
        /// </summary>
        public ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces()
        {
            QueryException e = new QueryException("QueryExternalEthernetConfigurationTx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableSignalInterfaces");
            throw e;
        }

        public EExternalEthernetSignalInterface SignalInterface
        {
            get
            {
                // With caller path /Port this reads /Port/Configuration/SignalInterface plus
                // VALUE. The cast from int is unchecked, so a number no enum member has still
                // comes back without error.
                int val = GetSingleXmlEnumValue(XPath + SIGNAL_INTERFACE + VALUE, typeof(EExternalEthernetSignalInterface));
                return (EExternalEthernetSignalInterface) val;
            }
            set
            {
                // Writes are refused with QueryException, so the XML behind this object is never
                // changed through it.
                QueryException e = new QueryException("QueryExternalEthernetConfigurationTx",
                                                       "The specify fonction are not suppesed to be called  : SignalInterface");
                throw e;
            }
        }

        public EExternalEthernetSignalRate SignalRate
        {
            get
            {
                // Same path pattern as SignalInterface, ending in /SignalRate, with the same
                // unchecked cast to the enum.
                int val = GetSingleXmlEnumValue(XPath + SIGNAL_RATE + VALUE, typeof(EExternalEthernetSignalRate));
                return (EExternalEthernetSignalRate)val;
            }
            set
            {
                QueryException e = new QueryException("QueryExternalEthernetConfigurationTx",
                                                       "The specify fonction are not suppesed to be called  : SignalRate");
                throw e;
            }
        }
        public ComExternalEthernetSignalRateList GetAvailableSignalRates()
        {
            QueryException e = new QueryException("QueryExternalEthernetConfigurationTx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableSignalRates");
            throw e;
        }
    }
}
