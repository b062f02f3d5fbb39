/*
 * Reads GFP path-level injection settings from an XML report: the error type per generation mode,
 * the reserved PLI type and the alarm type. The constructor appends "/Injection" to the caller's
 * XPath. Each getter reads an enum stored as int at path + element + VALUE and casts it to the
 * instrument enum. Setters and every action or list method always throw QueryException, so the
 * object only reports values.
 */
using System.Xml;

using Instrument        = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseInjection  = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseInjection;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpInjection : QueryBaseInjection, Instrument.IGfpInjection
    {
        /// <summary>
        /// These three names are instance fields, unlike ALARM_TYPE and GFP_INJECTION, which are
        /// static. All of them are used the same way, by concatenation onto XPath.
        /// </summary>
        private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        private string RESERVED_PLI_TYPE = "/ReservedPliType";
        
        private static string ALARM_TYPE = "/AlarmType";

        private static string GFP_INJECTION = "/Injection";

        /// <summary>
        /// Derives from QueryBaseInjection. Example: xPath "/R/Gfp" gives "/R/Gfp/Injection".
        /// </summary>
        internal QueryGfpInjection(
            System.Xml.XmlDocument inputData, string xPath) : base(inputData, xPath + GFP_INJECTION)
        {
        }

        public Instrument.EGfpErrorTypeTx GetErrorType(Instrument.EErrorGenerationMode errorGenerationMode)
        {
            // Chooses the manual or automated error-type element. A mode that matches neither case
            // leaves errorPath empty, and the query becomes XPath + VALUE.
            string errorPath = "";
            switch (errorGenerationMode)
            {
                case Instrument.EErrorGenerationMode.ErrorGenerationModeAutomated:
                    errorPath = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case Instrument.EErrorGenerationMode.ErrorGenerationModeManual:
                    errorPath = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }

            // The helper is given EGfpErrorTypeTx as the target type and returns an int, which the
            // cast turns back into that enum.
            int result = GetSingleXmlEnumValue(XPath + errorPath + VALUE,
                typeof (Instrument.EGfpErrorTypeTx));
            return (Instrument.EGfpErrorTypeTx) result;
        }

        public void SetErrorType(Instrument.EErrorGenerationMode errorGenerationMode, Instrument.EGfpErrorTypeTx errorType)
        {
            // Error types can only be read here; this throws for any arguments.
            QueryException ouch = new QueryException("QueryGfpInjection",
                "The specify fonction are not suppesed to be called  : SetErrorType");
            throw ouch;
        }

        public Instrument.EGfpReservedPli ReservedPliType
        {
            get
            {
                // Reads the reserved PLI type with the same enum read and cast pattern, using
                // EGfpReservedPli.
                int result = GetSingleXmlEnumValue(XPath + RESERVED_PLI_TYPE + VALUE,
                    typeof (Instrument.EGfpReservedPli));
                return (Instrument.EGfpReservedPli) result;
            }
            set
            {
                QueryException ouch = new QueryException("QueryGfpInjection",
                    "The specify fonction are not suppesed to be called  : ReservedPliType");
                throw ouch;
            }
        }

        public void SendReservedPli()
        {
            // Sending a PLI is an action on the instrument, which a report cannot perform, so this
            // always throws.
            QueryException ouch = new QueryException("QueryGfpInjection",
                "The specify fonction are not suppesed to be called  : SendReservedPli");
            throw ouch;
        }

        public Instrument.ComErrorTypeList GetAvailableErrorTypes(Instrument.EErrorGenerationMode errorGenerationMode)
        {
            // Lists of choices cannot come from a report; this throws for either mode.
            QueryException ouch = new QueryException("QueryGfpInjection",
                "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");

            throw ouch;
        }

        public Instrument.ComAlarmTypeList GetAvailableAlarmTypes()
        {
            // Listing alarm types is likewise unsupported and always throws.
            QueryException ouch = new QueryException("QueryGfpInjection",
                "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw ouch;
        }

        public Instrument.EGfpAlarmTypeTx AlarmType
        {
            get
            {
                // AlarmType reads ".../Injection/AlarmType" + VALUE and casts the int result to
                // EGfpAlarmTypeTx.
                int result = GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE,
                    typeof (Instrument.EGfpAlarmTypeTx));
                return (Instrument.EGfpAlarmTypeTx) result;
            }
            set
            {
                QueryException ouch = new QueryException("QueryGfpInjection",
                    "The specify fonction are not suppesed to be called  : AlarmType");
                throw ouch;
            }
        }
    }
}
