/*
 * Transmit-side counterpart of the receive Ethernet statistic reader. It sits under /Statistic of
 * the caller's path. GetAlarm turns the alarm type into an element name and builds a QueryAlarm
 * from the document, XPath and that name.
 */
using System.Windows.Forms;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalEthernetStatisticTx : QueryBaseObject, IExternalEthernetStatisticTx
    {
        static private string EXTERNAL_ETHERNET_STATS_TX = "/Statistic";
        static private string ALARM_LINK_LOSS = "/AlarmLinkLoss";

        internal QueryExternalEthernetStatisticTx(XmlDocument inputData, string xPath) : base(inputData, xPath + EXTERNAL_ETHERNET_STATS_TX)
        {
        }

        public ComAlarm GetAlarm(EExternalEthernetAlarmTypeTx alarmType)
        {
            string strAlarm = "";
            // Link loss is the only case. An unmatched value keeps the initial empty string, and a
            // QueryAlarm is still created and returned with it.
            switch(alarmType)
            {
                case EExternalEthernetAlarmTypeTx.ExternalEthernetAlarmTypeTxLinkLoss:
                    strAlarm = ALARM_LINK_LOSS;
                    break;
            }
            return new QueryAlarm(this.InputData, this.XPath, strAlarm);
        }
    }
}
