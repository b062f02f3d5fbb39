/*
 * Exposes the low-order path injection settings stored in a report XML document through the
 * ILopInjection interface, as a read-only view. The constructor roots all queries at the caller's
 * path plus "/Injection". Getters build an XPath from that root, a fixed element segment and the
 * inherited VALUE suffix, then hand it to the inherited GetSingle… helpers, which parse the node
 * into a string, bool or enum. Every setter and every GetAvailable… method throws QueryException
 * instead of touching the document, so callers can only read values a report already holds.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryLopInjection : QueryBaseInjection ,ILopInjection
    {
        /// <summary>
        /// Appended to the caller's path in the constructor, so every query string in this class
        /// starts below the Injection element.
        /// </summary>
        static private string LOP_INECTION = "/Injection";
        static private string TRACE_FORMAT = "/TraceFormat";
        static private string TRACE_FORMAT_16Byte = "/Trace16/String";
        static private string TRACE_FORMAT_64Byte = "/Trace64/String";
        static private string TRACE_STATUS = "/TraceStatus";
        /// <summary>
        /// The manual and automated error types live under separate elements; GetErrorType picks
        /// one of these two by generation mode.
        /// </summary>
        static private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        static private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        static private string ALARM_TYPE = "/AlarmType";

        /// <summary>
        /// No document access happens here; the path is only composed and stored by the base, so a
        /// wrong path surfaces later, when a getter runs its query.
        /// </summary>
        internal QueryLopInjection(XmlDocument inputData, string xPath)
            : base( inputData, xPath + LOP_INECTION)
        { }

        /// <summary>
        /// Maps the mode to its element and reads that node as an ELopErrorType. For example, with
        /// a caller path of "/R", the automated mode queries "/R/Injection/AutomatedErrorType"
        /// followed by VALUE. A mode outside the two cases leaves the segment empty, so the query
        /// falls on the Injection node itself plus VALUE.
        /// </summary>
        public ELopErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
	    {
		    string queryXPath = "";
		    switch (errorInjectionMode)
		    {
			    case EErrorGenerationMode.ErrorGenerationModeAutomated:
				    queryXPath = ERROR_GENERATION_MODE_AUTOMATED;
				    break;
			    case EErrorGenerationMode.ErrorGenerationModeManual:
				    queryXPath = ERROR_GENERATION_MODE_MANUAL;
				    break;
		    }
		    int value = GetSingleXmlEnumValue(XPath + queryXPath + VALUE, typeof (ELopErrorType));

            return (ELopErrorType)value;
	    }

	    /// <summary>
	    /// Writing back is not supported on a report view; the call always ends in QueryException,
	    /// and the document is left unchanged.
	    /// </summary>
	    public void SetErrorType(EErrorGenerationMode errorInjectionMode, ELopErrorType errorType)
	    {
		    QueryException queryException = new QueryException(
                                       "QueryLopInjection", 
                                       "The specify fonction are not suppesed to be called  : SetErrorType");
            throw queryException;
	    }


	    /// <summary>
	    /// The getter reads the stored format as an enum; the setter throws like every other write
	    /// path in this class.
	    /// </summary>
	    public ETraceFormat TraceFormat
	    {
		    get
		    {
			    int value = GetSingleXmlEnumValue(XPath + TRACE_FORMAT + VALUE, typeof(ETraceFormat));

                return (ETraceFormat)value;
		    }
		    set
		    {
			    QueryException queryException = new QueryException(
                                       "QueryLopInjection", 
                                       "The specify fonction are not suppesed to be called  : TraceFormat");
                 throw queryException;
		    }
	    }

	    /// <summary>
	    /// Lists of available choices come from a live instrument, not from a report, so this
	    /// throws rather than returning an empty list.
	    /// </summary>
	    public ComTraceFormatList GetAvailableTraceFormats()
	    {
		    QueryException queryException = new QueryException(
                                       "QueryLopInjection", 
                                       "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats");
            throw queryException;
	    }

	    public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
	    {
		    QueryException queryException = new QueryException(
                                       "QueryLopInjection", 
                                       "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
            throw queryException;
	    }
	
	
	    /// <summary>
	    /// The 16-byte and 64-byte traces sit in separate String elements, and the format argument
	    /// chooses which one is read. It need not match the TraceFormat property; callers who want
	    /// the active trace should pass that property's value. An unlisted format leaves the
	    /// segment empty and queries the Injection node plus VALUE.
	    /// </summary>
	    public string GetTrace(ETraceFormat traceFormat)
	    {
		    
            string queryXPath = "";
		    switch (traceFormat)
		    {
			    case ETraceFormat.TraceFormat16Byte:
				    queryXPath = TRACE_FORMAT_16Byte;
				    break;
			    case ETraceFormat.TraceFormat64Byte:
				    queryXPath = TRACE_FORMAT_64Byte;
				    break;
		    }

		    return GetSingleXmlValue(XPath + queryXPath + VALUE);
	    }

        /// <summary>
        /// Always throws; the trace text cannot be changed through this object.
        /// </summary>
        public void SetTrace(ETraceFormat traceFormat , string trace)
	    {
		    QueryException queryException = new QueryException(
				                            "QueryBasePathInjection", 
				                            "The specified method is not supposed to be called  : Trace"); 
            throw queryException;
	    }

	    public ComAlarmTypeList GetAvailableAlarmTypes()
	    {
		    QueryException queryException = new QueryException(
                                       "QueryLopInjection", 
                                       "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw queryException;
	    }
	
	
        /// <summary>
        /// Read as a bool from the TraceStatus element; assigning always throws.
        /// </summary>
        public bool TraceStatus
	    {
		    get
		    {
                return GetSingleXmlBoolValue(XPath + TRACE_STATUS + VALUE);
		    }
		    set
		    {
			    QueryException queryException = new QueryException(
                                       "QueryLopInjection", 
                                       "The specify fonction are not suppesed to be called  : TraceStatus"); 
                throw queryException;
		    }
	    }


	    /// <summary>
	    /// Read from the AlarmType element and cast to ELopAlarmType; assigning always throws
	    /// QueryException.
	    /// </summary>
	    public ELopAlarmType AlarmType
	    {
		    get
		    {
			    int value = GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(ELopAlarmType));

                return (ELopAlarmType)value;
		    }
		    set
		    {
			    QueryException queryException = new QueryException(
                                       "QueryLopInjection", 
                                       "The specify fonction are not suppesed to be called  : AlarmType");
                 throw queryException;
		    }
	    }

    }
}
