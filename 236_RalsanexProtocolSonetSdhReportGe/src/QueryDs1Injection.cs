/*
 * Reads the DS1 error-injection settings of a stored report from an XML document. The constructor
 * hands the base class the given xPath plus "/Injection", and each read appends a node name and
 * VALUE to this.XPath before asking a base helper for the integer stored there. The error type is
 * read per generation mode from one of two sibling nodes, and the alarm type from one fixed node;
 * each integer is cast to its DS1 enum. Writes are not supported: every setter and list method
 * throws QueryException naming the class and the member.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Kernos.Globalization;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the query Ds1 Injection
    /// </summary>
    public class QueryDs1Injection : QueryBaseInjection, IDs1Injection
    {
        #region Constants

        /// <summary>
        /// Node names appended to this.XPath; manual and automated error types sit in separate
        /// sibling nodes, so each mode reads its own value.
        /// </summary>
        private const string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private const string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        private const string DS1_INJECTION = "/Injection";
        private const string ALARM_TYPE = "/AlarmType";

        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryDs1Injection
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryDs1Injection(XmlDocument inputData, string xPath) :
            base(inputData, xPath + DS1_INJECTION)
        {
        }

        #endregion
        
        #region IDs1Injection Members

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            throw new QueryException("QueryDs1Injection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            throw new QueryException("QueryDs1Injection", "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
        }

        public EDs1ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            // Stays empty for any mode other than the two handled cases, and the lookup then reads
            // this.XPath + VALUE with no error-type node in between.
            string errorTypeKey = "";
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    errorTypeKey = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    errorTypeKey = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }

            // Example: for ErrorGenerationModeManual the path is this.XPath + "/ManualErrorType" +
            // VALUE, and the integer found there is cast to EDs1ErrorType.
            int errValue = GetSingleXmlEnumValue(
                this.XPath + errorTypeKey + VALUE, 
                typeof(EDs1ErrorType));

            return (EDs1ErrorType)errValue;
        }

        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EDs1ErrorType errorType)
        {
            throw new QueryException("QueryDs1Injection", "The specify fonction are not suppesed to be called  : SetErrorType");
        }

        public EDs1AlarmType AlarmType
        {
            get
            {
                // Same pattern as GetErrorType, but with one fixed node, so no mode choice is
                // needed.
                int alarmValue = GetSingleXmlEnumValue(
                    this.XPath + ALARM_TYPE + VALUE,
                    typeof(EDs1AlarmType));
                return (EDs1AlarmType)alarmValue;
            }
            set
            {
                throw new QueryException("QueryDs1Injection", "The specify fonction are not suppesed to be called  : AlarmType");
            }
        }
        #endregion
    }
}
