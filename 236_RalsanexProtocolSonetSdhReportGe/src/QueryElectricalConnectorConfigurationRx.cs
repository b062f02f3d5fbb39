/*
 * Exposes the receive-side line coding and termination mode of an electrical connector, read from
 * the Configuration node under a caller-supplied XPath. Both getters pass the enum type to the
 * base helper and cast its int result. Methods that would list the available choices throw
 * QueryException, because a report holds only the chosen value.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryElectricalConnectorConfigurationRx : QueryBaseConfiguration, IElectricalConnectorConfigurationRx
    {
        /// <summary>
        /// Appended by the constructor, so the getters' paths are parent + "/Configuration" + leaf
        /// + VALUE.
        /// </summary>
        private const string ELEC_CONN_CONFIG_RX = "/Configuration";

        private const string LINE_CODING = "/LineCoding";
        private const string TERMINATION_MODE = "/TerminationMode";

        // ctor
        internal QueryElectricalConnectorConfigurationRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + ELEC_CONN_CONFIG_RX)
        {
        }

        #region IElectricalConnectorConfigurationRx members


        public ComTerminationModeList GetAvailableTerminationModes()
        {
            // A stored report has no list of selectable termination modes, so this request is
            // refused.
            QueryException exception = new QueryException(
                "QueryElectricalConnectorConfigurationRx",
                "The specify fonction are not suppesed to be called  : GetAvailableTerminationModes");

            throw exception;

        }
        public ETerminationMode TerminationMode
        {
            get
            {
                // Example: with parent path P, the termination mode is read from P +
                // "/Configuration/TerminationMode" + VALUE.
                return (ETerminationMode)GetSingleXmlEnumValue(XPath + TERMINATION_MODE + VALUE, typeof(ETerminationMode));
            }
            set
            {
            }
        }


        public ELineCoding LineCoding
        {
            get
            {
                return (ELineCoding)GetSingleXmlEnumValue(XPath + LINE_CODING + VALUE, typeof(ELineCoding));
            }
            set
            {
                // Changing the line coding is refused in the same way as the list request below.
                QueryException exception = new QueryException(
                   "QueryElectricalConnectorConfigurationRx",
                   "The specify fonction are not suppesed to be called  : GetAvailableLineCodings");

               throw exception;
            }
        }

        public ComLineCodingList GetAvailableLineCodings()
        {            
            QueryException exception = new QueryException(
                "QueryElectricalConnectorConfigurationRx",
                "The specify fonction are not suppesed to be called  : GetAvailableLineCodings");

            throw exception;
    
        }

        #endregion
    }
}
