/*
 * Presents the receive-side external timing configuration stored in a report XmlDocument as a
 * read-only object. The constructor nests three segments under the caller's path. Each getter adds
 * its own element and the base's VALUE suffix to XPath, reads an int through GetSingleXmlEnumValue
 * with the enum type, and casts it. Setters and the GetAvailable methods use no data; each throws
 * QueryException. The object therefore reports the four stored settings but offers no choice lists
 * and accepts no changes.
 */
using System.Windows.Forms;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalTimingConfigurationRx : QueryBaseConfiguration, IExternalTimingConfigurationRx
    {
        /// <summary>
        /// These three segments are joined by the constructor into the node holding the receive
        /// timing settings; the remaining constants name that node's children.
        /// </summary>
        static private string SYNCHRONOZATION = "/Synchronization";
        static private string EXTERNAL_TIMING_RX = "/ExternalTimingRx";       
        static private string CONFIGURATION = "/Configuration";
        static private string INTERFACE_TYPE = "/InterfaceType";
        static private string TERMINATION_MODE = "/TerminationMode";
        static private string FRAMING = "/Framing";
        static private string LINE_CODING = "/LineCoding";

        /// <summary>
        /// For caller path /Port the base gets
        /// /Port/Synchronization/ExternalTimingRx/Configuration, so every property below addresses
        /// a child of that node.
        /// </summary>
        internal QueryExternalTimingConfigurationRx(XmlDocument inputData, string xPath) : base(inputData, xPath + SYNCHRONOZATION + EXTERNAL_TIMING_RX + CONFIGURATION)
        {
        }        

        public EExternalTimingFraming Framing
        {
            get
            {
                // The enum cast is unchecked: an int that no EExternalTimingFraming member has
                // still comes back without an error.
                int val = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EExternalTimingFraming));
                return (EExternalTimingFraming) val;            
            }
            set
            {
                // Every setter in this class throws instead of writing into the XML, so the
                // document is never changed through this object.
                QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                       "The specify fonction are not suppesed to be called  : Framing");
                throw e;
            }
        }
        public ComFramingList GetAvailableFramings()
        {
            // The choice lists of this interface are not built from the document; each
            // GetAvailable call throws QueryException.
            QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw e;
        }

        public ComTerminationModeList GetAvailableTerminationModes()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableTerminationModes");
            throw e;
        }

        public ETerminationMode TerminationMode
        {
            get
            {
                // Reads the TerminationMode child plus VALUE, with the same unchecked cast as
                // Framing.
                int val = GetSingleXmlEnumValue(XPath + TERMINATION_MODE + VALUE, typeof(ETerminationMode));
                return (ETerminationMode) val;
            }
            set
            {
                QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                                       "The specify fonction are not suppesed to be called  : TerminationMode");
                throw e;
            }
        }

        public ELineCoding LineCoding
        {
            get
            {
                // The type handed to GetSingleXmlEnumValue and the type of the cast must stay the
                // same enum, or the read and the returned value would disagree.
                int val = GetSingleXmlEnumValue(XPath + LINE_CODING + VALUE, typeof(ELineCoding));
                return (ELineCoding)val;
            }
            set
            {
                QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                       "The specify fonction are not suppesed to be called  : LineCoding");
                throw e;
            }
        }

        public EExternalTimingInterfaceType InterfaceType
        {
            get
            {
                // With caller path /Port the element read is
                // /Port/Synchronization/ExternalTimingRx/Configuration/InterfaceType followed by
                // VALUE.
                int val = GetSingleXmlEnumValue(XPath + INTERFACE_TYPE + VALUE, typeof(EExternalTimingInterfaceType));
                return (EExternalTimingInterfaceType)val;
            }
            set
            {
                QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                       "The specify fonction are not suppesed to be called  : InterfaceType");
                throw e;
            }
        }

        public ComLineCodingList GetAvailableLineCodings()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableLineCodings");
            throw e;
        }

        public ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationRx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableInterfaceTypes");
            throw e;
        }
    }
}
