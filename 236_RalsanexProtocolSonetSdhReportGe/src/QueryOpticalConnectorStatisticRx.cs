/*
 * Read-only view of an optical connector's receive statistics in report XML, rooted at the parent
 * path plus /Statistic. GetAlarm maps EOpticalConnAlarmTypeRx to an alarm node suffix and returns
 * a QueryAlarm over it. The properties read single values at this.XPath plus node name plus VALUE.
 * The four frequency values are exposed twice: the explicit IOpticalConnectorStatisticRx members
 * return the GetSingleXmlValue result typed as object, while the public members of the same names
 * read it as long. InputStatus is read as bool and PowerLevel as double.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryOpticalConnectorStatisticRx : QueryBaseObject,
       IOpticalConnectorStatisticRx
    {
        /// <summary>
        /// These are const, unlike the static fields in the sibling classes, so they are fixed at
        /// compile time. The Statistic node name matches the transmit-side class.
        /// </summary>
        private const string OPCTICAL_CONN_STATISTIC_RX = "/Statistic";
        private const string ALARM_LOS = "/AlarmLos";
        private const string ALARM_FREQUENCY = "/AlarmFrequency";
        private const string INPUT_STATUS = "/InputStatus";
        private const string FREQUENCY = "/Frequency";
        private const string NOMINAL_FREQUENCY = "/NominalFrequency";
        private const string FREQUENCY_POSITIVE_OFFSET = "/FrequencyPositiveOffset";
        private const string FREQUENCY_NEGATIVE_OFFSET = "/FrequencyNegativeOffset";
        private const string FREQUENCY_OFFSET = "/FrequencyOffset";
        private const string POWER_LEVEL = "/PowerLevel";

        internal QueryOpticalConnectorStatisticRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + OPCTICAL_CONN_STATISTIC_RX)
        {
        }

        #region IOpticalConnectorStatisticRx Members

        public ComAlarm GetAlarm(EOpticalConnAlarmTypeRx alarmType)
        {
            string strAlarmPath = "";
            switch (alarmType)
            {
                case EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxFrequency:
                    strAlarmPath = ALARM_FREQUENCY;
                    break;
                case EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxLos:
                    strAlarmPath = ALARM_LOS;
                    break;
                // Any other alarm type leaves the suffix empty, so QueryAlarm is handed the
                // Statistic path itself.
                default:
                    break;
            }

            QueryAlarm result = new QueryAlarm(this.InputData, this.XPath, strAlarmPath);
            return result;
        }

         /// <summary>
         /// Explicit implementation: only callers holding the interface type reach this getter, and
         /// they get whatever GetSingleXmlValue returns, typed as object.
         /// </summary>
         object IOpticalConnectorStatisticRx.Frequency
        {
            get
            {
                return GetSingleXmlValue(this.XPath + FREQUENCY + VALUE);
            }
        }

/// <summary>
/// Class-typed callers get the same node read as long; casting to IOpticalConnectorStatisticRx
/// switches to the object getter above.
/// </summary>
public long Frequency
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + FREQUENCY + VALUE);
            }
        }

         object IOpticalConnectorStatisticRx.FrequencyNegativeOffset
        {
            get
            {
                return GetSingleXmlValue(this.XPath + FREQUENCY_NEGATIVE_OFFSET + VALUE);
            }
        }

public long FrequencyNegativeOffset
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + FREQUENCY_NEGATIVE_OFFSET + VALUE);
            }
        }

         object IOpticalConnectorStatisticRx.FrequencyOffset
        {
            get
            {
                return GetSingleXmlValue(this.XPath + FREQUENCY_OFFSET + VALUE);
            }
        }

public long FrequencyOffset
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + FREQUENCY_OFFSET + VALUE);
            }
        }

         object IOpticalConnectorStatisticRx.FrequencyPositiveOffset
        {
            get
            {
                return GetSingleXmlValue(this.XPath + FREQUENCY_POSITIVE_OFFSET + VALUE);
            }
        }

public long FrequencyPositiveOffset
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + FREQUENCY_POSITIVE_OFFSET + VALUE);
            }
        }

        public  bool InputStatus
        {
            get
            {
                return GetSingleXmlBoolValue(this.XPath + INPUT_STATUS + VALUE);
            }
        }

         object IOpticalConnectorStatisticRx.NominalFrequency
        {
            get
            {
                return GetSingleXmlValue(this.XPath + NOMINAL_FREQUENCY + VALUE);
            }
        }

public long NominalFrequency
        {
            get
            {
                return GetSingleXmlLongValue(this.XPath + NOMINAL_FREQUENCY + VALUE);
            }
        }

        /// <summary>
        /// This is the only double read in this class, and PowerLevel has no object-typed twin.
        /// </summary>
        public  double PowerLevel
        {
            get
            {
                return GetSingleXmlDoubleValue(this.XPath + POWER_LEVEL + VALUE);
            }
        }
        #endregion
    }
}
