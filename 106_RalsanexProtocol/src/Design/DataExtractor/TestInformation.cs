/*
 * Holds the shared string keys and the file extension that the data extractor sections use as test
 * summary node names. The groups cover time, verdict, alarms, port errors, WIS, test
 * configuration, endpoint, module information and log rows. AlarmsDataExtractorSection passes
 * m_Los, m_Link, m_Frequency, m_Localfault and m_Remotefault both as the lookup key and as the
 * node name. BertMDFParameters inherits this class and adds BERT-specific keys.
 */
namespace Ralsanex.Protocol.Design.DataExtractor
{
    /// <summary>
    /// The class has only const members, so it holds no state. Values are read through the type
    /// name, as in TestInformation.m_Los, and no instance is needed.
    /// </summary>
    public class TestInformation
    {
        #region Constants

        /// <summary>
        /// The extension includes its leading dot, so it can be appended directly to a base file
        /// name.
        /// </summary>
        public const string m_testSummaryFileExtension = ".xml";
        public const string m_strType = "type";

        /// <summary>
        /// This key is hyphenated, unlike the camelCase keys elsewhere, and must be matched
        /// exactly.
        /// </summary>
        public const string m_strBlobFilePath = "blob-file-path";
        
        // Date and Time - Elapsed times
        public const string m_strStartTime = "startTime";
        /// <summary>
        /// "durationSeconds" and m_strLogDuration's "logdurationSeconds" are different nodes. The
        /// first belongs to the elapsed test time and the second to a log row.
        /// </summary>
        public const string m_strDuration = "durationSeconds";

        // verdict node
        public const string m_strTestStatus = "testStatus";
        public const string m_strPassFailVerdict = "passFailVerdict";

        // Los node:
        public const string m_Los = "losAlarmSeconds";

        // Link
        public const string m_Link = "linkAlarmSeconds";

        // Frequency
        public const string m_Frequency = "frequencyAlarmSeconds";

        // Faults
        public const string m_Localfault = "localFaultAlarmSeconds";
        public const string m_Remotefault = "remoteFaultAlarmSeconds";

        // Port errors
        public const string m_portErrorType = "portErrorType";
        public const string m_portErrorSeconds = "portErrorSeconds";
        public const string m_portErrorCount = "portErrorCount";

        // Wis
        public const string m_Sef = "sefAlarmSeconds";
        public const string m_Lof = "lofAlarmSeconds";
        public const string m_Aisl = "aislAlarmSeconds";
        public const string m_Aisp = "aispAlarmSeconds";
        public const string m_Rdil = "rdilAlarmSeconds";
        public const string m_Rdip = "rdipAlarmSeconds";
        public const string m_Lcdp = "lcdpAlarmSeconds";
        public const string m_Lopp = "loppAlarmSeconds";
        public const string m_Plmp = "plmpAlarmSeconds";
        public const string m_uneqp = "uneqpAlarmSeconds";
        public const string m_Erdip = "erdipAlarmSeconds";
        public const string m_Wislink = "wislinkAlarmSeconds";
        public const string m_WisErrorType = "wisErrorType";
        public const string m_WisErrorCount = "wisErrorCount";
        public const string m_RxC2Label = "rxC2Label";
        public const string m_PslblC2 = "pslblC2";

        // Test configuration
        public const string m_InterfaceType = "interfaceType";
        /// <summary>
        /// The constant's name differs from its value "portId". When tracing where this node is
        /// read or written, search by the value.
        /// </summary>
        public const string m_TestPortNumberToUse = "portId";
        public const string m_PortSpeed = "portSpeed";
        public const string m_Duplex = "duplex";
        public const string m_AutoNegotiation = "autoNegotiation";
        public const string m_ClockMode = "clockMode";

        // EndPoint
        public const string m_SrcIpAddress = "srcIPAddress";
        public const string m_SrcMacAddress = "srcMacAddress";
        public const string m_IpVersion = "ipVersion";
        public const string m_noStackedVLAN = "numberStackedVLAN";
        public const string m_VlanID = "vlanID";
        public const string m_VlanPriority = "vlanPriority";
        public const string m_IPv6GlobalAddress = "globalIPv6Address";
        public const string m_IPv6LinkLocalAddress = "linkLocalIPv6Address";

        // ModuleInformation
        public const string m_strProductName = "productName";
        public const string m_strProductVersion = "productVersion";
        public const string m_strModuleID = "moduleID";
        public const string m_strSoftwareVersion = "softwareVersion";
        public const string m_strHardwareVersion = "hardwareVersion";
        public const string m_strSerialNumber = "serialNumber";
        public const string m_strCalibrationDate = "calibrationDate";

        // LogInformation
        public const string m_strRowId = "id";
        public const string m_strCurrentTime = "timeSeconds";
        public const string m_strLogDuration = "logdurationSeconds";
        public const string m_strEvent = "event";
        public const string m_strDetails = "details";

        /// <summary>
        /// These two hold text with spaces rather than camelCase keys, and they differ from
        /// BertMDFParameters' "lateCollision" and "excessCollision".
        /// </summary>
        public const string m_LateCollision = "Late Collision";
        public const string m_ExcessiveCollision = "Excessive Collision";
        #endregion
    }
}
