/*
 * Gives access to the received DS1 statistics of a stored report. The constructor appends
 * "/Statistic" to the given path, and GetError and GetAlarm turn an error or alarm type into a
 * child node name. That name goes, with the XML document and the statistics path, to a new
 * QueryError or QueryAlarm. No values are read here; reading is left to the returned objects.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the Query Ds1 statistics
    /// </summary>
    public class QueryDs1StatisticRx : QueryBaseObject, IDs1StatisticRx
    {
        #region Constants

        private const string DS1_STATS_RX = "/Statistic";
        private const string DS1_ERROR_CRC6 = "/ErrorCrc6";
        private const string DS1_ERROR_FBIT = "/ErrorFBit";

        private const string DS1_ALARM_AIS = "/AlarmAis";
        private const string DS1_ALARM_OOF = "/AlarmOof";
        private const string DS1_ALARM_RAI = "/AlarmRai";

        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryDs1StatisticRx
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryDs1StatisticRx(XmlDocument inputData, string xPath) :
            base(inputData, xPath + DS1_STATS_RX)
        {
        }
        #endregion

        #region IDs1StatisticRx Members

        public ComError GetError(EDs1ErrorType errorType)
        {
            string errorTypeKey = "";

            // CRC-6 and F-bit errors map to their own nodes; any other EDs1ErrorType leaves the
            // key empty, and the QueryError is built on the statistics path itself.
            switch (errorType)
            {
                case EDs1ErrorType.Ds1ErrorTypeCrc6:
                    errorTypeKey = DS1_ERROR_CRC6;
                    break;
                case EDs1ErrorType.Ds1ErrorTypeFBit:
                    errorTypeKey = DS1_ERROR_FBIT;
                    break;
            }

            // A new QueryError is made on every call, and it shares this object's XmlDocument.
            return new QueryError(this.InputData, this.XPath, errorTypeKey);
        }

        public ComAlarm GetAlarm(EDs1AlarmType alarmType)
        {
            string alarmTypeKey = "";

            // AIS, OOF and RAI each have a node; other values pass an empty key, as in GetError.
            switch (alarmType)
            {
                case EDs1AlarmType.Ds1AlarmTypeAis:
                    alarmTypeKey = DS1_ALARM_AIS;
                    break;
                case EDs1AlarmType.Ds1AlarmTypeOof:
                    alarmTypeKey = DS1_ALARM_OOF;
                    break;
                case EDs1AlarmType.Ds1AlarmTypeRai:
                    alarmTypeKey = DS1_ALARM_RAI;
                    break;
            }

            return new QueryAlarm(this.InputData, this.XPath, alarmTypeKey);
        }

        #endregion
    }
}
