/*
 * Read-only view of pattern injection settings in report XML, built on QueryBaseInjection and
 * rooted at the parent path plus /Injection. GetErrorType picks the manual or automated error-type
 * node from the generation mode and reads it as an EPatternErrorType integer. AlarmType reads its
 * own node the same way. SetErrorType, both listing methods and the AlarmType setter throw
 * QueryException.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   public class QueryPatternInjection : QueryBaseInjection,
       IPatternInjection
    {
        private static string PATTERN_INJECTION = "/Injection";
        private static string ALARM_TYPE = "/AlarmType";
        /// <summary>
        /// Each generation mode has its own node holding an error type, so the same injection can
        /// report different types for manual and automated generation.
        /// </summary>
        private static string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private static string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";

        internal QueryPatternInjection(XmlDocument inputData, string xPath)
            : base(inputData, xPath + PATTERN_INJECTION)
        {
        }

        #region IPatternInjection Members
        public EPatternErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            string strErrorGenerationPath = "";
            // There is no default branch: a mode outside the two cases leaves the suffix empty, so
            // the read goes to this.XPath plus VALUE, the Injection node itself.
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    strErrorGenerationPath = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    strErrorGenerationPath = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }
            // For ErrorGenerationModeManual and parent /Report/Pat, the read path is
            // /Report/Pat/Injection/ManualErrorType followed by VALUE.
            int errorType = GetSingleXmlEnumValue(this.XPath + strErrorGenerationPath + VALUE,
                typeof(EPatternErrorType));
            return (EPatternErrorType)errorType;
        }

        /// <summary>
        /// Throws regardless of arguments, so neither generation mode's error type can be changed
        /// through this view.
        /// </summary>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EPatternErrorType errorType)
        {
            QueryException exc = new QueryException("QueryPatternInjection",
                "The specify fonction are not suppesed to be called  : SetErrorType");
            throw exc;
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            QueryException exc = new QueryException("QueryPatternInjection",
                "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
            throw exc;
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            QueryException exc = new QueryException("QueryPatternInjection",
                "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw exc;
        }

        public EPatternAlarmType AlarmType
        {
            get
            {
                int alarmType = GetSingleXmlEnumValue(this.XPath + ALARM_TYPE + VALUE,
                    typeof(EPatternAlarmType));
                return (EPatternAlarmType)alarmType;
            }
            set
            {
                QueryException exc = new QueryException("QueryPatternInjection",
                    "The specify fonction are not suppesed to be called  : AlarmType");
                throw exc;
            }
        }
        #endregion
    }
}
