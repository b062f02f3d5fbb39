/*
 * Read-only view of receive-side path settings: TIM and PLM monitoring flags, expected trace
 * format and text, and path signal label. It derives directly from QueryBaseObject, not
 * QueryBaseInjection, so it has none of the error-generation properties. Each getter builds XPath
 * + node name + VALUE and converts the result to a bool, a string or an enum. GetExpectedTrace
 * first picks the 16-byte or 64-byte node from its format argument. Setters and list methods throw
 * QueryException.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Instrument8100.Interop;
    using System;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    public abstract class QueryBasePathInjectionRx : QueryBaseObject, IBasePathInjectionRx
    {
        #region Variables

        private string TIM_MONITORING_STATUS = "/TimMonitoringStatus";
        private string EXPECTED_TRACE_FORMAT = "/ExpectedTraceFormat";
        private string PLM_MONITORING_STATUS = "/PlmMonitoringStatus";
        /// <summary>
        /// Receive-side trace nodes are named ExpectedTrace16 and ExpectedTrace64, unlike the
        /// transmit side's Trace16 and Trace64.
        /// </summary>
        private string TRACE_FORMAT_16Byte = "/ExpectedTrace16/String";
        private string TRACE_FORMAT_64Byte = "/ExpectedTrace64/String";
        private string PATH_SIGNAL_LABEL = "/PathSignalLabel";

        #endregion

        internal QueryBasePathInjectionRx(XmlDocument inputData, string xPath) : base(inputData, xPath)
        {
        }
       
        #region IBasePathInjectionRx Members

        public bool TimMonitoringStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + TIM_MONITORING_STATUS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjectionRx", "The specify fonction are not suppesed to be called  : TimMonitoringStatus");
                throw exception;
            }
        }

        public ComPathSignalLabelList GetAvailablePathSignalLabels()
        {
            QueryException exception = new QueryException("QueryBasePathInjectionRx", "The specify fonction are not suppesed to be called  : GetAvailablePathSignalLabels");
            throw exception;
        }

        public ETraceFormat ExpectedTraceFormat
        {
            get
            {
                // The stored value is read as an integer through the enum type and cast to
                // ETraceFormat.
                int value = GetSingleXmlEnumValue(XPath + EXPECTED_TRACE_FORMAT + VALUE, typeof(ETraceFormat));
                return (ETraceFormat)value;
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjectionRx", "The specify fonction are not suppesed to be called  : ExpectedTraceFormat");
                throw exception;
            }
        }

        public bool PlmMonitoringStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + PLM_MONITORING_STATUS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjectionRx", "The specify fonction are not suppesed to be called  : PlmMonitoringStatus");
                throw exception;
            }
        }

        /// <summary>
        /// Does not consult ExpectedTraceFormat; the caller chooses which stored trace to read.
        /// </summary>
        public string GetExpectedTrace(ETraceFormat traceFormat)
        {
            // A format outside the two cases leaves this empty, so XPath + VALUE is read under the
            // base node itself.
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
            return GetSingleXmlValue(XPath + TracexPath + VALUE);
        }

        public void SetExpectedTrace(ETraceFormat traceFormat, string trace)
        {
            QueryException exception = new QueryException("QueryBasePathInjection", "The specified method is not supposed to be called  : SetExpectedTrace");
            throw exception;
        }

        public ComTraceFormatList GetAvailableTraceFormats()
        {
            QueryException exception = new QueryException("QueryBasePathInjectionRx", "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats");
            throw exception;
        }
        
        public EPathSignalLabelSdh PathSignalLabel
        {
            get
            {
                // Read with EPathSignalLabelSdh as the enum type; for base path "/Rx" the value
                // comes from "/Rx/PathSignalLabel" followed by VALUE.
                int value = GetSingleXmlEnumValue(XPath + PATH_SIGNAL_LABEL + VALUE, typeof(EPathSignalLabelSdh));
                return (EPathSignalLabelSdh)value;
            }
            set
            {
                QueryException exception = new QueryException("QueryBasePathInjectionRx", "The specify fonction are not suppesed to be called  : PathSignalLabel");
                throw exception;
            }
        }
        #endregion
    }
}
