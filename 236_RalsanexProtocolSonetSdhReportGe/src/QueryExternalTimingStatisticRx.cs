/*
 * Reads receive-side external timing results from the report under
 * /Synchronization/ExternalTimingRx/Statistic of the caller's path. GetAlarm maps one of four
 * alarm types to an element name and returns a QueryAlarm built on this object's document and
 * XPath. The three frequency values each exist twice. The interface members typed object return
 * the raw value from GetSingleXmlValue, and the public long properties return
 * GetSingleXmlLongValue. Which one runs depends on whether the caller holds an
 * IExternalTimingStatisticRx or this class.
 */
using System.Windows.Forms;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalTimingStatisticRx : QueryBaseObject, IExternalTimingStatisticRx
    {
        /// <summary>
        /// The first three segments build the base path; the Alarm constants name alarm elements
        /// for GetAlarm, and the rest name the frequency elements.
        /// </summary>
        static private string SYNCHRONOZATION = "/Synchronization";
        static private string EXTERNAL_TIMING_RX = "/ExternalTimingRx";       
        static private string STATSISTIC = "/Statistic";
        static private string ALARM_LOS = "/AlarmLos";
        static private string ALARM_LOF = "/AlarmLof";
        static private string ALARM_AIS = "/AlarmAis";
        static private string ALARM_FREQUENCY = "/AlarmFrequency";
        static private string FREQUENCY = "/Frequency";
        static private string NOMINAL_FREQUENCY = "/NominalFrequency";
        static private string FREQUENCY_OFFSET = "/FrequencyOffset";
                
        /// <summary>
        /// For caller path /Port the base gets /Port/Synchronization/ExternalTimingRx/Statistic,
        /// the parent of every alarm and frequency element below.
        /// </summary>
        internal QueryExternalTimingStatisticRx(XmlDocument inputData, string xPath) : base(inputData, xPath + SYNCHRONOZATION + EXTERNAL_TIMING_RX + STATSISTIC)
        {
        }                

        public ComAlarm GetAlarm(EExternalTimingAlarmTypeRx alarmType)
        {
            string strAlarm = "";
            // Each of the four listed alarm types picks its own element. An unlisted value leaves
            // strAlarm empty, and it is still passed to QueryAlarm.
            switch(alarmType)
            {
                case EExternalTimingAlarmTypeRx.ExtTimingAlarmTypeRxAis:
                    strAlarm = ALARM_AIS;
                    break;
                case EExternalTimingAlarmTypeRx.ExtTimingAlarmTypeRxFrequency:
                    strAlarm = ALARM_FREQUENCY;
                    break;
                case EExternalTimingAlarmTypeRx.ExtTimingAlarmTypeRxLof:
                    strAlarm = ALARM_LOF;
                    break;
                case EExternalTimingAlarmTypeRx.ExtTimingAlarmTypeRxLos:
                    strAlarm = ALARM_LOS;
                    break;
            }            
            return new QueryAlarm(this.InputData, this.XPath, strAlarm);
        }                

        /// <summary>
        /// Explicit interface member: code holding the interface gets whatever GetSingleXmlValue
        /// returns for FrequencyOffset, not a parsed long.
        /// </summary>
        object IExternalTimingStatisticRx.FrequencyOffset
        {
            get
            {
                return GetSingleXmlValue(XPath + FREQUENCY_OFFSET + VALUE);
            }
        }

        /// <summary>
        /// Class-typed callers get the same element read as a long through GetSingleXmlLongValue.
        /// </summary>
        public long FrequencyOffset
        {
            get
            {
                return GetSingleXmlLongValue(XPath + FREQUENCY_OFFSET + VALUE);
            }
        }

        /// <summary>
        /// As with FrequencyOffset, the interface view returns the raw value while the public
        /// property below returns a long; both read the NominalFrequency child plus VALUE.
        /// </summary>
        object IExternalTimingStatisticRx.NominalFrequency
        {
            get
            {
                return GetSingleXmlValue(XPath + NOMINAL_FREQUENCY + VALUE);
            }
        }

        public long NominalFrequency
        {
            get
            {
                return GetSingleXmlLongValue(XPath + NOMINAL_FREQUENCY + VALUE);
            }
        }

        /// <summary>
        /// Interface view of Frequency, returning the raw value from GetSingleXmlValue; the class
        /// property below reads the same path as a long.
        /// </summary>
        object IExternalTimingStatisticRx.Frequency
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
    }
}
