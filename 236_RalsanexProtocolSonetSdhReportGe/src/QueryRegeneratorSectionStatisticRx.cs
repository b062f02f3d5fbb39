/*
 * Reads received regenerator section statistics from a report XML document, through
 * IRegeneratorSectionStatisticRx. The object is rooted at the caller's path plus /RsStatistic.
 * GetError and GetAlarm read nothing themselves: they return new QueryError or QueryAlarm objects
 * given the same document, this path and the chosen sub-element. The trace properties read their
 * values directly through the base readers, and every member only reads.
 */
using System;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryRegeneratorSectionStatisticRx : QueryBaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionStatisticRx
    {
        #region module constants

        /// <summary>
        /// Appended by the constructor; root for every error, alarm and trace lookup in this class.
        /// </summary>
        private static String MS_STATISTIC_RX = "/RsStatistic";
        /// <summary>
        /// Alarm sub-elements handed to QueryAlarm by GetAlarm.
        /// </summary>
        private static String ALARM_LOF = "/AlarmLof";
        private static String ALARM_SEF = "/AlarmSef";
        private static String ALARM_TIM = "/AlarmTim";
        /// <summary>
        /// The only error sub-element; GetError maps just the B1 error type to it.
        /// </summary>
        private static String ERROR_B1 = "/ErrorB1";
        /// <summary>
        /// Segment read as an ETraceFormat by the TraceFormat getter.
        /// </summary>
        private static String TRACE_FORMAT = "/TraceFormat";
        /// <summary>
        /// The received trace text is read from this /String child, whatever TraceFormat holds.
        /// </summary>
        private static String TRACE = "/Trace/String";
        /// <summary>
        /// Segment read as a boolean by TraceValidityStatus.
        /// </summary>
        private static String TRACE_VALIDITY_STATUS = "/TraceValidityStatus";

        #endregion
        #region module constructors

        internal QueryRegeneratorSectionStatisticRx(XmlDocument inputData, String xPath) : base(inputData, xPath + MS_STATISTIC_RX) { }
        #endregion
        #region public methods

        /// <summary>
        /// Builds a fresh QueryError on each call; the reading is left to that object.
        /// </summary>
        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType errorType)
        {
            String checkForError = "";
            // Only B1 is mapped; any other type passes an empty sub-element.
            switch (errorType)
            {
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType.RegSectionErrorTypeB1:
                    checkForError = ERROR_B1; break;
            }

            return new QueryError(InputData, XPath, checkForError);
        }
        
        /// <summary>
        /// Maps LOF, SEF or TIM to its element and wraps it in a new QueryAlarm; other alarm types
        /// pass an empty sub-element.
        /// </summary>
        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType alarmType)
        {
            String checkForAlarm = "";
            switch (alarmType)
            {
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType.RegSectionAlarmTypeLof:
                    checkForAlarm = ALARM_LOF; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType.RegSectionAlarmTypeSef:
                    checkForAlarm = ALARM_SEF; break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType.RegSectionAlarmTypeTim:
                    checkForAlarm = ALARM_TIM; break;
            }
            return new QueryAlarm(InputData, XPath, checkForAlarm);
        }
        
        public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
        {
            get
            {
                // Reads the trace format element and casts the int to ETraceFormat.
                int value = base.GetSingleXmlEnumValue(XPath + TRACE_FORMAT + VALUE, typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat));
                return (Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat)value;
            }
        }
        
        public string Trace
        {
            get
            {
                // Query is XPath + /Trace/String + VALUE, returned as text.
                return base.GetSingleXmlValue(XPath + TRACE + VALUE);
            }
        }
       
        public bool TraceValidityStatus
        {
            get
            {
                // Read through the base boolean reader.
                return base.GetSingleXmlBoolValue(XPath + TRACE_VALIDITY_STATUS + VALUE); ;
            }
        }
        #endregion
    } 
}
