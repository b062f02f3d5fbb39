/*
 * Presents the transmit-side external timing configuration of a report XmlDocument as a read-only
 * object. The constructor nests /Synchronization/ExternalTimingTx/Configuration under the caller's
 * path, and the five getters read one child each. Each getter appends its element name and the
 * base's VALUE suffix to XPath, reads an int through GetSingleXmlEnumValue with the enum type, and
 * casts it. All setters and all five GetAvailable methods throw QueryException. The document is
 * only ever read, and no lists of allowed values are produced.
 */
using System.Windows.Forms;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalTimingConfigurationTx : QueryBaseConfiguration, IExternalTimingConfigurationTx
    {
        /// <summary>
        /// The first three segments form the base path in the constructor; the other five name the
        /// child elements read by ClockMode, InterfaceType, Framing, LineCoding and Lbo.
        /// </summary>
        static private string SYNCHRONOZATION = "/Synchronization";
        static private string EXTERNAL_TIMING_TX = "/ExternalTimingTx";       
        static private string CONFIGURATION = "/Configuration";
        static private string INTERFACE_TYPE = "/InterfaceType";
        static private string CLOCK_MODE = "/ClockMode";
        static private string FRAMING = "/Framing";
        static private string LINE_CODING = "/LineCoding";
        static private string LBO = "/Lbo";               

        /// <summary>
        /// For caller path /Port the base receives
        /// /Port/Synchronization/ExternalTimingTx/Configuration. This differs from the receive
        /// class only in the ExternalTimingTx segment.
        /// </summary>
        internal QueryExternalTimingConfigurationTx(XmlDocument inputData, string xPath) : base(inputData, xPath + SYNCHRONOZATION + EXTERNAL_TIMING_TX + CONFIGURATION)
        {
        }                

        public EExternalTimingClockMode ClockMode
        {
            get
            {
                // Reads the ClockMode child plus VALUE. The cast does not check that the int names
                // a defined EExternalTimingClockMode member.
                int val = GetSingleXmlEnumValue(XPath + CLOCK_MODE + VALUE, typeof(EExternalTimingClockMode));
                return (EExternalTimingClockMode)val;
            }
            set
            {
                // Write attempts throw QueryException rather than touching the XML; this holds for
                // every setter in the class.
                QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                                       "The specify fonction are not suppesed to be called  : ClockMode");
                throw e;
            }
        }

        public EExternalTimingFraming Framing
        {
            get
            {
                // Same framing enum as the receive side, read from this transmit node's Framing
                // child.
                int val = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EExternalTimingFraming));
                return (EExternalTimingFraming)val;
            }
            set
            {
                QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                                       "The specify fonction are not suppesed to be called  : Framing");
                throw e;
            }
        }
        /// <summary>
        /// Throws instead of building a framing list from the document, so callers cannot get
        /// allowed values from this object.
        /// </summary>
        public ComFramingList GetAvailableFramings()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw e;
        }
        /// <summary>
        /// Throws QueryException on every call; no clock mode list is built.
        /// </summary>
        public ComExternalTimingClockModeList GetAvailableClockModes()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableClockModes");
            throw e;
        }        

        public ELineCoding LineCoding
        {
            get
            {
                // The enum type passed to the reader and the cast target are both ELineCoding;
                // changing one without the other would mismatch the read and the result.
                int val = GetSingleXmlEnumValue(XPath + LINE_CODING + VALUE, typeof(ELineCoding));
                return (ELineCoding)val;
            }
            set
            {
                QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                       "The specify fonction are not suppesed to be called  : LineCoding");
                throw e;
            }
        }

        public EExternalTimingInterfaceType InterfaceType
        {
            get
            {
                // With caller path /Port this reads
                // /Port/Synchronization/ExternalTimingTx/Configuration/InterfaceType plus VALUE.
                int val = GetSingleXmlEnumValue(XPath + INTERFACE_TYPE + VALUE, typeof(EExternalTimingInterfaceType));
                return (EExternalTimingInterfaceType)val;
            }
            set
            {
                QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                       "The specify fonction are not suppesed to be called  : InterfaceType");
                throw e;
            }
        }

        public ComLineCodingList GetAvailableLineCodings()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableLineCodings");
            throw e;
        }

        public ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableInterfaceTypes");
            throw e;
        }

        /// <summary>
        /// Like the other GetAvailable members here, this throws instead of returning a ComLboList.
        /// </summary>
        public ComLboList GetAvailableLbos()
        {
            QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                                  "The specify fonction are not suppesed to be called  : GetAvailableLbos");
            throw e;
        }

        public ELbo Lbo
        {
            get
            {
                // Reads the Lbo child plus VALUE and casts the int to ELbo unchecked.
                int val = GetSingleXmlEnumValue(XPath + LBO + VALUE, typeof(ELbo));
                return (ELbo)val;
            }
            set
            {
                // The setter throws QueryException rather than writing the XML.
                QueryException e = new QueryException("QueryExternalTimingConfigurationTx",
                                       "The specify fonction are not suppesed to be called  : Lbo");
                throw e;
            }
        }
    }
}
