/*
 * Read-only view of received path statistics: errors, alarms, trace and signal label. GetError and
 * GetAlarm translate an enum into a node suffix and return a new QueryError or QueryAlarm that
 * carries the document, this object's path and that suffix, leaving the actual reads to those
 * objects. The remaining properties read single values directly at XPath + node + VALUE. Unlike
 * the injection classes, the properties here have getters only.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Instrument8100.Interop;
    using System;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    public abstract class QueryBasePathStatisticRx : QueryBaseObject, IBasePathStatisticRx
    {
        #region Variables

        /// <summary>
        /// Static node names shared by every instance; the error and alarm suffixes are handed to
        /// QueryError and QueryAlarm rather than read here.
        /// </summary>
        private static string PATH_ERROR_B3 = "/ErrorB3";
        private static string PATH_ERROR_REI = "/ErrorRei";
        private static string PATH_ALARM_AIS = "/AlarmAis";
        private static string PATH_ALARM_ERDI_PCD = "/AlarmErdiPcd";
        private static string PATH_ALARM_ERDI_PPD = "/AlarmErdiPpd";
        private static string PATH_ALARM_ERDI_PSD = "/AlarmErdiPsd";
        private static string PATH_ALARM_LOM = "/AlarmLom";
        private static string PATH_ALARM_LOP = "/AlarmLop";
        private static string PATH_ALARM_Pdi = "/AlarmPdi";
        private static string PATH_ALARM_Plm = "/AlarmPlm";
        private static string PATH_ALARM_RDI = "/AlarmRdi";
        private static string PATH_ALARM_TIM = "/AlarmTim";
        private static string PATH_ALARM_UNEQ = "/AlarmUneq";
        private static string PATH_SIGNAL_LABEL = "/PathSignalLabel";

        private static string TRACE_FORMAT = "/TraceFormat";
        /// <summary>
        /// The received trace has a single node, not separate 16-byte and 64-byte nodes as on the
        /// injection side.
        /// </summary>
        private static string TRACE = "/Trace/String";
        private static string TRACE_VALID_STATUS = "/TraceValidnessStatus";
        #endregion

        internal QueryBasePathStatisticRx(XmlDocument inputData, string xPath) : base(inputData,xPath)
        {
        }

        #region IBasePathStatisticRx Members

        public ComError GetError(EPathErrorType errorType)
        {
            string ComErrorxPath = "";
            switch (errorType)
            {
                case EPathErrorType.PathErrorTypeB3:
                    ComErrorxPath = PATH_ERROR_B3;
                    break;
                case EPathErrorType.PathErrorTypeRei:
                    ComErrorxPath = PATH_ERROR_REI;
                    break;
            }
            // Each call builds a fresh QueryError, and a type other than B3 or REI passes an empty
            // suffix.
            return new QueryError(InputData,XPath,ComErrorxPath);
        }

        public ComAlarm GetAlarm(EPathAlarmType alarmType)
        {
            // Eleven alarm types are mapped; for PathAlarmTypeLop with base path "/Rx", the alarm
            // object gets "/Rx" and "/AlarmLop".
            string AlarmxPath = "";
            switch (alarmType)
            {
                case EPathAlarmType.PathAlarmTypeAis:
                    AlarmxPath = PATH_ALARM_AIS;
                    break;
                case EPathAlarmType.PathAlarmTypeErdiPcd:
                    AlarmxPath = PATH_ALARM_ERDI_PCD;
                    break;
                case EPathAlarmType.PathAlarmTypeErdiPpd:
                    AlarmxPath = PATH_ALARM_ERDI_PPD;
                    break;
                case EPathAlarmType.PathAlarmTypeErdiPsd:
                    AlarmxPath = PATH_ALARM_ERDI_PSD;
                    break;
                case EPathAlarmType.PathAlarmTypeLom:
                    AlarmxPath = PATH_ALARM_LOM;
                    break;
                case EPathAlarmType.PathAlarmTypeLop:
                    AlarmxPath = PATH_ALARM_LOP;
                    break;
                case EPathAlarmType.PathAlarmTypePdi:
                    AlarmxPath = PATH_ALARM_Pdi;
                    break;
                case EPathAlarmType.PathAlarmTypePlm:
                    AlarmxPath = PATH_ALARM_Plm;
                    break;
                case EPathAlarmType.PathAlarmTypeRdi:
                    AlarmxPath = PATH_ALARM_RDI;
                    break;
                case EPathAlarmType.PathAlarmTypeTim:
                    AlarmxPath = PATH_ALARM_TIM;
                    break;
                case EPathAlarmType.PathAlarmTypeUneq:
                    AlarmxPath = PATH_ALARM_UNEQ;
                    break;
            }
            return new QueryAlarm(InputData, XPath, AlarmxPath);
        }

        public ETraceFormat TraceFormat
        {
            get
            {
                // The integer read through ETraceFormat is cast to the enum; Trace below returns
                // the text whatever this format is.
                int value = GetSingleXmlEnumValue(XPath + TRACE_FORMAT + VALUE, typeof(ETraceFormat));
                return (ETraceFormat)value;
            }
        }

        public string Trace
        {
            get
            {
                return GetSingleXmlValue(XPath + TRACE + VALUE);
            }
        }

        public EPathSignalLabelSdh PathSignalLabel
        {
            get
            {
                return (EPathSignalLabelSdh)GetSingleXmlEnumValue(XPath + PATH_SIGNAL_LABEL + VALUE, typeof(EPathSignalLabelSdh));
            }
        }

        public bool TraceValidityStatus
        {
            get
            {
                // Reads the TraceValidnessStatus node, whose name differs from the property name.
                return GetSingleXmlBoolValue(XPath + TRACE_VALID_STATUS + VALUE);
            }
        }


        #endregion
    }
}
