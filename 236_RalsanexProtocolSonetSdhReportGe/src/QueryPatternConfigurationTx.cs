/*
 * Read-only view of the transmit pattern configuration in report XML, rooted at the parent path
 * plus /Configuration. It mirrors the receive-side class but has no ReceiveLiveStatus.
 * InvertedPatternStatus is read as bool, CurrentUserPatternIndex as int and Pattern as an enum
 * integer, each at this.XPath plus node name plus VALUE. The setters and GetAvailablePatterns
 * throw QueryException.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   public class QueryPatternConfigurationTx : QueryBaseConfiguration,
       IPatternConfigurationTx
    {
        /// <summary>
        /// This is the same /Configuration node name as the receive side; which of the two is read
        /// depends only on the parent path the caller supplies.
        /// </summary>
        private static string PATTERN_CONFIG_TX = "/Configuration";
        private static string PATTERN = "/Pattern";
        private static string INVERTED_PATTERN_STATUS = "/InvertedPatternStatus";
        private static string CURRENT_USER_PATTERN_INDEX = "/CurrentUserPatternIndex";

        internal QueryPatternConfigurationTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + PATTERN_CONFIG_TX)
        {
        }

        #region IPatternConfigurationTx Members

        /// <summary>
        /// The setter throws QueryException, so assignments never reach the XML.
        /// </summary>
        public bool InvertedPatternStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + INVERTED_PATTERN_STATUS + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPatternConfigurationTx",
                    "The specify fonction are not suppesed to be called  : InvertedPatternStatus");
                throw exc;
            }
        }

        /// <summary>
        /// Read as the integer of EPattern and cast back; a value outside EPattern throws.
        /// </summary>
        public EPattern Pattern
        {
            get
            {
                int pattern = GetSingleXmlEnumValue(this.XPath + PATTERN + VALUE,
                    typeof(EPattern));
                return (EPattern)pattern;
            }
            set
            {
                QueryException exc = new QueryException("QueryPatternConfigurationTx",
                    "The specify fonction are not suppesed to be called  : Pattern");
                throw exc;
            }
        }

        /// <summary>
        /// Throws on every call, like its receive-side counterpart.
        /// </summary>
        public ComPatternList GetAvailablePatterns()
        {
            QueryException exc = new QueryException("QueryPatternConfigurationTx",
                "The specify fonction are not suppesed to be called  : GetAvailablePatterns");
            throw exc;
        }

        /// <summary>
        /// With parent path /Report/PatTx this reads
        /// /Report/PatTx/Configuration/CurrentUserPatternIndex followed by VALUE, as an int.
        /// </summary>
        public int CurrentUserPatternIndex
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + CURRENT_USER_PATTERN_INDEX + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPatternConfigurationTx",
                    "The specify fonction are not suppesed to be called  : CurrentUserPatternIndex");
                throw exc;
            }
        }
        #endregion
    }
}
