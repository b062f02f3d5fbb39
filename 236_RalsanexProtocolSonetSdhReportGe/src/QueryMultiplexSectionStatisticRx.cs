/*
 * Exposes the multiplex-section receive statistics of a report XML document as
 * IMultiplexSectionStatisticRx. The constructor appends /MsStatistic to the parent path before
 * handing it to the base class. Each getter maps one error or alarm enum member to a child node
 * suffix and wraps the document, this.XPath and that suffix in a new QueryError or QueryAlarm. The
 * getters read no value themselves; reading is left to the returned object.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryMultiplexSectionStatisticRx : QueryBaseObject,
       IMultiplexSectionStatisticRx
    {
        private static string MS_STATISTIC_RX = "/MsStatistic";
        internal QueryMultiplexSectionStatisticRx(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath + MS_STATISTIC_RX)
        {
        }
        #region IMultiplexSectionStatisticRx Members

        public ComError GetError(EMultiplexSectionErrorType errorType)
        {
            string strErrorPath = "";
            switch (errorType)
            {
                case EMultiplexSectionErrorType.MultSectionErrorTypeB2:
                    strErrorPath = ERROR_B2;
                    break;
                case EMultiplexSectionErrorType.MultSectionErrorTypeRei:
                    strErrorPath = ERROR_REI;
                    break;
                // An unlisted error type keeps the empty suffix, so QueryError is given the
                // MsStatistic path itself.
                default:
                    break;
            }
            QueryError result = new QueryError(this.InputData, this.XPath, strErrorPath);
            return result;
        }

        public ComAlarm GetAlarm(EMultiplexSectionAlarmType alarmType)
        {
            string strAlarmPath = "";
            switch (alarmType)
            {
                case EMultiplexSectionAlarmType.MultSectionAlarmTypeAis:
                    strAlarmPath = ALARM_AIS;
                    break;
                case EMultiplexSectionAlarmType.MultSectionAlarmTypeRdi:
                    strAlarmPath = ALARM_RDI;
                    break;
                // Alarms follow the same rule: an unlisted type passes an empty suffix to
                // QueryAlarm.
                default:
                    break;
            }

            QueryAlarm result = new QueryAlarm(this.InputData, this.XPath, strAlarmPath);
            return result;
        }
        /// <summary>
        /// These suffixes are appended to the MsStatistic path by the getters above, giving for
        /// example &lt;parent&gt;/MsStatistic plus /ErrorB2.
        /// </summary>
        private static string ALARM_AIS = "/AlarmAis";
        private static string ALARM_RDI = "/AlarmRdi";
        private static string ERROR_B2 = "/ErrorB2";
        private static string ERROR_REI = "/ErrorRei";


        #endregion
    }
}
