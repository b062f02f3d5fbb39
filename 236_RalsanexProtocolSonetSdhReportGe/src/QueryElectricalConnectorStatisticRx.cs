/*
 * Reads received-signal measurements for an electrical connector from the Statistic node of a
 * report XML document. Amplitude and power level are returned as doubles and the input status as a
 * bool. Error and alarm requests return QueryError or QueryAlarm objects rooted at a sub-node
 * chosen by enum. Each frequency value has two forms: the explicit IElectricalConnectorStatisticRx
 * implementation returns the raw value from GetSingleXmlValue as an object, while the public
 * property of the same name returns it as a long.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryElectricalConnectorStatisticRx : QueryBaseObject,
        IElectricalConnectorStatisticRx
    {
        /// <summary>
        /// Appended by the constructor. The other names are leaves placed after it, each followed
        /// by VALUE, except the error and alarm names, which become roots for QueryError and
        /// QueryAlarm.
        /// </summary>
        private static string ELEC_CONN_STATS_RX = "/Statistic";
        private static string ERROR_BPV = "/ErrorBpv";
        private static string ERROR_EXZ = "/ErrorExz";
        private static string ALARM_FREQ = "/AlarmFrequency";
        private static string ALARM_LOS = "/AlarmLos";
        private static string AMPLITUDE = "/Amplitude";
        private static string POWER_LEVEL = "/PowerLevel";
        private static string FREQ_OFFSET = "/FrequencyOffset";
        private static string FREQ_POSITIVE_OFFSET = "/FrequencyPositiveOffset";
        private static string FREQ_NEGATIVE_OFFSET = "/FrequencyNegativeOffset";
        private static string NOMINAL_FREQ = "/NominalFrequency";
        private static string FREQUENCY = "/Frequency";
        private static string INPUT_STATUS = "/InputStatus";

        /// <summary>
        /// Example: given parent path P, XPath becomes P + "/Statistic", so Amplitude reads P +
        /// "/Statistic/Amplitude" + VALUE.
        /// </summary>
        internal QueryElectricalConnectorStatisticRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + ELEC_CONN_STATS_RX)
        { }

        public double Amplitude
        {
            get
            {
                return GetSingleXmlDoubleValue(XPath + AMPLITUDE + VALUE);
            }
        }

        /// <summary>
        /// This method returns a specific Error measurement result according to the first parameter.
        /// </summary>
        public ComError GetError(EElectricalConnErrorType errorType)
        {
            string errorpath = "";

            // The CV error type is stored under the "/ErrorBpv" node and EXZ under "/ErrorExz".
            // Other types leave errorpath empty, so the error is rooted at the Statistic node.
            switch (errorType)
            {
                case EElectricalConnErrorType.ElectConnErrorTypeCv:
                    errorpath = ERROR_BPV;
                    break;
                case EElectricalConnErrorType.ElectConnErrorTypeExz:
                    errorpath = ERROR_EXZ;
                    break;
            }

            return new QueryError(InputData, XPath, errorpath);
        }

        public double PowerLevel
        {
            get
            {
                return GetSingleXmlDoubleValue(XPath + POWER_LEVEL + VALUE);
            }
        }

        /// <summary>
        /// Explicit interface member: callers holding the interface get the untyped value, while
        /// callers holding this class get the long property below.
        /// </summary>
        object IElectricalConnectorStatisticRx.FrequencyOffset
        {
            get
            {
                return GetSingleXmlValue(XPath + FREQ_OFFSET + VALUE);
            }
        }

        /// <summary>
        /// The same FrequencyOffset node as the interface member above, read through the long
        /// helper instead.
        /// </summary>
        public long FrequencyOffset
        {
            get
            {
                return GetSingleXmlLongValue(XPath + FREQ_OFFSET + VALUE);
            }
        }

        public ComAlarm GetAlarm(EElectricalConnAlarmTypeRx alarmType)
        {
            string path = "";

            // Frequency and LOS alarms have their own nodes. An unmapped type leaves path empty,
            // and the QueryAlarm is then rooted at the Statistic node.
            switch (alarmType)
            {
                case EElectricalConnAlarmTypeRx.ElectConnAlarmTypeRxFrequency:
                    path = ALARM_FREQ;
                    break;
                case EElectricalConnAlarmTypeRx.ElectConnAlarmTypeRxLos:
                    path = ALARM_LOS;
                    break;
            }

            return new QueryAlarm(InputData, XPath, path);
        }

        object IElectricalConnectorStatisticRx.NominalFrequency
        {
            get
            {
                return GetSingleXmlValue(XPath + NOMINAL_FREQ + VALUE);
            }
        }

        public long NominalFrequency
        {
            get
            {
                return GetSingleXmlLongValue(XPath + NOMINAL_FREQ + VALUE);
            }
        }

        object IElectricalConnectorStatisticRx.Frequency
        {
            get
            {
                return GetSingleXmlValue(XPath + FREQUENCY + VALUE);
            }
        }

        public long Frequency
        {
            get
            {
                return GetSingleXmlLongValue(XPath + FREQUENCY + VALUE);
            }
        }

        /// <summary>
        /// The input status is read as a bool from the InputStatus leaf.
        /// </summary>
        public bool InputStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + INPUT_STATUS + VALUE);
            }

        }

        /// <summary>
        /// The negative and positive offsets follow the same pattern as FrequencyOffset: an untyped
        /// value for interface callers and a long for direct callers.
        /// </summary>
        object IElectricalConnectorStatisticRx.FrequencyNegativeOffset
        {
            get
            {
                return GetSingleXmlValue(XPath + FREQ_NEGATIVE_OFFSET + VALUE);
            }
        }

        public long FrequencyNegativeOffset
        {
            get
            {
                return GetSingleXmlLongValue(XPath + FREQ_NEGATIVE_OFFSET + VALUE);
            }
        }

        object IElectricalConnectorStatisticRx.FrequencyPositiveOffset
        {
            get
            {
                return GetSingleXmlValue(XPath + FREQ_POSITIVE_OFFSET + VALUE);
            }
        }

        public long FrequencyPositiveOffset
        {
            get
            {
                return GetSingleXmlLongValue(XPath + FREQ_POSITIVE_OFFSET + VALUE);
            }
        }
    }
}
