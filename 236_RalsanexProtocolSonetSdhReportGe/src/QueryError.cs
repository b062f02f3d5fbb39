/*
 * Wraps one error measurement under a node in a report XML document. The constructor joins the
 * parent path and the error node name, for example ".../Statistic" + "/ErrorFas". Each property
 * then adds a fixed "/Error/..." sub-path and reads the history state, current state, count, rate
 * or errored seconds. Unlike most query classes, these paths get no VALUE suffix.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryError : Query, ComError
    {
        private static string ERROR = "/Error";
        /// <summary>
        /// Static initializers run in textual order, so ERROR has to stay declared above these
        /// composites; moved below them, it would still be null here and give "/History".
        /// </summary>
        private static string HISTORY_STATE = ERROR + "/History";
        private static string CURRENT_STATE = ERROR + "/Current";
        private static string COUNT = ERROR + "/Count";
        private static string RATE = ERROR + "/Rate";
        private static string SECOND = ERROR + "/Second";



        /// <summary>
        /// The name is appended directly to xPath. An empty name roots the error at xPath itself,
        /// which is what the statistic classes pass for an error type they do not map.
        /// </summary>
        public QueryError(XmlDocument inputData, string xPath, string name)
            : base(inputData, xPath + name)
        {

        }


        #region ComError Members

        public EAlarmState HistoryState
        {
            get
            {
                int alarmState = GetSingleXmlEnumValue(XPath + HISTORY_STATE, typeof(EAlarmState));
                return (EAlarmState)alarmState;
            }
        }

        /// <summary>
        /// Interface callers get the untyped value from GetSingleXmlValue, while the Count property
        /// below returns the same node as a long.
        /// </summary>
        object IError.Count
        {
            get
            {
                return GetSingleXmlValue(XPath + COUNT);
            }
        }

        public long Count
        {
            get
            {
                return GetSingleXmlLongValue(XPath + COUNT);
            }
        }

        public double Rate
        {
            get
            {
                return GetSingleXmlDoubleValue(XPath + RATE);
            }
        }

        public EAlarmState CurrentState
        {
            get
            {
                int alarmState = GetSingleXmlEnumValue(XPath + CURRENT_STATE, typeof(EAlarmState));
                return (EAlarmState)alarmState;
            }
        }

        public int ErroredSeconds
        {
            get
            {
                return GetSingleXmlIntValue(XPath + SECOND);
            }
        }

        #endregion
    }
}
