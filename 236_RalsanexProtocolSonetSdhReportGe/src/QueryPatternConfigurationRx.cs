/*
 * Read-only view of the receive pattern configuration in report XML, rooted at the parent path
 * plus /Configuration. Each getter appends its node name and the base VALUE suffix to this.XPath
 * and reads the result with a typed base helper. The inverted and live statuses are read as bool,
 * the user pattern index as int, and Pattern as an enum integer. Every setter and
 * GetAvailablePatterns throw QueryException, so nothing in the document is changed or listed.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryPatternConfigurationRx : QueryBaseConfiguration,
       IPatternConfigurationRx
    {
        private static string PATTERN_CONFIG_RX = "/Configuration";
        private static string PATTERN = "/Pattern";
        private static string INVERTED_PATTERN_STATUS = "/InvertedPatternStatus";
        /// <summary>
        /// Only the receive configuration has this node; QueryPatternConfigurationTx has no
        /// counterpart.
        /// </summary>
        private static string RECEIVE_LIVE_STATUS_STATUS = "/ReceiveLiveStatus";
        private static string CURRENT_USER_PATTERN_INDEX = "/CurrentUserPatternIndex";

        internal QueryPatternConfigurationRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + PATTERN_CONFIG_RX)
        {
        }

        #region IPatternConfigurationRx Members

        public bool InvertedPatternStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + INVERTED_PATTERN_STATUS + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPatternConfigurationRx",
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
                QueryException exc = new QueryException("QueryPatternConfigurationRx",
                    "The specify fonction are not suppesed to be called  : Pattern");
                throw exc;
            }
        }

        /// <summary>
        /// Throws on every call, so no ComPatternList is returned from this view.
        /// </summary>
        public ComPatternList GetAvailablePatterns()
        {
            QueryException exc = new QueryException("QueryPatternConfigurationRx",
                "The specify fonction are not suppesed to be called  : GetAvailablePatterns");
            throw exc;
        }

        /// <summary>
        /// The value is read as a plain int with no range check in this class; a missing or
        /// non-numeric node behaves as GetSingleXmlIntValue decides.
        /// </summary>
        public int CurrentUserPatternIndex
        {
            get
            {
                return GetSingleXmlIntValue(this.XPath + CURRENT_USER_PATTERN_INDEX + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPatternConfigurationRx",
                    "The specify fonction are not suppesed to be called  : CurrentUserPatternIndex");
                throw exc;
            }
        }

        /// <summary>
        /// With parent /Report/PatRx this reads /Report/PatRx/Configuration/ReceiveLiveStatus
        /// followed by VALUE, as a bool.
        /// </summary>
        public bool ReceiveLiveStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + RECEIVE_LIVE_STATUS_STATUS + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryPatternConfigurationRx",
                    "The specify fonction are not suppesed to be called  : ReceiveLiveStatus");
                throw exc;
            }
        }
        #endregion
    }
}
