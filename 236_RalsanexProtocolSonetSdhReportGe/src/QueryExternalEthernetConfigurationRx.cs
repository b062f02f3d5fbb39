/*
 * Exposes the receive-side signal interface and signal rate of an external Ethernet port, read
 * from the Configuration node of a report XML document. Each getter reads parent +
 * "/Configuration" + leaf + VALUE and casts the helper's int result to its enum. The setters and
 * the GetAvailable methods throw, so this configuration can only be read.
 */
using System.Xml;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Design.ReportGenerator;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalEthernetConfigurationRx : QueryBaseConfiguration,
        IExternalEthernetConfigurationRx
    {
        /// <summary>
        /// Added by the constructor. SIGNAL_INTERFACE and SIGNAL_RATE are then appended to the
        /// resulting XPath.
        /// </summary>
        private static string EXTERNAL_ETHERNET_CONFIG_RX = "/Configuration";

        private static string SIGNAL_INTERFACE = "/SignalInterface";
        private static string SIGNAL_RATE = "/SignalRate";


        internal QueryExternalEthernetConfigurationRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + EXTERNAL_ETHERNET_CONFIG_RX)
        {
        }

        public ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces()
        {
            QueryException exception = new QueryException(
                "QueryExternalEthernetConfigurationRx",
                "The specify fonction are not suppesed to be called  : GetAvailableSignalInterfaces");

            throw exception;
        }
        public EExternalEthernetSignalInterface SignalInterface
        {
            get
            {
                // Example: with parent path P, the interface is read from P +
                // "/Configuration/SignalInterface" + VALUE and passed to the helper with the
                // EExternalEthernetSignalInterface type.
                int signalInterface = GetSingleXmlEnumValue(XPath + SIGNAL_INTERFACE + VALUE,
                    typeof(EExternalEthernetSignalInterface));

                return (EExternalEthernetSignalInterface)signalInterface;
            }
            set
            {
                QueryException exception = new QueryException(
                     "QueryExternalEthernetConfigurationRx",
                     "The specify fonction are not suppesed to be called  : SignalInterface");

                throw exception;
            }
        }

        public EExternalEthernetSignalRate SignalRate
        {
            get
            {
                // The signal rate is read the same way, from the SignalRate leaf as an
                // EExternalEthernetSignalRate.
                int signalRate = GetSingleXmlEnumValue(XPath + SIGNAL_RATE + VALUE,
                    typeof(EExternalEthernetSignalRate));

                return (EExternalEthernetSignalRate)signalRate;
            }
            set
            {
                QueryException exception = new QueryException(
                     "QueryExternalEthernetConfigurationRx",
                     "The specify fonction are not suppesed to be called  : SignalRate");

                throw exception;
            }
        }
        public ComExternalEthernetSignalRateList GetAvailableSignalRates()
        {
            // Unlike the other refusals in this class, this one throws ReportGenerationException
            // with the source "QueryBaseObject", so handlers written only for QueryException see a
            // different type here.
            ReportGenerationException exception = new ReportGenerationException(
               "QueryBaseObject",
               "The specify fonction are not suppesed to be called  : GetAvailableSignalRates");

            throw exception;
        }
    }
}
