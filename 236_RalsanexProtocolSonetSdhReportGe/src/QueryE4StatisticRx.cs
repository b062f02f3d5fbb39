/*
 * Reads received E4 measurement results from the Statistic node under a caller-supplied path in a
 * report XML document. Error and alarm requests are mapped from an enum value to a sub-node name.
 * They return QueryError or QueryAlarm objects that share the same document and path, so the
 * values are read from the XML only when those objects' properties are used. The spare-bit value
 * and its mask are read directly as integers.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryE4StatisticRx : QueryBaseObject, IE4StatisticRx
    {

        private const string E4_STATS_RX = "/Statistic";

        private const string E4_ERROR_FAS = "/ErrorFas";

        private const string E4_ALARM_AIS = "/AlarmAis";
        private const string E4_ALARM_LOF = "/AlarmLof";
        private const string E4_ALARM_RAI = "/AlarmRai";

        private const string SPARE_BIT_G751 = "/SpareBitG751";
        private const string SPARE_BIT_G751_MASK = "/SpareBitG751Mask";



        // ctor
        internal QueryE4StatisticRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + E4_STATS_RX)
        {

        }

        // IE4StatisticRx members

        /// <summary>
        /// Returns a specific Error measurement result  
        /// according to the error type.
        /// </summary>
        public ComError GetError(EE4ErrorType errorType)
        {
            string errorpath = "";

            // Only the FAS error type has a node name here; any other value leaves errorpath
            // empty, and the returned QueryError then points at the Statistic node itself.
            switch (errorType)
            {
                case EE4ErrorType.E4ErrorTypeFas:
                    errorpath = E4_ERROR_FAS;
                    break;
            }

            // Example: with XPath P + "/Statistic", a FAS request gives a QueryError rooted at P +
            // "/Statistic/ErrorFas", whose Count is read from that path plus "/Error/Count".
            return new QueryError(InputData, XPath, errorpath);
        }

        /// <summary>
        /// GetAlarm returns a specific Alarm measurement result  
        /// according to the alarm type.
        /// </summary>        
        public ComAlarm GetAlarm(EE4AlarmType alarmType)
        {
            string name = "";

            switch (alarmType)
            {
                case EE4AlarmType.E4AlarmTypeAis:
                    name = E4_ALARM_AIS;
                    break;
                case EE4AlarmType.E4AlarmTypeLof:
                    name = E4_ALARM_LOF;
                    break;
                case EE4AlarmType.E4AlarmTypeRai:
                    name = E4_ALARM_RAI;
                    break;
            }

            // AIS, LOF and RAI map to their own alarm nodes. An unmapped type leaves name empty,
            // so the QueryAlarm is rooted at the Statistic node.
            return new QueryAlarm(InputData, XPath, name);
        }



        /// <summary>
        /// This property returns the G.751 spare bit value.
        /// </summary>
        public int SpareBitG751
        {
            get
            {
                // The value is read from P + "/Statistic/SpareBitG751" + VALUE, and
                // SpareBitG751Mask below follows the same pattern.
                return GetSingleXmlIntValue(XPath + SPARE_BIT_G751 + VALUE);
            }
        }


        public int SpareBitG751Mask
        {
            get
            {
                return GetSingleXmlIntValue(XPath + SPARE_BIT_G751_MASK + VALUE);
            }
        }
    }
}
