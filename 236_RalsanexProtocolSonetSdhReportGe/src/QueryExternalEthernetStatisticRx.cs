/*
 * Reads receive-side external Ethernet alarms under the /Statistic node of the caller's path.
 * GetAlarm turns the requested alarm type into an element name, then passes the document, this
 * object's XPath and that name to a new QueryAlarm, which does the reading.
 */
using System.Windows.Forms;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalEthernetStatisticRx : QueryBaseObject, IExternalEthernetStatisticRx
    {
        static private string EXTERNAL_ETHERNET_STATS_RX = "/Statistic";
        static private string ALARM_LINK_LOSS = "/AlarmLinkLoss";
                
        internal QueryExternalEthernetStatisticRx(XmlDocument inputData, string xPath) : base(inputData, xPath + EXTERNAL_ETHERNET_STATS_RX)
        {
        }                

        public ComAlarm GetAlarm(EExternalEthernetAlarmTypeRx alarmType)
        {
            string strAlarm = "";
            // Only link loss is mapped. Any other value leaves strAlarm as the empty string it
            // starts with, and that is passed on to QueryAlarm unchanged.
            switch(alarmType)
            {
                case EExternalEthernetAlarmTypeRx.ExternalEthernetAlarmTypeRxLinkLoss:
                    strAlarm = ALARM_LINK_LOSS;
                    break;
            }            
            return new QueryAlarm(this.InputData, this.XPath, strAlarm);
        }                        
    }
}
