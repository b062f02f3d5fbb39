/*
 * Gives access to received DS3 statistics. The constructor appends "/Statistic" to the given path.
 * GetError and GetAlarm turn an enum value into a child node name and return a new QueryError or
 * QueryAlarm built from the XML document, that path and the node name. Reading of the values
 * themselves happens in those returned objects, not here.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the Query Ds3 statistics
    /// </summary>
    public class QueryDs3StatisticRx : QueryBaseObject, IDs3StatisticRx
    {
        #region Constants

        private const string DS3_STATS_RX = "/Statistic";
        private const string DS3_ERROR_CBIT = "/ErrorCBit";
        private const string DS3_ERROR_FBIT = "/ErrorFBit";
        private const string DS3_ERROR_FEBE = "/ErrorFebe";
        private const string DS3_ERROR_PBIT = "/ErrorPBit";

        /// <summary>
        /// Alarm node names; the Ds3AlarmTypeRai case is looked up under the "/AlarmRdi" node, so
        /// the enum name and the node name differ there.
        /// </summary>
        private const string DS3_ALARM_AIS = "/AlarmAis";
        private const string DS3_ALARM_IDLE = "/AlarmIdle";
        private const string DS3_ALARM_OOf = "/AlarmOof";
        private const string DS3_ALARM_RDI = "/AlarmRdi";

        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryDs3StatisticRx
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryDs3StatisticRx(XmlDocument inputData, string xPath) :
            base(inputData, xPath + DS3_STATS_RX)
        {
        }
        #endregion

        #region IDs3StatisticRx Members

        public ComError GetError(EDs3ErrorType errorType)
        {
            string errorTypeKey = "";

            // Four error types map to four nodes; any other value leaves errorTypeKey empty, and
            // the QueryError is built on the statistics path alone.
            switch (errorType)
            {
                case EDs3ErrorType.Ds3ErrorTypeCBit:
                    errorTypeKey = DS3_ERROR_CBIT;
                    break;
                case EDs3ErrorType.Ds3ErrorTypeFBit:
                    errorTypeKey = DS3_ERROR_FBIT;
                    break;
                case EDs3ErrorType.Ds3ErrorTypeFebe:
                    errorTypeKey = DS3_ERROR_FEBE;
                    break;
                case EDs3ErrorType.Ds3ErrorTypePBit:
                    errorTypeKey = DS3_ERROR_PBIT;
                    break;
            }

            return new QueryError(this.InputData, this.XPath, errorTypeKey);
        }

        public ComAlarm GetAlarm(EDs3AlarmType alarmType)
        {
            string alarmTypeKey = "";

            // Values without a case leave alarmTypeKey empty, as in GetError.
            switch (alarmType)
            {
                case EDs3AlarmType.Ds3AlarmTypeAis:
                    alarmTypeKey = DS3_ALARM_AIS;
                    break;
                case EDs3AlarmType.Ds3AlarmTypeIdle:
                    alarmTypeKey = DS3_ALARM_IDLE;
                    break;
                case EDs3AlarmType.Ds3AlarmTypeOof:
                    alarmTypeKey = DS3_ALARM_OOf;
                    break;
                case EDs3AlarmType.Ds3AlarmTypeRai:
                    alarmTypeKey = DS3_ALARM_RDI;
                    break;
            }

            // Each call returns a fresh QueryAlarm over the same XmlDocument and statistics path.
            return new QueryAlarm(this.InputData, this.XPath, alarmTypeKey);
        }
        #endregion
    }
}
