/*
 * Exposes the transmit-side line coding and LBO setting of an electrical connector as read-only
 * values from the Configuration node of a report XML document. Each getter builds the XPath as
 * parent + "/Configuration" + leaf + VALUE and casts the base helper's int result to the matching
 * enum. The setters and both list methods throw QueryException.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryElectricalConnectorConfigurationTx : QueryBaseConfiguration,
        IElectricalConnectorConfigurationTx
    {
        /// <summary>
        /// Added once in the constructor. The leaf constants declared further down are appended to
        /// the resulting XPath.
        /// </summary>
        private const string ConfigurationPath = "/Configuration";

        // ctor        
        internal QueryElectricalConnectorConfigurationTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + ConfigurationPath)
        {
        }

        /// <summary>
        /// Leaf read by the LineCoding getter and interpreted as an ELineCoding.
        /// </summary>
        private const string LineCodingPath = "/LineCoding";

        public ELineCoding LineCoding
        {
            get
            {
                int lineCoding = 0;
                // Example: with parent path P, this reads P + "/Configuration/LineCoding" + VALUE.
                lineCoding = GetSingleXmlEnumValue(XPath + LineCodingPath + VALUE, typeof (ELineCoding));

                return (ELineCoding) lineCoding;
            }
            set
            {
                QueryException exception = new QueryException(
                    "QueryElectricalConnectorConfigurationTx",
                    "The specify fonction are not suppesed to be called  : LineCoding");

                throw exception;
            }
        }

        /// <summary>
        /// Leaf read by the Lbo getter. With parent path P, the value comes from P +
        /// "/Configuration/Lbo" + VALUE and is cast to ELbo.
        /// </summary>
        private const string LboPath = "/Lbo";

        public ELbo Lbo
        {
            get
            {
                int lbo = 0;
                lbo = GetSingleXmlEnumValue(XPath + LboPath + VALUE, typeof (ELbo));

                return (ELbo) lbo;
            }
            set
            {
                QueryException exception = new QueryException(
                    "QueryElectricalConnectorConfigurationTx",
                    "The specify fonction are not suppesed to be called  : Lbo");

                throw exception;
            }
        }


        /// <summary>
        /// A report stores only the chosen LBO, not the set of choices, so both list methods throw.
        /// </summary>
        public ComLboList GetAvailableLbos()
        {
            QueryException exception = new QueryException(
                "QueryElectricalConnectorConfigurationTx",
                "The specify fonction are not suppesed to be called  : GetAvailableLbos");

            throw exception;
        }


        public ComLineCodingList GetAvailableLineCodings()
        {
            QueryException exception = new QueryException(
                "QueryElectricalConnectorConfigurationTx",
                "The specify fonction are not suppesed to be called  : GetAvailableLineCodings");

            throw exception;
        }
    }
}
