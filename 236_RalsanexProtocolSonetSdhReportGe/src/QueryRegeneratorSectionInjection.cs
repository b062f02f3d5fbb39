/*
 * Exposes the regenerator section injection settings stored in a report XML document through
 * IRegeneratorSectionInjection, for reading only. The constructor hands the base the caller's path
 * with /RsInjection appended. Each getter appends an element segment and the inherited VALUE
 * suffix to XPath and passes the query to a typed reader of the base class, casting enum results
 * back to the interface enum. Methods that take a mode or trace format first choose the segment
 * with a switch. Every setter and every Set or GetAvailable method throws QueryException, so
 * callers can only read.
 */
using System;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryRegeneratorSectionInjection : QueryBaseInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjection
    {
        #region module constants

        /// <summary>
        /// Segment added to the caller's path in the constructor; every query of this class is
        /// built below it.
        /// </summary>
        private static String RS_INJECTION = "/RsInjection";
        /// <summary>
        /// Element segments chosen by GetErrorType for the manual and automated generation modes;
        /// which one is read depends only on the mode argument.
        /// </summary>
        private static String ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private static String ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        /// <summary>
        /// Segment for the configured trace format, read by the TraceFormat getter.
        /// </summary>
        private static String TRACE_FORMAT = "/TraceFormat";
        /// <summary>
        /// Segments for the 16-byte and 64-byte trace strings, chosen by GetTrace from its format
        /// argument; each ends in /String, so the trace is read from that child element.
        /// </summary>
        private static String TRACE_FORMAT_16Byte = "/Trace16/String";
        private static String TRACE_FORMAT_64Byte = "/Trace64/String";
        /// <summary>
        /// Segment read as a boolean by the TraceStatus getter.
        /// </summary>
        private static String TRACE_STATUS = "/TraceStatus";
        /// <summary>
        /// Segment read as an ERegeneratorSectionAlarmType by the AlarmType getter.
        /// </summary>
        private static String ALARM_TYPE = "/AlarmType";
        #endregion
        #region module constructors

        /// <summary>
        /// Internal, so only code in this assembly creates instances; for a caller path P the base
        /// is given P/RsInjection.
        /// </summary>
        internal QueryRegeneratorSectionInjection(XmlDocument inputData, String xPath) : base(inputData, xPath + RS_INJECTION) { }
        #endregion
        #region public methods

        /// <summary>
        /// Maps the mode to its element segment, then reads that element as an
        /// ERegeneratorSectionErrorType; the int returned by the base reader is cast straight to
        /// the enum.
        /// </summary>
        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType GetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode)
        {
            String errorGenerationMode = "";
            // Only the two listed modes set a segment; any other value leaves it empty, so the
            // query becomes XPath + VALUE.
            switch (errorInjectionMode)
            {
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeAutomated:
                    errorGenerationMode = ERROR_GENERATION_MODE_AUTOMATED; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeManual:
                    errorGenerationMode = ERROR_GENERATION_MODE_MANUAL; break;
            }
            int value = base.GetSingleXmlEnumValue(XPath + errorGenerationMode + VALUE, typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType));
            return (Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType)value;
        }

        /// <summary>
        /// Writing is not supported: the call throws QueryException whatever mode and error type
        /// are passed.
        /// </summary>
        public void SetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType errorType)
        {
            QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : SetErrorType");
            throw ex;
        }

        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
        {
            get
            {
                // Reads the enum stored under TraceFormat and casts the int to ETraceFormat.
                int value = base.GetSingleXmlEnumValue(XPath + TRACE_FORMAT + VALUE, typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat));
                return (Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat)value;
            }
            set
            {
                // The setter throws QueryException, so the trace format can only be read here.
                QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : TraceFormat");
                throw ex;
            }
        }
       
       
        /// <summary>
        /// Throws QueryException for any mode; this reader offers no list of available error types.
        /// </summary>
        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes( Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode)
        {
            QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
            throw ex;
        }
        
        /// <summary>
        /// Selects the 16-byte or 64-byte trace element from the format argument and returns its
        /// value as a string, without comparing the argument to TraceFormat.
        /// </summary>
        public string GetTrace( Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat)
        {
            String traceFormatOfInterest = "";
            // A format other than the two cases leaves the segment empty, and the read falls back
            // to XPath + VALUE.
            switch (traceFormat)
            {
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat16Byte:
                    traceFormatOfInterest = TRACE_FORMAT_16Byte; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat64Byte:
                    traceFormatOfInterest = TRACE_FORMAT_64Byte; break;
            }

            return base.GetSingleXmlValue(XPath + traceFormatOfInterest + VALUE);
        }
       
        public void SetTrace( Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace)
        {
            // Throws QueryException regardless of the format or text passed.
            QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : Trace");
            throw ex;
        }
        
        public  Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes()
        {
            // Throws QueryException; no alarm-type list is read from the report.
            QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw ex;
        }
        
        
        public bool TraceStatus
        {
            get
            {
                // Read through the base boolean reader, which decides how the element text maps to
                // true or false.
                return base.GetSingleXmlBoolValue(XPath + TRACE_STATUS + VALUE);
            }
            set
            {
                // Writing the status is rejected with QueryException.
                QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : TraceStatus");
                throw ex;
            }
        }
      
        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType AlarmType
        {
            get
            {
                // Reads the alarm type element and casts the int to ERegeneratorSectionAlarmType.
                int value = base.GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType));
                return (Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType)value;
            }
            set
            {
                // Writing the alarm type is rejected with QueryException.
                QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : AlarmType");
                throw ex;
            }
        }
       
        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats()
        {
            // Throws QueryException; no trace-format list is read.
            QueryException ex = new QueryException("QueryRegeneratorSectionInjection", "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats");
            throw ex;
        }
        
        #endregion
    } 
}
