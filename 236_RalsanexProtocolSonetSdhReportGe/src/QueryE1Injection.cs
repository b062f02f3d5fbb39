/*
 * Reads the E1 injection settings of a stored report from XML: the error type per generation mode,
 * the alarm type, and a value and a matching mask for each of eight spare-bit fields. The
 * constructor passes the base the given path plus "/Injection". Each getter appends a node name
 * and VALUE to this.XPath before asking a base helper for the number there. Error and alarm types
 * are cast to E1 enums, while spare bits and masks come back as plain ints. Writes are not
 * supported: every setter and list method throws QueryException with the class and member name.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using System.Xml;
    using Ralsanex.Kernos.Globalization;
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    /// <summary>
    /// Represent the query E1 Injection
    /// </summary>
    public class QueryE1Injection : QueryBaseInjection, IE1Injection
    {
        #region Constants

        private static string E1_INJECTION = "/Injection";
        /// <summary>
        /// These are instance fields, unlike the static node names around them; they are only read,
        /// in GetErrorType.
        /// </summary>
        private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        private static string ALARM_TYPE = "/AlarmType";

        /// <summary>
        /// Value nodes for the eight spare-bit fields (Si0, Si1, Sa4 to Sa8, Ts16); each is read as
        /// a plain integer.
        /// </summary>
        private static string SPARE_BIT_SI0 = "/SpareBitsSi0";
        private static string SPARE_BIT_SI1 = "/SpareBitsSi1";
        private static string SPARE_BIT_SA4 = "/SpareBitsSa4";
        private static string SPARE_BIT_SA5 = "/SpareBitsSa5";
        private static string SPARE_BIT_SA6 = "/SpareBitsSa6";
        private static string SPARE_BIT_SA7 = "/SpareBitsSa7";
        private static string SPARE_BIT_SA8 = "/SpareBitsSa8";
         private static string SPARE_BIT_TS16 = "/SpareBitsTs16";
        /// <summary>
        /// Each value node has a sibling node with a "Mask" suffix, read by a get-only property.
        /// Value and mask are therefore two separate lookups, and nothing in this class ties them
        /// together.
        /// </summary>
        private static string SPARE_BIT_SI0_MASK = "/SpareBitsSi0Mask";
        private static string SPARE_BIT_SI1_MASK = "/SpareBitsSi1Mask";
        private static string SPARE_BIT_SA4_MASK = "/SpareBitsSa4Mask";
        private static string SPARE_BIT_SA5_MASK = "/SpareBitsSa5Mask";
        private static string SPARE_BIT_SA6_MASK = "/SpareBitsSa6Mask";
        private static string SPARE_BIT_SA7_MASK = "/SpareBitsSa7Mask";
        private static string SPARE_BIT_SA8_MASK = "/SpareBitsSa8Mask";
        private static string SPARE_BIT_TS16_MASK = "/SpareBitsTs16Mask";
        #endregion

        #region Construction

        /// <summary>
        /// Build an instance of QueryE1Injection
        /// </summary>
        /// <param name="inputData">Xml input data</param>
        /// <param name="xPath">XPath of the element</param>
        internal QueryE1Injection(XmlDocument inputData, string xPath) :
            base(inputData, xPath + E1_INJECTION)
        {
        }
        #endregion

        #region IE1Injection Members

        public EE1ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            string setmode = "";
            // Only the automated and manual modes choose a node; for any other mode setmode stays
            // empty and the lookup reads this.XPath + VALUE.
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    setmode = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    setmode = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }

            // Example: ErrorGenerationModeManual gives this.XPath + "/ManualErrorType" + VALUE,
            // and the integer there becomes the EE1ErrorType.
            int errValue = GetSingleXmlEnumValue(
                this.XPath + setmode + VALUE,
                typeof(EE1ErrorType));

            // A stored number outside EE1ErrorType throws a QueryException before the cast.
            return (EE1ErrorType)errValue;
        }

        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE1ErrorType errorType)
        {
            throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SetErrorType");
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
        }

        /// <summary>
        /// Gets or sets the alarm type.
        /// </summary>
        /// <value>The alarm type.</value>
        public EE1AlarmType AlarmType
        {
            // One fixed node, so unlike GetErrorType no mode is needed; the integer is cast
            // directly to EE1AlarmType.
            get
            {
                int alarmValue = GetSingleXmlEnumValue(
                    this.XPath + ALARM_TYPE + VALUE,
                    typeof(EE1AlarmType));
                return (EE1AlarmType)alarmValue;
            }
            // Writing is refused with QueryException, as for every other setter here.
            set
            {
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : AlarmType");
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitTs16.
        /// </summary>
        /// <value>The SpareBitTs16.</value>
        public int SpareBitTs16
        {
            get
            {
                // Reads an int with GetSingleXmlIntValue, so no enum type is passed and the number
                // is returned without a cast.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_TS16 + VALUE);
                return value;
            }
            set
            {
                // Assigning SpareBitTs16 throws QueryException; the paired SpareBitTs16Mask has no
                // setter at all.
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitTs16");
            }
        }

        /// <summary>
        /// Gets the SpareBitTs16Mask.
        /// </summary>
        /// <value>The SpareBitTs16Mask.</value>
        public int SpareBitTs16Mask
        {
            // The Ts16 mask comes from its own node. This property has no setter, so assigning it
            // fails at compile time rather than throwing.
            get
            {
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_TS16_MASK + VALUE);
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitSa7.
        /// </summary>
        /// <value>The SpareBitSa7.</value>
        public int SpareBitSa7
        {
            get
            {
                // Same read as SpareBitTs16, but from the Sa7 node.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA7 + VALUE);
                return value;
            }
            set
            {
                // Assigning throws QueryException whose message names SpareBitSa7, which tells a
                // caller which property was written.
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitSa7");
            }
        }

        /// <summary>
        /// Gets the SpareBitSa7Mask.
        /// </summary>
        /// <value>The SpareBitSa7Mask.</value>
        public int SpareBitSa7Mask
        {
            get
            {
                // Sa7 mask, read from the node with the Mask suffix.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA7_MASK + VALUE);
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitSi1.
        /// </summary>
        /// <value>The SpareBitSi1.</value>
        public int SpareBitSi1
        {
            get
            {
                // Si1 value; its mask is read separately by SpareBitSi1Mask.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SI1 + VALUE);
                return value;
            }
            set
            {
                // Assigning throws QueryException naming SpareBitSi1.
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitSi1");
            }
        }

        /// <summary>
        /// Gets the SpareBitSi1Mask.
        /// </summary>
        /// <value>The SpareBitSi1Mask.</value>
        public int SpareBitSi1Mask
        {
            get
            {
                // Si1 mask from "/SpareBitsSi1Mask".
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SI1_MASK + VALUE);
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitSa5.
        /// </summary>
        /// <value>The SpareBitSa5.</value>
        public int SpareBitSa5
        {
            get
            {
                // Sa5 value read from this.XPath + "/SpareBitsSa5" + VALUE; the node names use the
                // plural "SpareBits", while the properties use "SpareBit".
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA5 + VALUE);
                return value;
            }
            set
            {
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitSa5");
            }
        }

        /// <summary>
        /// Gets the SpareBitSa5Mask.
        /// </summary>
        /// <value>The SpareBitSa5Mask.</value>
        public int SpareBitSa5Mask
        {
            get
            {
                // Sa5 mask; a caller that wants both the value and the mask makes two separate
                // reads of the document.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA5_MASK + VALUE);
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitSa6.
        /// </summary>
        /// <value>The SpareBitSa6.</value>
        public int SpareBitSa6
        {
            get
            {
                // Sa6 value, an int from its own node.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA6 + VALUE);
                return value;
            }
            set
            {
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitSa6");
            }
        }

        /// <summary>
        /// Gets the SpareBitSa6Mask.
        /// </summary>
        /// <value>The SpareBitSa6Mask.</value>
        public int SpareBitSa6Mask
        {
            get
            {
                // Sa6 mask, from the node named with the Mask suffix.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA6_MASK + VALUE);
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitSi0.
        /// </summary>
        /// <value>The SpareBitSi0.</value>
        public int SpareBitSi0
        {
            get
            {
                // Si0 value; the properties come in a different order from the constant list, so
                // match them by name, not by position.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SI0 + VALUE);
                return value;
            }
            set
            {
                // Assigning throws QueryException naming SpareBitSi0.
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitSi0");
            }
        }

        /// <summary>
        /// Gets the SpareBitSi0Mask.
        /// </summary>
        /// <value>The SpareBitSi0Mask.</value>
        public int SpareBitSi0Mask
        {
            get
            {
                // Si0 mask, read through the same int helper as the value.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SI0_MASK + VALUE);
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitSa4.
        /// </summary>
        /// <value>The SpareBitSa4.</value>
        public int SpareBitSa4
        {
            get
            {
                // Sa4 value, read from "/SpareBitsSa4" under this.XPath.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA4 + VALUE);
                return value;
            }
            set
            {
                // Assigning throws QueryException naming SpareBitSa4.
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitSa4");
            }
        }

        /// <summary>
        /// Gets the SpareBitSa4Mask.
        /// </summary>
        /// <value>The SpareBitSa4Mask.</value>
        public int SpareBitSa4Mask
        {
            get
            {
                // Sa4 mask from "/SpareBitsSa4Mask".
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA4_MASK + VALUE);
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the SpareBitSa8.
        /// </summary>
        /// <value>The SpareBitSa8.</value>
        public int SpareBitSa8
        {
            get
            {
                // Sa8 value; like every spare-bit getter, it returns the int from
                // GetSingleXmlIntValue unchanged.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA8 + VALUE);
                return value;
            }
            set
            {
                // Throws QueryException naming SpareBitSa8.
                throw new QueryException("QueryE1Injection", "The specify fonction are not suppesed to be called  : SpareBitSa8");
            }
        }

        /// <summary>
        /// Gets the SpareBitSa8Mask.
        /// </summary>
        /// <value>The SpareBitSa8Mask.</value>
        public int SpareBitSa8Mask
        {
            get
            {
                // Sa8 mask, the last of the eight get-only mask properties.
                int value = GetSingleXmlIntValue(
                    XPath + SPARE_BIT_SA8_MASK + VALUE);
                return value;
            }
        }

       #endregion
    }
}
