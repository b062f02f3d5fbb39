/*
 * Reads the DS3 error-injection settings of a stored report from XML. The constructor passes the
 * base the given path plus "/Injection". GetErrorType picks the manual or automated error-type
 * node from the generation mode, while AlarmType reads one fixed node; each turns the stored
 * integer into the matching DS3 enum. All setters and list methods throw QueryException, so the
 * object only serves reads.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Kernos.Globalization;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the query Ds3 Injection
    /// </summary>
    public class QueryDs3Injection : QueryBaseInjection, IDs3Injection
    {
        #region Constants

        private static string DS3_INJECTION = "/Injection";
        /// <summary>
        /// These two are instance fields, unlike the static node names beside them, but they are
        /// only read, so every object uses the same two node names.
        /// </summary>
        private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        private static string ALARM_TYPE = "/AlarmType";
        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryDs3Injection
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryDs3Injection(XmlDocument inputData, string xPath) :
            base(inputData, xPath + DS3_INJECTION)
        {
        }
        #endregion

        #region IDs3Injection Members

        public EDs3ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            string setmode = "";
            // Any mode outside the two cases keeps setmode empty, so the path becomes this.XPath +
            // VALUE.
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    setmode = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    setmode = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }
            // Example: for ErrorGenerationModeAutomated the path is this.XPath +
            // "/AutomatedErrorType" + VALUE. The full string is built first and then passed to the
            // helper with the enum type.
            string value = XPath + setmode + VALUE;
            int errValue = GetSingleXmlEnumValue(
                value,
                typeof(EDs3ErrorType));
            // A stored number outside EDs3ErrorType throws a QueryException before the cast.
            return (EDs3ErrorType)errValue;
        }

        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EDs3ErrorType errorType)
        {
            throw new QueryException("QueryDs3Injection", "The specify fonction are not suppesed to be called  : SetErrorType");
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            throw new QueryException("QueryDs3Injection", "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            throw new QueryException("QueryDs3Injection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
        }

        public EDs3AlarmType AlarmType
        {
            get
            {
                // Unlike the error type, the alarm type has a single node and no mode choice.
                int valueIndex = GetSingleXmlEnumValue(
                    this.XPath + ALARM_TYPE + VALUE,
                    typeof(EDs3AlarmType));
                return (EDs3AlarmType)valueIndex;
            }
            set
            {
                throw new QueryException("QueryDs3Injection", "The specify fonction are not suppesed to be called  : AlarmType");
            }
        }
        #endregion
    }
}
