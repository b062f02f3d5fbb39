/*
 * Read-only view of an optical connector's alarm injection settings in report XML, rooted at the
 * parent path plus /Injection. AlarmGenerationStatus reads a bool. AlarmType reads an integer
 * through the base enum helper with EOpticalConnAlarmTypeRx and casts it. Both append their node
 * name and VALUE to this.XPath. The setters and GetAvailableAlarmTypes throw QueryException.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryOpticalConnectorInjection : QueryBaseObject,
       IOpticalConnectorInjection
    {
        private static string OPTICAL_CONN_INJECTION = "/Injection";
        private static string ALARM_TYPE = "/AlarmType";
        private static string ALARM_GENERATION_STATUS = "/AlarmGenerationStatus";

        internal QueryOpticalConnectorInjection(XmlDocument inputData, string xPath)
            : base(inputData, xPath + OPTICAL_CONN_INJECTION)
        {
        }

        #region IOpticalConnectorInjection Members

        /// <summary>
        /// Throws on every call, so callers cannot list alarm types from this view.
        /// </summary>
        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            QueryException exc = new QueryException("QueryOpticalConnectorInjection",
                "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw exc;
        }

        public bool AlarmGenerationStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + ALARM_GENERATION_STATUS + VALUE);
            }
            set
            {
                QueryException exc = new QueryException("QueryOpticalConnectorInjection",
                    "The specify fonction are not suppesed to be called  : AlarmGenerationStatus");
                throw exc;
            }
        }

        /// <summary>
        /// The injected alarm type uses the receive-side alarm enum, the same one
        /// QueryOpticalConnectorStatisticRx.GetAlarm maps to node suffixes.
        /// </summary>
        public EOpticalConnAlarmTypeRx AlarmType
        {
            get
            {
                int alarmTypeRx = GetSingleXmlEnumValue(this.XPath + ALARM_TYPE + VALUE,
                    typeof(EOpticalConnAlarmTypeRx));
                return (EOpticalConnAlarmTypeRx)alarmTypeRx;
            }
            set
            {
                QueryException exc = new QueryException("QueryOpticalConnectorInjection",
                    "The specify fonction are not suppesed to be called  : AlarmType");
                throw exc;
            }
        }
        #endregion
    }
}
