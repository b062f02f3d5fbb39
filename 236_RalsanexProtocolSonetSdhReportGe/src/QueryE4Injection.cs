/*
 * Presents the E4 error and alarm injection settings stored in a report XML document as a
 * read-only IE4Injection object. The constructor appends "/Injection" to the caller's path. Each
 * getter then adds a leaf name and the inherited VALUE suffix to that XPath and asks a base-class
 * helper for an enum or an integer. SetErrorType, the AlarmType and SpareBitG751 setters, and the
 * methods that would list available types all throw QueryException, so callers can only read.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryE4Injection : QueryBaseInjection, IE4Injection
    {

        /// <summary>
        /// Appended once in the constructor, so XPath already ends in "/Injection" before any
        /// getter adds its own leaf.
        /// </summary>
        private static string E4_INJECTION = "/Injection";
        private static string ALARM_TYPE = "/AlarmType";
        private static string SPARE_BIT_G751 = "/SpareBitG751";
        private static string SPARE_BIT_G751_MASK = "/SpareBitG751Mask";
        /// <summary>
        /// Unlike the static names above, these two are instance fields; GetErrorType picks one of
        /// them per call from the generation mode.
        /// </summary>
        private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";

        // ctor
        internal QueryE4Injection(XmlDocument inputData, string xPath)
            : base(inputData, xPath + E4_INJECTION)
        {

        }

        #region IE4Injection members

        // IE4Injection members
        public EE4ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            string path = "";

            // Automated mode reads the AutomatedErrorType node and manual mode reads
            // ManualErrorType; any other mode leaves path empty, so the lookup becomes XPath
            // followed directly by VALUE.
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    path = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    path = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }

            // Example: with parent path P and manual mode, the helper is asked for P +
            // "/Injection/ManualErrorType" + VALUE, given typeof(EE4ErrorType), and its int result
            // is cast to that enum.
            int errorType = GetSingleXmlEnumValue(XPath + path + VALUE, typeof(EE4ErrorType));

            return (EE4ErrorType)errorType;
        }
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE4ErrorType errorType)
        {
            // The report data is read-only, so a request to change the error type is refused with
            // a QueryException.
            QueryException exception = new QueryException(
                "QueryE4Injection", 
                "The specify fonction are not suppesed to be called  : SetErrorType");

            throw exception;

        }
       public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {            
            QueryException exception = new QueryException(
               "QueryE4Injection",
               "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");

            throw exception;          
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            QueryException exception = new QueryException(
               "QueryE4Injection",
               "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");

            throw exception;
        }

        public EE4AlarmType AlarmType
        {
            get
            {
                // Reads P + "/Injection/AlarmType" + VALUE as an EE4AlarmType; the setter below
                // always throws.
                int alramType = GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(EE4AlarmType));

                return (EE4AlarmType)alramType;
            }
            set
            {

                QueryException exception = new QueryException(
               "QueryE4Injection",
               "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");

                throw exception;
            }
        }

        public int SpareBitG751
        {
            get
            {
                // The G.751 spare bit comes back as a plain int read from the SpareBitG751 leaf
                // under the injection node.
                return GetSingleXmlIntValue(XPath + SPARE_BIT_G751 + VALUE);
            }
            set
            {
                QueryException exception = new QueryException(
                "QueryE4Injection",
                "The specify fonction are not suppesed to be called  : SpareBitG742Ts1");

                throw exception;
            }
        }

        public int SpareBitG751Mask
        {
            get
            {
                // This property has no setter, so the mask can only be read from the
                // SpareBitG751Mask leaf.
                return GetSingleXmlIntValue(XPath + SPARE_BIT_G751_MASK + VALUE);
            }
        }

        #endregion
    }
}
