/*
 * Defines the string keys that name BERT-specific nodes in the test summary, grouped by endpoint,
 * pattern thresholds, stream, module, pattern, service disruption, round-trip delay, WIS alarms
 * and port results. The class inherits TestInformation, so the shared keys can also be reached
 * through this type. BertStatisticsDataExtractorSection passes m_strRxRate as the node name to
 * TestSummaryHelper. BertAlarmsDataExtractorSection passes the WIS group and the no-traffic and
 * pattern-loss keys the same way. The strings are written verbatim as node names, so changing the
 * spelling or case of a value changes which node is produced.
 */
using Ralsanex.Protocol.Design.DataExtractor;

namespace Ralsanex.Protocol.Bert.DataExtractor
{
    /// <summary>
    /// With no access modifier the class is internal to its assembly. Several constants repeat
    /// values already defined in TestInformation (m_strSef and m_Sef both hold "sefAlarmSeconds",
    /// m_strRxC2Label and m_RxC2Label both hold "rxC2Label"), so either name writes the same node.
    /// </summary>
    class BertMDFParameters : Ralsanex.Protocol.Design.DataExtractor.TestInformation
    {
        // EndPoint
        public const string m_strsrcMacAddress = "srcMacAddress";
        public const string m_strsrcIpAddress = "srcIPAddress";
        public const string m_strsrcUDPPortStatus = "srcUDPPortStatus";
        public const string m_strIPv6GlobalAddress = "globalIPv6Address";
        public const string m_strIPv6LinkLocalAddress = "linkLocalIPv6Address";

        // Pattern threshold
        public const string m_strNoTrafficTime = "noTrafficTimeMs";
        /// <summary>
        /// The casing of these keys is not consistent ("berThreshold" against "SDTThresholdMs", and
        /// "blob_number" uses an underscore). Copy them exactly when looking up or writing a node.
        /// </summary>
        public const string m_strPassFailVerdictType = "passFailVerdictType";
        public const string m_strBerThreshold = "berThreshold";
        public const string m_strSdtThreshold = "SDTThresholdMs";
        public const string m_strBitErrorVerdict = "berPassFailVerdict";
        public const string m_strBlobNumber = "blob_number";

        // Stream
        public const string m_strFramingFormat = "streamFramingFormat";
        public const string m_strEthernetFrameSize = "streamEthernetFrameSize";
        public const string m_strTransmitRate = "streamTxRatePercent";
        /// <summary>
        /// The doubled "strstr" prefix separates these stream source keys from the endpoint
        /// constants m_strsrcMacAddress and m_strsrcIpAddress above.
        /// </summary>
        public const string m_strstrSrcMacAddress = "streamSrcMacAddress";
        public const string m_strstrSrcIPAddress = "streamSrcIPAddress";
        public const string m_strstrSrcUDPPort = "streamSrcUDPPort";
        public const string m_strDestIPAddress = "streamDestIPAddress";
        public const string m_strDestMacAddress = "streamDestMacAddress";
        public const string m_strDestUDPPort = "streamDestUDPPort";
        public const string m_strRemoteID = "loopbackRemoteID";
        public const string m_strOui = "oui";
        public const string m_strIpVersion = "ipVersion";

        // Module 
        public const string m_strModuleName = "moduleName";
        public const string m_strRevision = "revision";

        // Pattern
        public const string m_strTestPattern = "testPattern";
        public const string m_strUserPattern = "userPattern";

        /// <summary>
        /// These camelCase keys are different strings from TestInformation.m_LateCollision and
        /// m_ExcessiveCollision ("Late Collision", "Excessive Collision"), so the two sets cannot
        /// be swapped.
        /// </summary>
        public const string m_strLateCollision = "lateCollision";
        public const string m_strExcessCollision = "excessCollision";

        public const string m_strBlockErrorCount = "";
        public const string m_strCollision = "";

        /// <summary>
        /// This key is only "verdict", unlike the prefixed keys around it, so it is the least
        /// specific name in the service-disruption group.
        /// </summary>
        public const string m_strSDTVerdict = "verdict";
        public const string m_strSdtCount = "SDTCount";
        public const string m_strServiceDisruptionId = "serviceDisruptionID";
        public const string m_strSdtMode = "SDTMode";
        public const string m_strSdtNoDefectTime = "SDTNoDefectTime";
        public const string m_strSdtTestPeriod = "SDTTestPeriod";
        public const string m_strSdtDisruptionTime = "SDTDisruptionTime";
        public const string m_strSdtShortestDisruptionTime = "SDTShortestDisruptionTimeUs";
        public const string m_strSdtLongestDisruptionTime = "SDTLongestDisruptionTimeUs";
        public const string m_strSdtLastDisruptionTime = "SDTLastDisruptionTimeUs";
        public const string m_strSdtAverageDisruptionTime = "SDTAverageDisruptionTimeUs";
        public const string m_strSdtTotalDisruptionTime = "SDTTotalDisruptionTimeUs";
        public const string m_strSdtAlarm = "SDTAlarm";

        /// <summary>
        /// The round-trip delay keys start with a lowercase "r" followed by uppercase "TD"
        /// ("rTDDelayLast"), and that exact casing is what gets written.
        /// </summary>
        public const string m_strRtdDelayLast = "rTDDelayLast";
        public const string m_strRtdDelayMin = "rTDDelayMin";
        public const string m_strRtdDelayMax = "rTDDelayMax";
        public const string m_strRtdDelayAvg = "rTDDelayAvg";
        public const string m_strSuccessCount = "successCount";
        public const string m_strFailureCount = "failureCount";

        // WIS
        public const string m_strSef = "sefAlarmSeconds";
        public const string m_strLof = "lofAlarmSeconds";
        public const string m_strAisL = "aislAlarmSeconds";
        public const string m_strRdiL = "rdilAlarmSeconds";
        public const string m_strAisP = "aispAlarmSeconds";
        public const string m_strRdiP = "rdipAlarmSeconds";
        public const string m_strLcdP = "lcdpAlarmSeconds";
        public const string m_strLopP = "loppAlarmSeconds";
        public const string m_strPlmP = "plmpAlarmSeconds";
        public const string m_strUneqP = "uneqpAlarmSeconds";
        public const string m_strErdiP = "erdipAlarmSeconds";
        public const string m_strLinkWis = "wislinkAlarmSeconds";

        public const string m_strRxC2Label = "rxC2Label";

        /// <summary>
        /// BertAlarmsDataExtractorSection writes the no-traffic and pattern-loss keys for every
        /// port type. BertStatisticsDataExtractorSection writes m_strRxRate from MAC utilization.
        /// </summary>
        public const string m_strNoTrafficAlarm = "noTrafficSeconds";
        public const string m_strPatternLossAlarm = "patternLossSeconds";
        public const string m_strRxRate = "rxRatePercent";
        
        /// <summary>
        /// These port result keys sit beside TestInformation's m_portErrorType, m_portErrorSeconds
        /// and m_portErrorCount. m_portErrorRate adds the rate counterpart that the base class does
        /// not define.
        /// </summary>
        public const string m_portResultType = "portResultType";
        public const string m_portResultSeconds = "portResultSeconds";
        public const string m_portResultCount = "portResultCount";
        public const string m_portResultRate = "portResultRate";
        public const string m_portErrorRate = "portErrorRate";
    }
}
