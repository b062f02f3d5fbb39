/*
 * Exposes the transmit status of an electrical connector, read as a bool from the
 * Statistic/OutputStatus + VALUE path of a report XML document. No alarms are provided for the
 * transmit side: GetAlarm always throws.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryElectricalConnectorStatisticTx : QueryBaseObject,
        IElectricalConnectorStatisticTx
    {
        private static string ELEC_CONN_STATS_TX = "/Statistic";
        private static string OUTPUT_STATUS = "/OutputStatus";

        internal QueryElectricalConnectorStatisticTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + ELEC_CONN_STATS_TX)
        {

        }

        public bool OutputStatus
        {
            get
            {
                return this.GetSingleXmlBoolValue(XPath + OUTPUT_STATUS + VALUE);
            }
        }


        public ComAlarm GetAlarm(EElectricalConnAlarmTypeTx alarmType)
        {

            // Any request for a transmit alarm throws a QueryException whose message marks it
            // obsolete, whatever the alarm type.
            throw new QueryException("QueryElectricalConnectorStatisticTx.GetAlarm", "Obsolete.");
        }

    }
}
