/*
 * Reads transmit-side external timing alarms under /Synchronization/ExternalTimingTx/Statistic of
 * the caller's path. GetAlarm maps the alarm type to an element name and returns a QueryAlarm
 * built on the document, this object's XPath and that name.
 */
using System.Windows.Forms;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalTimingStatisticTx : QueryBaseObject, IExternalTimingStatisticTx
    {
        static private string SYNCHRONOZATION = "/Synchronization";
        static private string EXTERNAL_TIMING_TX = "/ExternalTimingTx";       
        static private string STATSISTIC = "/Statistic";
        static private string ALARM_LOC = "/AlarmLoc";
                
        /// <summary>
        /// For caller path /Port the base gets /Port/Synchronization/ExternalTimingTx/Statistic.
        /// </summary>
        internal QueryExternalTimingStatisticTx(XmlDocument inputData, string xPath) : base(inputData, xPath + SYNCHRONOZATION + EXTERNAL_TIMING_TX + STATSISTIC)
        {
        }                

        public ComAlarm GetAlarm(EExternalTimingAlarmTypeTx alarmType)
        {
            string strAlarm = "";
            // Loc is the only mapped type. Any other value keeps the initial empty string, which
            // is handed to QueryAlarm as is.
            switch(alarmType)
            {
                case EExternalTimingAlarmTypeTx.ExtTimingAlarmTypeTxLoc:
                    strAlarm = ALARM_LOC;
                    break;
            }            
            return new QueryAlarm(this.InputData, this.XPath, strAlarm);
        }                
    }
}
