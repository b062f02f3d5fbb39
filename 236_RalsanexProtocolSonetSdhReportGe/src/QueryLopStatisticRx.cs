/*
 * Reads receive-side low-order path statistics from a report XML document rooted at the caller's
 * path plus "/Statistic". GetError and GetAlarm translate an enum into an element segment and
 * return a new QueryError or QueryAlarm built on the same document, root path and segment, so each
 * call yields a fresh wrapper object. Trace, trace format, trace validity and path signal label
 * are read directly through the inherited GetSingle… helpers. All properties are get-only.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryLopStatisticRx : QueryBaseObject,ILopStatisticRx
    {
        private static string LOP_STATISTIC_RX = "/Statistic";
        /// <summary>
        /// Bip and Rei are the only error kinds mapped; each names the child element that a
        /// QueryError reads from.
        /// </summary>
        static private string ERROR_BIP = "/ErrorBip2";
        static private string ERROR_REI = "/ErrorRei";
        private static string ALARM_AIS = "/AlarmAis";
        /// <summary>
        /// The three ERDI variants each have their own alarm element and map from separate enum
        /// members.
        /// </summary>
        static private string ALARM_ERDI_VCD = "/AlarmErdiVcd";
        static private string ALARM_ERDI_VPD = "/AlarmErdiVpd";
        static private string ALARM_ERDI_VSD = "/AlarmErdiVsd";
        static private string ALARM_RFI = "/AlarmRfi";
        static private string ALARM_PLM = "/AlarmPlm";
        static private string ALARM_UNEQ = "/AlarmUneq";
        static private string ALARM_RDI = "/AlarmRdi";
        static private string ALARM_TIM = "/AlarmTim";
        static private string ALARM_LOP = "/AlarmLop";
        static private string TRACE_FORMAT = "/TraceFormat";
        static private string TRACE = "/Trace/String";
        static private string TRACE_VALIDITY_STATUS = "/TraceValidityStatus";
	

        /// <summary>
        /// An instance field unlike the static segments above, but it is used the same way, as a
        /// fixed path suffix.
        /// </summary>
        private string PATH_SIGNAL_LABEL = "/PathSignalLabel"; 

        internal QueryLopStatisticRx(XmlDocument inputData, string xPath)
            : base( inputData, xPath + LOP_STATISTIC_RX)
        { }

        /// <summary>
        /// Returns a new QueryError for the chosen counter without reading the document here; the
        /// segment is passed separately from the root rather than joined. Any other error type
        /// passes an empty segment.
        /// </summary>
        public ComError GetError(ELopErrorType errorType)
	    {
		    string queryXPath = "";
		
		    switch (errorType)
		    {
			    case ELopErrorType.LopErrorTypeBip:
				    queryXPath = ERROR_BIP;
				    break;

			    case ELopErrorType.LopErrorTypeRei:
				    queryXPath = ERROR_REI;
				    break;
		    }
		
		    return new QueryError(InputData, XPath, queryXPath);
		
	    }
	
	    /// <summary>
	    /// Maps each of the ten alarm types to its element and wraps it in a new QueryAlarm; an
	    /// unmapped value passes an empty segment.
	    /// </summary>
	    public ComAlarm GetAlarm(ELopAlarmType  alarmType)
	    {
		
            string queryXPath = "";
		
		    switch (alarmType)
		    {  
		        case ELopAlarmType.LopAlarmTypeAis:
			        queryXPath = ALARM_AIS;
			        break;

		        case ELopAlarmType.LopAlarmTypeErdiVcd:
			        queryXPath = ALARM_ERDI_VCD;
			        break;

		        case ELopAlarmType.LopAlarmTypeErdiVpd:
			        queryXPath = ALARM_ERDI_VPD;
			        break;

		        case ELopAlarmType.LopAlarmTypeErdiVsd:
			        queryXPath = ALARM_ERDI_VSD;
			        break;

		        case ELopAlarmType.LopAlarmTypeLop:
			        queryXPath = ALARM_LOP;
			        break;

		        case ELopAlarmType.LopAlarmTypePlm:
			        queryXPath = ALARM_PLM;
			        break;

		        case ELopAlarmType.LopAlarmTypeRdi:
			        queryXPath = ALARM_RDI;
			        break;

		        case ELopAlarmType.LopAlarmTypeRfi:
			        queryXPath = ALARM_RFI;
			        break;

		        case ELopAlarmType.LopAlarmTypeTim:
			        queryXPath = ALARM_TIM;
			        break;

		        case ELopAlarmType.LopAlarmTypeUneq:
			        queryXPath = ALARM_UNEQ;
			        break;

		    }
		
		    return new QueryAlarm(InputData, XPath, queryXPath);
	    }

	    public ETraceFormat TraceFormat
	    {
		    get 
		    {
			    int value =GetSingleXmlEnumValue(XPath + TRACE_FORMAT + VALUE,typeof(ETraceFormat));
			    return (ETraceFormat)value;
		    }
	    }
	
	    /// <summary>
	    /// The received trace text from Trace/String, without a format selection, unlike the
	    /// injection classes.
	    /// </summary>
	    public string Trace
	    {
		    get 
		    {
			     return GetSingleXmlValue(XPath + TRACE + VALUE);
		    }
	    }
	
	     /// <summary>
	     /// Whether the received trace was flagged valid, parsed as a bool.
	     /// </summary>
	     public bool TraceValidityStatus
	     {
		     get
		     {
                   return GetSingleXmlBoolValue(XPath + TRACE_VALIDITY_STATUS + VALUE); 
		     }
	     }	

		public EVtSignalLabelSdh PathSignalLabel
		{
			get
			{
                return (EVtSignalLabelSdh)GetSingleXmlEnumValue(XPath + PATH_SIGNAL_LABEL + VALUE,typeof(EVtSignalLabelSdh));
			}
		}   


    }
}
