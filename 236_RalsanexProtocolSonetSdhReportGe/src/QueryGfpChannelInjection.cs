/*
 * Reads a GFP channel's injection settings from an XML report document, one read-only value per
 * property. The constructor appends "/Injection" to the caller's XPath. Each getter builds its
 * query from that path, a fixed element name and the base class's VALUE suffix, then hands it to a
 * typed read helper of the base class. Enum values come back from GetSingleXmlEnumValue as int and
 * are cast to the instrument enum. Every setter, and every method that would act on the instrument
 * or list choices, throws QueryException instead of returning.
 */
using System.Xml;

using Instrument        = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using QueryBaseObject   = Ralsanex.Protocol.SonetSdh.ReportGenerator8100.QueryBaseObject;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpChannelInjection : QueryBaseObject, Instrument.IGfpChannelInjection
    {
        /// <summary>
        /// Each element name starts with '/', so plain string concatenation onto XPath yields a
        /// child step with no separator handling.
        /// </summary>
        private static string ERROR_GENERATION_MODE_MANUAL      = "/ManualErrorType";
        private static string ERROR_GENERATION_MODE_AUTOMATED   = "/AutomatedErrorType";
        private static string AUTOMATED_ERROR_GENERATION_STATUS = "/AutomatedErrorGenerationStatus";
        private static string AUTOMATED_ERROR_CONTINUOUS_MODE_STATUS = "/AutomatedErrorContinuousModeStatus";
        private static string AMOUNT_OF_MANUAL_ERRORS = "/AmountOfManualErrors";
        private static string AUTOMATED_ERROR_RATE = "/AutomatedErrorRate";
        private static string MANUAL_ERROR_GEN_STATUS = "/ManualErrorGenerationStatus";
        private static string MANAGEMENT_FRAME_STATUS = "/ClientManagementFrameStatus";
        private static string MANAGEMENT_FRAME_UPI_VALUE = "/ClientManagementFrameUpiValue";
        private static string MANAGEMENT_FRAME_USER_DEFINED_UPI_VALUE = "/ClientManagementFrameUserDefinedUpiValue";
        private static string MANAGEMENT_FRAME_INTERVAL = "/ClientManagementFrameInterval";

        /// <summary>
        /// Suffix the constructor adds to the caller's path; all element names above are resolved
        /// beneath this node.
        /// </summary>
        private static string GFP_SIGNAL_INJECTION = "/Injection";
        
        /// <summary>
        /// Example: xPath "/R/Ch" gives the base path "/R/Ch/Injection", so AmountOfManualErrors
        /// then queries "/R/Ch/Injection/AmountOfManualErrors" followed by VALUE. The constructor
        /// is internal, so only code in this assembly creates these objects.
        /// </summary>
        internal QueryGfpChannelInjection(
            System.Xml.XmlDocument inputData, string xPath) : base(    inputData,              xPath + GFP_SIGNAL_INJECTION)
        {}

        public int AmountOfManualErrors
        {
            get
            {
                // Parsed as an int by the base class helper from the node at injection path +
                // element + VALUE.
                return  (GetSingleXmlIntValue(XPath + AMOUNT_OF_MANUAL_ERRORS + VALUE));
            }
            set
            {
			    // A report can only be read, so assigning this property always throws a
			    // QueryException that names the class and the property.
			    QueryException ouch = new QueryException(
				    "QueryGfpChannelInjection",
				    "The specify fonction are not suppesed to be called  : AmountOfManualErrors");
			    throw ouch;
            }
        }

        public Instrument.EGfpChannelErrorTypeTx GetErrorType(
            Instrument.EErrorGenerationMode errorGenerationMode)
        {
            // Chooses which of the two error-type elements to read. A mode that matches neither
            // case leaves errorPath empty, and the query becomes XPath + VALUE directly.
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

            // The helper is given the target enum type and returns an int, which the cast turns
            // back into EGfpChannelErrorTypeTx. Example: Manual mode reads
            // ".../Injection/ManualErrorType" + VALUE.
            int result = GetSingleXmlEnumValue(XPath + errorPath + VALUE, typeof(Instrument.EGfpChannelErrorTypeTx));
            return (Instrument.EGfpChannelErrorTypeTx) result;
        }

        public void SetErrorType(
            Instrument.EErrorGenerationMode errorGenerationMode,
            Instrument.EGfpChannelErrorTypeTx errorType)
	    {
		    // Throws for any pair of arguments, so error types can only be read through
		    // GetErrorType.
		    QueryException ouch = new QueryException(
			    "QueryGfpChannelInjection",
			    "The specify fonction are not suppesed to be called  : SetErrorType");
		    throw ouch;
            
        }

        public Instrument.ComGfpChannelCmfUpiList GetAvailableChannelCmfUpis()
        {
		    // No list of choices can be built from a report; calling this always throws.
		    QueryException ouch = new QueryException(
			    "QueryGfpChannelInjection",
			    "The specify fonction are not suppesed to be called  : GetAvailableSignalCmfUpis");
		    throw ouch;
        }

        public bool AutomatedErrorGenerationStatus
        {
            get
            {
                // Boolean read of the automated-generation flag, under the same path rule as the
                // other getters.
                return GetSingleXmlBoolValue(XPath + AUTOMATED_ERROR_GENERATION_STATUS + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : AutomatedErrorGenerationStatus");
                throw ouch;
            }            
        }

        public int ManagementFrameUserDefinedUpiValue
        {
            get
            {
                // The user-defined UPI is read as a plain int. The enum-typed choice is read
                // separately by ManagementFrameUpiValue.
                return  (GetSingleXmlIntValue(XPath + MANAGEMENT_FRAME_USER_DEFINED_UPI_VALUE + VALUE));
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : ManagementFrameUserDefinedUpiValue");
                throw ouch;
            }
        }        

        public Instrument.EGfpChannelCmfUpi ManagementFrameUpiValue
        {
            get
            {
                // Same enum read and cast pattern as GetErrorType, using EGfpChannelCmfUpi as the
                // target type.
                int result = GetSingleXmlEnumValue(XPath + MANAGEMENT_FRAME_UPI_VALUE + VALUE,
                    typeof (Instrument.EGfpChannelCmfUpi));
                return (Instrument.EGfpChannelCmfUpi) result;
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : ManagementFrameUpiValue");
                throw ouch;
            }
        }

        public int ManagementFrameInterval
        {
            get
            {
                // Interval is returned as the raw int stored in the report. No unit conversion
                // happens here.
                return GetSingleXmlIntValue(XPath + MANAGEMENT_FRAME_INTERVAL + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : ManagementFrameInterval");
                throw ouch;
            }
        }        

        public bool ManagementFrameStatus
        {
            get
            {
                // Boolean read of the client management frame status element.
                return GetSingleXmlBoolValue(XPath + MANAGEMENT_FRAME_STATUS + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : ManagementFrameStatus");
                throw ouch;
            }
        }

        public Instrument.ComErrorTypeList GetAvailableErrorTypes(
            Instrument.EErrorGenerationMode errorGenerationMode)
        {
            // Listing error types for either mode is unsupported here and always throws.
            QueryException ouch = new QueryException(
			    "QueryGfpChannelInjection",
			    "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
		    throw ouch;
        }

        public bool ManualErrorGenerationStatus
        {
            get
            {
                // Boolean read of the manual-generation status element.
                return GetSingleXmlBoolValue(XPath + MANUAL_ERROR_GEN_STATUS + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : ManualErrorGenerationStatus");
                throw ouch;
            }
        }

        public double AutomatedErrorRate
        {
            get
            {
                // The only getter in this class that reads a double, through
                // GetSingleXmlDoubleValue.
                return GetSingleXmlDoubleValue(XPath + AUTOMATED_ERROR_RATE + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : AutomatedErrorRate");
                throw ouch;
            }
        }

        public bool AutomatedErrorContinuousModeStatus
        {
            get
            {
                // Boolean read of the continuous-mode flag for automated error generation.
                return GetSingleXmlBoolValue(XPath + AUTOMATED_ERROR_CONTINUOUS_MODE_STATUS + VALUE);
            }
            set
            {
                QueryException ouch = new QueryException(
                    "QueryGfpChannelInjection",
                    "The specify fonction are not suppesed to be called  : AutomatedErrorContinuousModeStatus");
                throw ouch;
            }
        }       


    }
}
