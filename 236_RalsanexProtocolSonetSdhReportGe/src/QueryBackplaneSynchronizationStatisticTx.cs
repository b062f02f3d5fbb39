/*
 * Gives read access to transmit-side backplane synchronization alarms stored under the Statistic
 * node of a report. GetAlarm picks a node suffix from the alarm type and returns a new QueryAlarm
 * bound to the same document, the same base path and that suffix.
 */
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using Instrument8100.Interop;
    using Design.ReportGenerator;
    using System.Xml.XPath;

    public class QueryBackplaneSynchronizationStatisticTx : QueryBaseObject, IBackplaneSynchronizationStatisticTx
    {
        private static string BACKPLANE_SYNC_STATS_TX = "/Statistic";
        private static string BACKPLANE_SYNC_ALARMLOC = "/AlarmLoc";

        public QueryBackplaneSynchronizationStatisticTx(XmlDocument inputData, string xPath) 
            : base (inputData, xPath + BACKPLANE_SYNC_STATS_TX)
        {}

        #region IBackplaneSynchronizationStatisticTx Members

        public ComAlarm GetAlarm(EBackplaneSynchronizationAlarmTypeTx alarmType)
        {
            string AlarmxPath = "";
            switch (alarmType)
            {
                case EBackplaneSynchronizationAlarmTypeTx.BckSyncAlarmTypeTxLoc:
                    AlarmxPath = BACKPLANE_SYNC_ALARMLOC;
                    break;
            }
            // A new QueryAlarm is built on each call, and any alarm type other than
            // BckSyncAlarmTypeTxLoc leaves the suffix empty.
            return new QueryAlarm(InputData, XPath, AlarmxPath);
        }

        #endregion
    }
}
