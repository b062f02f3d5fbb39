/*
 * Reads the error and alarm injection settings of an electrical connector from the Injection node
 * of a report XML document. The error type is kept under separate nodes for manual and automated
 * generation, and GetErrorType picks one of them from the mode passed in. The alarm type is read
 * directly. Attempts to set either value, or to list the available types, throw QueryException.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryElectricalConnectorInjection : QueryBaseInjection,
    IElectricalConnectorInjection
    {

        private const string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private const string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        private const string ALARM_TYPE = "/AlarmType";

        /// <summary>
        /// Appended in the constructor, so every later path starts with parent + "/Injection".
        /// </summary>
        private const string ELEC_CONN_INJECTION = "/Injection";

        internal QueryElectricalConnectorInjection(XmlDocument inputData, string xPath)
            : base(inputData, xPath + ELEC_CONN_INJECTION)
        {
        }

        public EElectricalConnErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            string path = string.Empty;
            // Automated and manual modes select different nodes. Any other mode leaves path empty,
            // and the read then targets XPath + VALUE.
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    path = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    path = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }



            // Example: automated mode with parent path P reads P + "/Injection/AutomatedErrorType"
            // + VALUE and casts the result to EElectricalConnErrorType.
            return (EElectricalConnErrorType)GetSingleXmlEnumValue(XPath + path + VALUE, typeof(EElectricalConnErrorType));

        }



        /// <summary>
        /// The error type cannot be changed through this report view, so this method throws.
        /// </summary>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EElectricalConnErrorType errorType)
        {
            QueryException exception = new QueryException(
               "QueryElectricalConnectorInjection",
               "The specify fonction are not suppesed to be called  : SetErrorType");

            throw exception;
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            QueryException exception = new QueryException(
            "QueryElectricalConnectorInjection",
            "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");

            throw exception;
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            QueryException exception = new QueryException(
            "QueryElectricalConnectorInjection",
            "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");

            throw exception;
        }


        public EElectricalConnAlarmTypeRx AlarmType
        {
            get
            {
                // The alarm type is stored under "/AlarmType" and read as the receive-side alarm
                // enum EElectricalConnAlarmTypeRx.
                return (EElectricalConnAlarmTypeRx)GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(EElectricalConnAlarmTypeRx));
            }
            set
            {
                QueryException exception = new QueryException(
                   "QueryElectricalConnectorInjection",
                   "The specify fonction are not suppesed to be called  : AlarmType");

                throw exception;
            }
        }
    }
}
