/*
 * Abstract base for read-only injection settings taken from a report XmlDocument. Each getter
 * joins the path given at construction, a fixed node name and VALUE, and passes the result to the
 * base-class reader for a bool, an int or a double. Subclasses add their own settings on top and
 * pass their path through unchanged. Every setter and SendManualError throw QueryException, so
 * values can be read but never written through this type.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using System.Xml.XPath;
    using Instrument8100.Interop;

    public abstract class QueryBaseInjection : QueryBaseObject, IBaseInjection
    {
        #region Variables

        /// <summary>
        /// Node names appended to the path; they are private instance fields that this class never
        /// reassigns after construction.
        /// </summary>
        private string ALARM_GENERATION_STATUS = "/AlarmGenerationStatus";
        private string AUTOMATED_ERROR_GENERATION_STATUS = "/AutomatedErrorGenerationStatus";
        private string AUTOMATED_ERROR_CONTINUOUS_MODE_STATUS = "/AutomatedErrorContinuousModeStatus";
        private string AMOUNT_OF_MANUAL_ERRORS = "/AmountOfManualErrors";
        private string AUTOMATED_ERROR_RATE = "/AutomatedErrorRate";

        #endregion

        /// <summary>
        /// Internal constructor, so only types in the same assembly can derive from this class; the
        /// path is passed to the base as is.
        /// </summary>
        internal QueryBaseInjection(XmlDocument inputData, string xPath) : base(inputData, xPath)
        {
        }

        #region IBaseInjection Members

        public bool AlarmGenerationStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + ALARM_GENERATION_STATUS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AlarmGenerationStatus");
                throw exception;
            }
        }

        public bool AutomatedErrorGenerationStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + AUTOMATED_ERROR_GENERATION_STATUS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AutomatedErrorGenerationStatus");
                throw exception;
            }
        }

        public bool AutomatedErrorContinuousModeStatus
        {
            get
            {
                return GetSingleXmlBoolValue(XPath + AUTOMATED_ERROR_CONTINUOUS_MODE_STATUS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AutomatedErrorContinuousModeStatus");
                throw exception;
            }
        }

        public int AmountOfManualErrors
        {
            get
            {
                // Read as an int; for base path "/Inj" the node queried is
                // "/Inj/AmountOfManualErrors" followed by VALUE.
                return GetSingleXmlIntValue(XPath + AMOUNT_OF_MANUAL_ERRORS + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AmountOfManualErrors");
                throw exception;
            }
        }

        public double AutomatedErrorRate
        {
            get
            {
                // Read as a double, unlike the other values here, which are bool or int.
                return GetSingleXmlDoubleValue(XPath + AUTOMATED_ERROR_RATE + VALUE);
            }
            set
            {
                QueryException exception = new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AutomatedErrorRate");
                throw exception;
            }
        }

        public void SendManualError()
        {
            // Sending an error is an action rather than a stored value, so there is nothing to
            // read and the method only throws.
            QueryException exception = new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : GetMemberMinValue");
            throw exception;
        }
        #endregion

    }
}
