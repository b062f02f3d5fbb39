/*
 * Gives read-only access to the receive-side low-order path injection settings recorded in a
 * report XML document, under the caller's path plus "/Injection". Each getter appends its element
 * name and the inherited VALUE suffix to that root and parses the node into a bool, enum or string
 * through the base class helpers. Every setter, SetExpectedTrace and each GetAvailable… method
 * throws QueryException, so nothing here changes the document.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryLopInjectionRx : QueryBaseObject,ILopInjectionRx
    {
		private string TIM_MONITORING_STATUS = "/TimMonitoringStatus"; 
		private string EXPECTED_TRACE_FORMAT = "/ExpectedTraceFormat"; 
		private string PLM_MONITORING_STATUS = "/PlmMonitoringStatus"; 
		private string PATH_SIGNAL_LABEL = "/PathSignalLabel"; 
        private static string LOP_INJECTION_RX = "/Injection";
        private static string TRACE_FORMAT_16Byte = "/ExpectedTrace16/String";
        private static string TRACE_FORMAT_64Byte = "/ExpectedTrace64/String";

        /// <summary>
        /// Only composes the root path; the document is not read until a getter runs.
        /// </summary>
        internal QueryLopInjectionRx(XmlDocument inputData, string xPath)
            : base( inputData, xPath + LOP_INJECTION_RX)
        { }

		/// <summary>
		/// Whether trace identifier mismatch monitoring was on, read as a bool; assigning always
		/// throws.
		/// </summary>
		public bool TimMonitoringStatus
		{
			get
			{
                return GetSingleXmlBoolValue(XPath + TIM_MONITORING_STATUS + VALUE); 
			}
			set
			{
				QueryException queryException = new QueryException("QueryLopInjectionRx", "The specify fonction are not suppesed to be called  : TimMonitoringStatus"); 
				throw queryException;
			}
		}

		public ComPathSignalLabelList GetAvailablePathSignalLabels()
		{
			QueryException queryException = new QueryException("QueryLopInjectionRx", "The specify fonction are not suppesed to be called  : GetAvailablePathSignalLabels"); 
			throw queryException;
		}

        /// <summary>
        /// The format the expected trace was recorded in; pass this value to GetExpectedTrace to
        /// read the matching trace string.
        /// </summary>
        public ETraceFormat ExpectedTraceFormat
		{
			get
			{
                int value = GetSingleXmlEnumValue(XPath + EXPECTED_TRACE_FORMAT + VALUE, typeof (ETraceFormat));

                return (ETraceFormat)value;
			}
			set
			{
				QueryException queryException = new QueryException("QueryLopInjectionRx", "The specify fonction are not suppesed to be called  : ExpectedTraceFormat"); 
				throw queryException;
			}
		}

		public ComTraceFormatList GetAvailableTraceFormats()
		{
			QueryException queryException = new QueryException("QueryLopInjectionRx", "The specify fonction are not suppesed to be called  : GetAvailableTraceFormats"); 
			throw queryException;
		}

		/// <summary>
		/// PLM monitoring state, read as a bool; assigning always throws.
		/// </summary>
		public bool PlmMonitoringStatus
		{
			get
			{
                return GetSingleXmlBoolValue(XPath + PLM_MONITORING_STATUS + VALUE); 
			}
			set
			{
				QueryException queryException = new QueryException("QueryLopInjectionRx", "The specify fonction are not suppesed to be called  : PlmMonitoringStatus"); 
                throw queryException;
			}
		}


        /// <summary>
        /// Chooses the ExpectedTrace16 or ExpectedTrace64 String element by format and returns its
        /// text. Any other format leaves the segment empty, so the query targets the Injection node
        /// plus VALUE.
        /// </summary>
        public string GetExpectedTrace(ETraceFormat traceFormat)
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
        /// Always throws QueryException; expected traces cannot be set on a report view.
        /// </summary>
        public void SetExpectedTrace(ETraceFormat traceFormat, string trace)
		{
			QueryException queryException = new QueryException(
				"QueryBasePathInjection", 
				"The specified method is not supposed to be called  : SetExpectedTrace");

            throw queryException;
		}

		/// <summary>
		/// Parsed as an EVtSignalLabelSdh enum from the PathSignalLabel element; assigning always
		/// throws.
		/// </summary>
		public EVtSignalLabelSdh PathSignalLabel
		{
			get
			{
                return (EVtSignalLabelSdh)GetSingleXmlEnumValue(XPath + PATH_SIGNAL_LABEL + VALUE, typeof(EVtSignalLabelSdh));
			}
			set
			{
				QueryException queryException = new QueryException("QueryLopInjectionRx", "The specify fonction are not suppesed to be called  : PathSignalLabel"); 
				throw queryException;
			}
		}   

    }
}
