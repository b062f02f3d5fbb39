/*
 * Exposes pattern receive statistics of report XML, rooted at the parent path plus /Statistic.
 * GetError and GetAlarm each map one enum member to a node suffix: bit error to /ErrorBitError and
 * LSS to /AlarmLss. They wrap the document, this.XPath and the suffix in a new QueryError or
 * QueryAlarm and read no value themselves.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   public class QueryPatternStatisticRx : QueryBaseObject,
       IPatternStatisticRx
    {
 
        private static string PATTERN_STATISTIC_RX = "/Statistic";
        private static string ALARM_LSS = "/AlarmLss";
        private static string ERROR_BIT = "/ErrorBitError";

        internal QueryPatternStatisticRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + PATTERN_STATISTIC_RX)
        {
        }


        #region IPatternStatisticRx Members

        public ComError GetError(EPatternErrorType errorType)
        {
            string strErrorPath = "";
            switch (errorType)
            {
                case EPatternErrorType.PatternErrorTypeBitError:
                    strErrorPath = ERROR_BIT;
                    break;
                // Any other error type passes an empty suffix, pointing QueryError at the
                // Statistic node.
                default:
                    break;
            }
            QueryError result = new QueryError(this.InputData, this.XPath, strErrorPath);
            return result;
        }

        public ComAlarm GetAlarm(EPatternAlarmType alarmType)
        {
            string strAlarmPath = "";
            switch (alarmType)
            {
                case EPatternAlarmType.PatternAlarmTypeLss:
                    strAlarmPath = ALARM_LSS;
                    break;
                // Likewise, alarm types other than LSS give QueryAlarm an empty suffix.
                default:
                    break;
            }

            QueryAlarm result = new QueryAlarm(this.InputData, this.XPath, strAlarmPath);
            return result;
        }


        #endregion
    }
}
