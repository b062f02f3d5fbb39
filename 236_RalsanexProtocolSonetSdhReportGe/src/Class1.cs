/*
 * Reads E1 to E4 receive statistics, framing configuration and injection settings out of an
 * XmlDocument by building XPath strings, and never writes to it. Each constructor adds its section
 * segment ("/Statistic", "/Configuration" or "/Injection") to the caller's path before passing it
 * to the base class, which holds InputData and XPath. Getters add a node name plus a value suffix
 * and read the result with GetSingleXmlIntValue or GetSingleXmlEnumValue. Error and alarm lookups
 * map an enum member to a node name and pass the document, section path and name to QueryError or
 * QueryAlarm. Every setter and every GetAvailable… method shown throws an exception instead of
 * returning data.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    #region SDH CLASSIC
    #region E1

    /// <summary>
    /// E1 receive statistics: per-type error and alarm objects, plus eight spare-bit values, each
    /// with a matching mask value read from a sibling node.
    /// </summary>
    public class QueryE1StatisticRx : QueryBaseObject, IE1StatisticRx
    {
        /// <summary>
        /// Section segment added once in the constructor, so every XPath property below already
        /// points inside the statistic node.
        /// </summary>
        private const string E1_STATS_RX = "/Statistic";

        /// <summary>
        /// Node names for the three E1 error counters; GetError chooses one of these by enum
        /// member.
        /// </summary>
        private const string E1_ERROR_CRC4 = "/ErrorCrc4";
        private const string E1_ERROR_EBIT = "/ErrorEBit";
        private const string E1_ERROR_FAS = "/ErrorFas";

        /// <summary>
        /// Node names for the seven E1 alarms that GetAlarm can map to.
        /// </summary>
        private const string E1_ALARM_AIS = "/AlarmAis";
        private const string E1_ALARM_LOF = "/AlarmLof";
        private const string E1_ALARM_LOS_CRC = "/AlarmLosCrcMframe";
        private const string E1_ALARM_LOS_MFRAME = "/AlarmLosMframe";
        private const string E1_ALARM_RAI = "/AlarmRai";
        private const string E1_ALARM_RAI_MFRAME = "/AlarmRaiMframe";
        private const string E1_ALARM_TS16_AIS = "/AlarmTs16Ais";

        /// <summary>
        /// Spare-bit value nodes. Each property reads the node's "/Value" child as an int.
        /// </summary>
        private const string SPARE_BIT_SI0 = "/SpareBitsSi0";
        private const string SPARE_BIT_SI1 = "/SpareBitsSi1";
        private const string SPARE_BIT_SA4 = "/SpareBitsSa4";
        private const string SPARE_BIT_SA5 = "/SpareBitsSa5";
        private const string SPARE_BIT_SA6 = "/SpareBitsSa6";
        private const string SPARE_BIT_SA7 = "/SpareBitsSa7";
        private const string SPARE_BIT_SA8 = "/SpareBitsSa8";
        private const string SPARE_BIT_TS16 = "/SpareBitsTs16";


        /// <summary>
        /// Mask nodes that pair one-to-one with the spare-bit nodes above and are read in the same
        /// way.
        /// </summary>
        private const string SPARE_BIT_SI0_MASK = "/SpareBitsSi0Mask";
        private const string SPARE_BIT_SI1_MASK = "/SpareBitsSi1Mask";
        private const string SPARE_BIT_SA4_MASK = "/SpareBitsSa4Mask";
        private const string SPARE_BIT_SA5_MASK = "/SpareBitsSa5Mask";
        private const string SPARE_BIT_SA6_MASK = "/SpareBitsSa6Mask";
        private const string SPARE_BIT_SA7_MASK = "/SpareBitsSa7Mask";
        private const string SPARE_BIT_SA8_MASK = "/SpareBitsSa8Mask";
        private const string SPARE_BIT_TS16_MASK = "/SpareBitsTs16Mask";
        /// <summary>
        /// Given a caller path such as "/Root/E1", the base receives "/Root/E1/Statistic", and
        /// later reads build on that string.
        /// </summary>
        internal QueryE1StatisticRx(XmlDocument inputData, string xPath) : base(inputData, xPath+E1_STATS_RX)
        {
        }

        #region Errors and alarm
        /// <summary>
        /// Maps the enum to a node name and returns a QueryError that reads under the statistic
        /// node. For example, Crc4 gives QueryError(doc, ".../Statistic", "/ErrorCrc4"). A member
        /// that no case matches leaves the name as "", so the query stays at the statistic node
        /// itself.
        /// </summary>
        public ComError GetError(EE1ErrorType errorType)
        {
            string typeToQuery = "";
            switch (errorType)
            {
                case EE1ErrorType.E1ErrorTypeCrc4:
                    typeToQuery = E1_ERROR_CRC4;
                    break;
                case EE1ErrorType.E1ErrorTypeEBit:
                    typeToQuery = E1_ERROR_EBIT;
                    break;
                case EE1ErrorType.E1ErrorTypeFas:
                    typeToQuery = E1_ERROR_FAS;
                    break;
            }

            // InputData and XPath come from the base class, so the returned object shares the same
            // document and section path as this one.
            return new QueryError(InputData, XPath, typeToQuery);
        }

        /// <summary>
        /// Same mapping scheme as GetError, covering seven alarm nodes. An unmatched member passes
        /// an empty name to QueryAlarm.
        /// </summary>
        public ComAlarm GetAlarm(EE1AlarmType alarmType)
        {
            string typeToQuery = "";
            switch (alarmType)
            {
                case EE1AlarmType.E1AlarmTypeAis:
                    typeToQuery = E1_ALARM_AIS;
                    break;
                case EE1AlarmType.E1AlarmTypeLof:
                    typeToQuery = E1_ALARM_LOF;
                    break;
                case EE1AlarmType.E1AlarmTypeLosCrcMframe:
                    typeToQuery = E1_ALARM_LOS_CRC;
                    break;
                case EE1AlarmType.E1AlarmTypeLosMframe:
                    typeToQuery = E1_ALARM_LOS_MFRAME;
                    break;
                case EE1AlarmType.E1AlarmTypeRai:
                    typeToQuery = E1_ALARM_RAI;
                    break;
                case EE1AlarmType.E1AlarmTypeRaiMframe:
                    typeToQuery = E1_ALARM_RAI_MFRAME;
                    break;
                case EE1AlarmType.E1AlarmTypeTs16Ais:
                    typeToQuery = E1_ALARM_TS16_AIS;
                    break;
            }

            // A new QueryAlarm is built on every call, and no instance is cached between calls.
            return new QueryAlarm(InputData, XPath, typeToQuery);
        }
        #endregion

        #region SpareBits
        /// <summary>
        /// Each spare-bit getter reads the document again on every access, so repeated reads show
        /// the current document contents. With the example path above, this reads
        /// "/Root/E1/Statistic/SpareBitsTs16/Value".
        /// </summary>
        public int SpareBitTs16
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_TS16+"/Value"); }
        }

        /// <summary>
        /// The mask is a separate node read the same way as its value, so the two can be queried
        /// independently.
        /// </summary>
        public int SpareBitTs16Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_TS16_MASK+"/Value"); }
        }

        public int SpareBitSa7
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA7+"/Value"); }
        }

        public  int SpareBitSa7Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA7_MASK+"/Value"); }
        }

        public int SpareBitSi1
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SI1+"/Value"); }
        }

        public int SpareBitSi1Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SI1_MASK+"/Value"); }
        }

        public int SpareBitSa5
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA5+"/Value"); }
        }

        public int SpareBitSa5Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA5_MASK+"/Value"); }
        }

        public int SpareBitSa6
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA6+"/Value"); }
        }

        public int SpareBitSa6Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA6_MASK+"/Value"); }
        }

        public int SpareBitSi0
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SI0+"/Value"); }
        }

        public int SpareBitSi0Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SI0_MASK+"/Value"); }
        }

        public int SpareBitSa4
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA4+"/Value"); }
        }

        public int SpareBitSa4Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA4_MASK+"/Value"); }
        }

        public int SpareBitSa8
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA8+"/Value"); }
        }

        public int SpareBitSa8Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_SA8_MASK+"/Value"); }
        }

        #endregion


    }

    

    #endregion
    #region E2
    /// <summary>
    /// E2 receive configuration, which exposes only the framing setting as read-only data.
    /// </summary>
    public class QueryE2ConfigurationRx : QueryBaseConfiguration, IE2ConfigurationRx
    {
        private static string E2_CONFIG_RX = "/Configuration";
        private static string FRAMING = "/Framing";

        /// <summary>
        /// Adds "/Configuration" to the caller's path, so FRAMING is resolved inside the
        /// configuration node.
        /// </summary>
        internal QueryE2ConfigurationRx(XmlDocument inputData, string xPath) : base(inputData, xPath + E2_CONFIG_RX)
        {
        }

        #region IE2ConfigurationRx Membres

        public EE2Framing Framing 
        {
            get
            {
                // The enum type is passed to the base reader so it can turn the node text into the
                // enum's integer value, which is then cast back.
                int frameValue = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EE2Framing));
                return (EE2Framing)frameValue;
            }

            // Assigning throws QueryException, so callers can read the framing but cannot set it
            // through this object.
            set 
            {
                QueryException ex = new QueryException("QueryE2ConfigurationRx", "The specify fonction are not suppesed to be called  : Framing");
                throw ex; 
            }
        }

        /// <summary>
        /// There is no list of available framings here, and every call throws.
        /// </summary>
        public ComFramingList GetAvailableFramings()
        {
            QueryException ex = new QueryException("QueryE2ConfigurationRx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw ex;
        }

        #endregion
    }

    /// <summary>
    /// Transmit counterpart of the E2 receive configuration, with the same path scheme and the same
    /// framing read.
    /// </summary>
    public class QueryE2ConfigurationTx : QueryBaseConfiguration, IE2ConfigurationTx
    {
        private static string E2_CONFIG_TX = "/Configuration";
        private static string FRAMING = "/Framing";

        internal QueryE2ConfigurationTx(XmlDocument inputData, string xPath) : base(inputData, xPath + E2_CONFIG_TX)
        {
        }

        #region IE2ConfigurationTx Membres

        public EE2Framing Framing
        {
            get
            {
                int frameValue = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EE2Framing));
                return (EE2Framing)frameValue;
            }

            set 
            {
                QueryException ex = new QueryException("QueryE2ConfigurationTx", "The specify fonction are not suppesed to be called  : Framing");
                throw ex; 
            }
        }

        public ComFramingList GetAvailableFramings()
        {
            QueryException ex = new QueryException("QueryE2ConfigurationTx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw ex;
        }

        #endregion
    }

    /// <summary>
    /// E2 injection settings: error type by generation mode, the alarm type and the G742 spare bit
    /// with its mask, all read from the "/Injection" node.
    /// </summary>
    public class QueryE2Injection : QueryBaseInjection, IE2Injection
    {
        private static string ALARM_TYPE = "/AlarmType";
        private static string E2_INJECTION = "/Injection";
        /// <summary>
        /// These two mode node names are instance fields, unlike the static fields around them.
        /// Each is chosen in GetErrorType from the requested generation mode.
        /// </summary>
        private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";
        private static string SPARE_BIT_G742 = "/SpareBitG742";
        private static string SPARE_BIT_G742_MASK = "/SpareBitG742Mask";

        internal QueryE2Injection(XmlDocument inputData, string xPath) : base(inputData, xPath + E2_INJECTION)
        {
        }

        #region IE2Injection Membres

        /// <summary>
        /// Picks the manual or automated error-type node and reads it as an EE2ErrorType. For
        /// example, Manual reads ".../Injection/ManualErrorType" plus the value suffix.
        /// </summary>
        public EE2ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            string typeToQuery = "";
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    typeToQuery = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    typeToQuery = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }

            // If the mode matches neither case, typeToQuery stays empty, so the read targets the
            // value suffix directly under the injection node.
            int frameValue = GetSingleXmlEnumValue(XPath + typeToQuery + VALUE, typeof(EE2ErrorType));
            return (EE2ErrorType)frameValue;
        }

        /// <summary>
        /// Always throws, because the error type can only be read here.
        /// </summary>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE2ErrorType errorType)
        {
            QueryException ex = new QueryException("QueryE2Injection", "The specify fonction are not suppesed to be called  : SetErrorType");
            throw ex;
        }

        /// <summary>
        /// Always throws, and no list of error types is built.
        /// </summary>
        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            QueryException ex = new QueryException("QueryE2Injection", "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
            throw ex;
        }

        /// <summary>
        /// Always throws, and no list of alarm types is built.
        /// </summary>
        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            QueryException ex = new QueryException("QueryE2Injection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw ex;
        }

        /// <summary>
        /// The getter reads the alarm-type node as an enum, while the setter always throws.
        /// </summary>
        public EE2AlarmType AlarmType
        {
            get
            {
                int frameValue = GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(EE2AlarmType));
                return (EE2AlarmType)frameValue;
            }
            set
            {
                QueryException ex = new QueryException("QueryE2Injection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
                throw ex;
            }
        }

        /// <summary>
        /// Reads the G742 spare bit as an int from the injection node, and the setter always
        /// throws.
        /// </summary>
        public int SpareBitG742
        {
            get
            {
                return GetSingleXmlIntValue(XPath + SPARE_BIT_G742 + VALUE);
            }
            set
            {
                QueryException ex = new QueryException("QueryE2Injection", "The specify fonction are not suppesed to be called  : SpareBitG742Ts1");
                throw ex;
            }
        }

        /// <summary>
        /// Mask for the G742 spare bit. It has no setter, so it is read-only at compile time.
        /// </summary>
        public int SpareBitG742Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_G742_MASK + VALUE); }
        }

        #endregion
    }

    /// <summary>
    /// E2 receive statistics: one FAS error, three alarms and the G742 spare bit with its mask.
    /// </summary>
    public class QueryE2StatisticRx : QueryBaseObject, IE2StatisticRx
    {
        private const string E2_STATS_RX = "/Statistic";

        private const string E2_ERROR_FAS = "/ErrorFas";

        private const string E2_ALARM_AIS = "/AlarmAis";
        private const string E2_ALARM_LOF = "/AlarmLof";
        private const string E2_ALARM_RAI = "/AlarmRai";
        private const string SPARE_BIT_G742 = "/SpareBitG742";
        private const string SPARE_BIT_G742_MASK = "/SpareBitG742Mask";

        /// <summary>
        /// Places all later reads under the "/Statistic" segment of the caller's path.
        /// </summary>
        internal QueryE2StatisticRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + E2_STATS_RX)
        {}

        #region Errors and alarm
        /// <summary>
        /// Only FAS is mapped. Any other EE2ErrorType member gives QueryError an empty node name.
        /// </summary>
        public ComError GetError(EE2ErrorType errorType)
        {
            string typeToQuery = "";
            switch (errorType)
            {
                case EE2ErrorType.E2ErrorTypeFas:
                    typeToQuery = E2_ERROR_FAS;
                    break;
            }

            return new QueryError(InputData, XPath, typeToQuery);
        }

        /// <summary>
        /// Maps AIS, LOF and RAI to their nodes. Unmatched members pass an empty name to
        /// QueryAlarm.
        /// </summary>
        public ComAlarm GetAlarm(EE2AlarmType alarmType)
        {
            string typeToQuery = "";
            switch (alarmType)
            {
                case EE2AlarmType.E2AlarmTypeAis:
                    typeToQuery = E2_ALARM_AIS;
                    break;
                case EE2AlarmType.E2AlarmTypeLof:
                    typeToQuery = E2_ALARM_LOF;
                    break;
                case EE2AlarmType.E2AlarmTypeRai:
                    typeToQuery = E2_ALARM_RAI;
                    break;
            }

            return new QueryAlarm(InputData, XPath, typeToQuery);
        }
        #endregion

        #region SpareBits
        /// <summary>
        /// Uses a literal "/Value" suffix and reads the document fresh on every access.
        /// </summary>
        public int SpareBitG742
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_G742 + "/Value"); }
        }

        public int SpareBitG742Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_G742_MASK + "/Value"); }
        }

        #endregion 
    }
    #endregion
    #region E3
    /// <summary>
    /// E3 receive configuration, which exposes only the framing setting, read as EE3Framing.
    /// </summary>
    public class QueryE3ConfigurationRx : QueryBaseConfiguration, IE3ConfigurationRx
    {

        private static string E3_CONFIG_RX = "/Configuration";
        private static string FRAMING = "/Framing";

        internal QueryE3ConfigurationRx(XmlDocument inputData, string xPath) : base(inputData, xPath + E3_CONFIG_RX)
        {
        }

        #region IE3ConfigurationRx Membres

        public EE3Framing Framing
        {
            get
            {
                int frameValue = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EE3Framing));
                return (EE3Framing)frameValue;
            }

            set 
            {
                // Assigning always throws QueryException.
                QueryException ex = new QueryException("QueryE3ConfigurationRx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
                throw ex; 
            }
        }

        /// <summary>
        /// Always throws, and no framing list is produced.
        /// </summary>
        public ComFramingList GetAvailableFramings()
        {
            QueryException ex = new QueryException("QueryE3ConfigurationRx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw ex;
        }

        #endregion
    }

    /// <summary>
    /// E3 transmit configuration, using the same path building and framing read as the receive
    /// side.
    /// </summary>
    public class QueryE3ConfigurationTx : QueryBaseConfiguration, IE3ConfigurationTx
    {
        private static string E3_CONFIG_TX = "/Configuration";
        private static string FRAMING = "/Framing";

        internal QueryE3ConfigurationTx(XmlDocument inputData, string xPath) : base(inputData, xPath + E3_CONFIG_TX)
        {
        }

        #region IE3ConfigurationTx Membres

        public EE3Framing Framing
        {
            get
            {
                int frameValue = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EE3Framing));
                return (EE3Framing)frameValue;
            }

            set 
            {
                QueryException ex = new QueryException("QueryE3ConfigurationTx", "The specify fonction are not suppesed to be called  : Framing");
                throw ex; 
            }
        }

        public ComFramingList GetAvailableFramings()
        {
            QueryException ex = new QueryException("QueryE3ConfigurationTx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw ex;
        }

        #endregion
    }

    /// <summary>
    /// E3 injection settings. The layout matches the E2 injection class, with G751 spare-bit nodes
    /// in place of G742.
    /// </summary>
    public class QueryE3Injection : QueryBaseInjection, IE3Injection
    {
        private static string E3_INJECTION = "/Injection";
        private static string ALARM_TYPE = "/AlarmType";
        private static string SPARE_BIT_G751 = "/SpareBitG751";
        private static string SPARE_BIT_G751_MASK = "/SpareBitG751Mask";
        private string ERROR_GENERATION_MODE_MANUAL = "/ManualErrorType";
        private string ERROR_GENERATION_MODE_AUTOMATED = "/AutomatedErrorType";

        internal QueryE3Injection(XmlDocument inputData, string xPath) : base(inputData, xPath + E3_INJECTION)
        {
        }

        #region IE3Injection Membres

        /// <summary>
        /// Chooses the automated or manual error-type node from the mode and reads it as
        /// EE3ErrorType.
        /// </summary>
        public EE3ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            string typeToQuery = "";
            switch (errorInjectionMode)
            {
                case EErrorGenerationMode.ErrorGenerationModeAutomated:
                    typeToQuery = ERROR_GENERATION_MODE_AUTOMATED;
                    break;
                case EErrorGenerationMode.ErrorGenerationModeManual:
                    typeToQuery = ERROR_GENERATION_MODE_MANUAL;
                    break;
            }

            // An unmatched mode leaves the node name empty, so the read happens directly under the
            // injection path.
            int frameValue = GetSingleXmlEnumValue(XPath + typeToQuery + VALUE, typeof(EE3ErrorType));
            return (EE3ErrorType)frameValue;
        }

        /// <summary>
        /// Always throws, because the error type can only be read here.
        /// </summary>
        public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE3ErrorType errorType)
        {
            QueryException ex = new QueryException("QueryE3Injection", "The specify fonction are not suppesed to be called  : SetErrorType");
            throw ex;
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            QueryException ex = new QueryException("QueryE3Injection", "The specify fonction are not suppesed to be called  : GetAvailableErrorTypes");
            throw ex;
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            QueryException ex = new QueryException("QueryE3Injection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
            throw ex;
        }

        /// <summary>
        /// The getter reads the alarm-type node as EE3AlarmType, and the setter always throws.
        /// </summary>
        public EE3AlarmType AlarmType
        {
            get
            {
                int frameValue = GetSingleXmlEnumValue(XPath + ALARM_TYPE + VALUE, typeof(EE3AlarmType));
                return (EE3AlarmType)frameValue;
            }
            set
            {
                QueryException ex = new QueryException("QueryE3Injection", "The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
                throw ex;
            }
        }

        /// <summary>
        /// Reads the G751 spare bit as an int, and any assignment throws.
        /// </summary>
        public int SpareBitG751
        {
            get
            {
                return GetSingleXmlIntValue(XPath + SPARE_BIT_G751 + VALUE);
            }
            set
            {
                QueryException ex = new QueryException("QueryE3Injection", "The specify fonction are not suppesed to be called  : SpareBitG742Ts1");
                throw ex;
            }
        }

        /// <summary>
        /// Read-only mask for the G751 spare bit, taken from its own node.
        /// </summary>
        public int SpareBitG751Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_G751_MASK + VALUE); }
        }
        #endregion
    }

    /// <summary>
    /// E3 receive statistics: FAS error, AIS/LOF/RAI alarms and the G751 spare bit with its mask.
    /// </summary>
    public class QueryE3StatisticRx : QueryBaseObject, IE3StatisticRx
    {
        private const string E3_STATS_RX = "/Statistic";

        private const string E3_ERROR_FAS = "/ErrorFas";

        private const string E3_ALARM_AIS = "/AlarmAis";
        private const string E3_ALARM_LOF = "/AlarmLof";
        private const string E3_ALARM_RAI = "/AlarmRai";
        private const string SPARE_BIT_G751 = "/SpareBitG751";
        private const string SPARE_BIT_G751_MASK = "/SpareBitG751Mask";
        internal QueryE3StatisticRx(XmlDocument inputData, string xPath)
            : base(inputData, xPath + E3_STATS_RX)
        { }

        #region Errors and alarm

        /// <summary>
        /// Only FAS is mapped. Other members give QueryError an empty node name under the statistic
        /// path.
        /// </summary>
        public ComError GetError(EE3ErrorType errorType)
        {
            string typeToQuery = "";
            switch (errorType)
            {
                case EE3ErrorType.E3ErrorTypeFas:
                    typeToQuery = E3_ERROR_FAS;
                    break;
            }

            return new QueryError(InputData, XPath, typeToQuery);
        }


        /// <summary>
        /// Maps three alarm members to their nodes and returns a new QueryAlarm on each call.
        /// </summary>
        public ComAlarm GetAlarm(EE3AlarmType alarmType)
        {
            string typeToQuery = "";
            switch (alarmType)
            {
                case EE3AlarmType.E3AlarmTypeAis:
                    typeToQuery = E3_ALARM_AIS;
                    break;
                case EE3AlarmType.E3AlarmTypeLof:
                    typeToQuery = E3_ALARM_LOF;
                    break;
                case EE3AlarmType.E3AlarmTypeRai:
                    typeToQuery = E3_ALARM_RAI;
                    break;
            }

            return new QueryAlarm(InputData, XPath, typeToQuery);
        }
        #endregion

        #region SpareBits
       
        /// <summary>
        /// Reads ".../Statistic/SpareBitG751/Value" as an int on every access.
        /// </summary>
        public int SpareBitG751
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_G751 + "/Value"); }
        }

        public int SpareBitG751Mask
        {
            get { return GetSingleXmlIntValue(XPath + SPARE_BIT_G751_MASK + "/Value"); }
        }
        #endregion 
    }
    #endregion
    #region E4
    /// <summary>
    /// E4 receive configuration, which exposes only the framing setting, read as EE4Framing.
    /// </summary>
    public class QueryE4ConfigurationRx : QueryBaseConfiguration, IE4ConfigurationRx
    {
        private static string E4_CONFIG_RX = "/Configuration";
        private static string FRAMING = "/Framing";

        internal QueryE4ConfigurationRx(XmlDocument inputData, string xPath) : base(inputData, xPath + E4_CONFIG_RX)
        {
        }

        #region IE4ConfigurationRx Membres

        public EE4Framing Framing
        {
            get
            {
                int frameValue = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EE4Framing));
                return (EE4Framing)frameValue;
            }

            set
            {
                QueryException ex = new QueryException("QueryE4ConfigurationRx", "The specify fonction are not suppesed to be called  : Framing");
                throw ex;
            }
        }

        public ComFramingList GetAvailableFramings()
        {
            QueryException ex = new QueryException("QueryE4ConfigurationRx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw ex;
        }

        #endregion
    }

    /// <summary>
    /// E4 transmit configuration: framing is read from "/Configuration/Framing", and writes throw.
    /// </summary>
    public class QueryE4ConfigurationTx : QueryBaseConfiguration, IE4ConfigurationTx
    {
        private static string E4_CONFIG_TX = "/Configuration";
        private static string FRAMING = "/Framing";

        internal QueryE4ConfigurationTx(XmlDocument inputData, string xPath) : base(inputData, xPath + E4_CONFIG_TX)
        {
        }

        #region IE4ConfigurationTx Membres

        public EE4Framing Framing
        {
            get
            {
                int frameValue = GetSingleXmlEnumValue(XPath + FRAMING + VALUE, typeof(EE4Framing));
                return (EE4Framing)frameValue;
            }

            set 
            {
                QueryException ex = new QueryException("QueryE4ConfigurationTx", "The specify fonction are not suppesed to be called  : Framing");
                throw ex; 
            }
        }

        /// <summary>
        /// This method throws ReportGenerationException rather than the QueryException used by the
        /// other unsupported members.
        /// </summary>
        public ComFramingList GetAvailableFramings()
        {
            ReportGenerationException ex = new ReportGenerationException("QueryE4ConfigurationTx", "The specify fonction are not suppesed to be called  : GetAvailableFramings");
            throw ex;
        }

        #endregion
    }
    #endregion
    #endregion
}
