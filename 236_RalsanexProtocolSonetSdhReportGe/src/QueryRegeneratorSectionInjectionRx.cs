/*
 * Read-only view of the receive-side regenerator section settings in a report XML document,
 * implementing IRegeneratorSectionInjectionRx. The constructor roots the object at the caller's
 * path plus /RsInjection, the same segment that QueryRegeneratorSectionInjection appends. Each
 * getter appends an element segment and VALUE before calling a base reader. GetExpectedTrace picks
 * the 16-byte or 64-byte expected trace element from its format argument. Every setter and the Set
 * and GetAvailable methods throw QueryException.
 */
using System;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryRegeneratorSectionInjectionRx : QueryBaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionRx
    {

        #region module constants
        /// <summary>
        /// Appended to the caller's path in the constructor; for the same caller path, this view
        /// and the transmit-side reader look at the same node.
        /// </summary>
        private static String RS_INJECTION_RX = "/RsInjection";
        /// <summary>
        /// Segment read as an ETraceFormat by the ExpectedTraceFormat getter.
        /// </summary>
        private static String EXPECTED_TRACE_FORMAT = "/ExpectedTraceFormat";
        /// <summary>
        /// Expected trace strings for each format; GetExpectedTrace reads the /String child of the
        /// chosen element.
        /// </summary>
        private static String TRACE_FORMAT_16Byte = "/ExpectedTrace16/String";
        private static String TRACE_FORMAT_64Byte = "/ExpectedTrace64/String";
        /// <summary>
        /// Element read as a boolean by the TimMonitoringStatus getter.
        /// </summary>
        private static String TIM_MONITORING_STATUS = "/TimMonitoringStatus";

        #endregion
        #region module constructors

        /// <summary>
        /// Internal constructor; the base receives xPath + /RsInjection.
        /// </summary>
        internal QueryRegeneratorSectionInjectionRx(XmlDocument inputData, String xPath) : base(inputData, xPath + RS_INJECTION_RX) { }
        #endregion
        #region public methods

        public bool TimMonitoringStatus
        {
            get
            {
                // Query is XPath + /TimMonitoringStatus + VALUE, read through the base boolean
                // reader.
                return base.GetSingleXmlBoolValue(XPath + TIM_MONITORING_STATUS + VALUE);
            }
            set
            {
                // Writing is rejected with QueryException.
                QueryException ex = new QueryException("TimMonitoringStatus", "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats");
                throw ex;
            }
        }

        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat ExpectedTraceFormat
        {
            get
            {
                // Reads the expected trace format element and casts the int to ETraceFormat.
                int value = base.GetSingleXmlEnumValue(XPath + EXPECTED_TRACE_FORMAT + VALUE, typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat));
                return (Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat)value;
            }
            set
            {
                // Writing is rejected with QueryException.
                QueryException ex = new QueryException("ExpectedTraceFormat", "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats");
                throw ex;
            }
        }

        public string GetExpectedTrace( Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat)
        {
            String traceFormatOfInterest = "";
            // Formats other than the two listed leave the segment empty, so the read falls back to
            // XPath + VALUE.
            switch (traceFormat)
            {
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat16Byte:
                    traceFormatOfInterest = TRACE_FORMAT_16Byte;break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat64Byte:
                    traceFormatOfInterest = TRACE_FORMAT_64Byte; break;
            }

            // Returns the value as text without consulting ExpectedTraceFormat, so the caller
            // decides which stored trace to read.
            return base.GetSingleXmlValue(XPath + traceFormatOfInterest + VALUE);

        }

        public void SetExpectedTrace( Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace)
        {
            // Throws QueryException; expected traces cannot be written through this view.
            QueryException ex = new QueryException("ExpectedTrace", "The specify fonction are not suppesed to be called  : ExpectedTrace");
            throw ex;
        }

        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats()
        {
            // Throws QueryException; no trace-format list is read.
            QueryException ex = new QueryException("QueryRegeneratorSectionInjectionRx", "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats");
            throw ex;
        }
        #endregion
    }
}
