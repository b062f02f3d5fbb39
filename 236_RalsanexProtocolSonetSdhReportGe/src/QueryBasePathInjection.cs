/*
 * Adds path-level injection settings to QueryBaseInjection: error type per generation mode, trace
 * format and text, trace status and alarm type. Methods that take a mode or a format first map it
 * to a node suffix with a switch, then read XPath + suffix + VALUE from the report. Enum values
 * are read as integers through GetSingleXmlEnumValue and cast to the requested enum type. The
 * setters and the GetAvailable list methods throw QueryException, which keeps the object
 * read-only.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Instrument8100.Interop;
    using System;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    public abstract class QueryBasePathInjection : QueryBaseInjection, IBasePathInjection
    {
        #region Variables

        /// <summary>
        /// Manual and automated error types are stored under separate nodes, and GetErrorType
        /// chooses between them by generation mode.
        /// </summary>
        private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        private string TRACE_FORMAT = "/TraceFormat";
        /// <summary>
        /// The 16-byte and 64-byte traces each have their own node, holding a String child.
        /// </summary>
        private string TRACE_FORMAT_16Byte = "/Trace16/String";
        private string TRACE_FORMAT_64Byte = "/Trace64/String";
        private string TRACE_STATUS = "/TraceStatus";
        private string ALARM_TYPE = "/AlarmType";

        #endregion

        internal QueryBasePathInjection(XmlDocument inputData, string xPath) : base(inputData, xPath)
        {
        }

        #region IBasePathInjection Members

        public EPathErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            // Starts empty, so a mode outside the two cases reads XPath + VALUE directly under the
            // injection node.
            string ErrorTypexPath = "";
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    ErrorTypexPath = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    ErrorTypexPath = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }
            // For the automated mode with base path "/Inj", the query is "/Inj/AutomatedErrorType"
            // followed by VALUE, and the returned integer is cast to EPathErrorType.
            int value = GetSingleXmlEnumValue(XPath + ErrorTypexPath + VALUE, typeof(EPathErrorType));
            return (EPathErrorType)value;
        }

        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EPathErrorType errorType)
        {
            QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : GetMemberMinValue");
            throw exception;
        }


        public ETraceFormat TraceFormat
        {
            get
            {
                int value = GetSingleXmlEnumValue(XPath + TRACE_FORMAT + VALUE, typeof(ETraceFormat));
                return (ETraceFormat)value;
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : TraceFormat");
                throw exception;
            }
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
            throw exception;
        }

        /// <summary>
        /// Reads whichever trace is requested, independent of the TraceFormat property; to get the
        /// trace for the current format, read TraceFormat first and pass it in.
        /// </summary>
        public string GetTrace(ETraceFormat traceFormat)
        {
            string TracexPath = "";
            switch (traceFormat)
            {
                case ETraceFormat.TraceFormat16Byte:
                    TracexPath = TRACE_FORMAT_16Byte;
                    break;
                case ETraceFormat.TraceFormat64Byte:
                    TracexPath = TRACE_FORMAT_64Byte;
                    break;
            }
            // Returns the string stored at the node, with no conversion.
            return GetSingleXmlValue(XPath + TracexPath + VALUE);
        }

        public void SetTrace(ETraceFormat traceFormat, string trace)
        {
            QueryException exception = new QueryException("QueryBasePathInjection", "The specified method is not supposed to be called  : Trace");
            throw exception;
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw exception;
        }

        public bool TraceStatus
        {
            get
            {
                // Read as a bool from "/TraceStatus" followed by VALUE under the injection path.
                return GetSingleXmlBoolValue(XPath + TRACE_STATUS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : TraceStatus");
                throw exception;
            }
        }

        public EPathAlarmType AlarmType
        {
            get
            {
                int value = GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(EPathAlarmType));
                return (EPathAlarmType)value;
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : AlarmType");
                throw exception;
            }
        }

        public ComTraceFormatList GetAvailableTraceFormats()
        {
            QueryException exception = new QueryException("QueryBasePathInjection", "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats");
            throw exception;
        }

        #endregion
    }
}
