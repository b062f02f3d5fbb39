/*
 * Defines only public string constants, grouped into regions for index names, index values and
 * node names, plus a few names outside any region; callers reference them as Filters.Name. There
 * are no methods, fields with state or constructors, so no call order applies and every member is
 * a compile-time literal. Each constant carries MarshalAs(UnmanagedType.LPStr), the interop
 * marking for a pointer to a null-terminated single-byte string. C# copies const values into every
 * caller when that caller is compiled, so a value edited here reaches another assembly only once
 * that assembly is rebuilt.
 */
namespace Ralsanex.Protocol.Instrument.Interop.PathConstants {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The class is abstract and declares only constants, so it is never instantiated directly and
    /// is used purely as a name scope. Access goes through the type name, for example
    /// Filters.IndexNameDirection, which the compiler replaces with the literal "dir" at the call
    /// site.
    /// </summary>
    public abstract class Filters {

        #region index names

        /// <summary>
        /// All values in this class are plain ASCII text, so converting them to a single-byte
        /// string for LPStr marshaling leaves every character unchanged. Keeping new values to
        /// ASCII preserves that, because characters outside the active code page would not survive
        /// the conversion.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameDirection = "dir";

        /// <summary>
        /// This is the first of many index-name constants whose value is exactly "id"; the test,
        /// port, connector, stream, filter, sdt, ping, trace route, traffic filter, IPTV, IGMP,
        /// EniuADC, Oam, object delivery, alarm summary, cable test and RSC index names all share
        /// it. A string comparison cannot tell them apart, and two of them used as case labels in
        /// one switch fail to compile as duplicate labels.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameTest = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNamePort = "id";

        /// <summary>
        /// Unlike the other index names, which are all lower case, this value is mixed case
        /// ("PairId"), so any case-sensitive comparison must use it exactly as written.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNamePair = "PairId";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameConnector = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameStream = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameFilter = "id";

        /// <summary>
        /// The value "id2" differs from IndexNameFilter ("id") only by its trailing digit, so the
        /// two names remain distinct strings even though they sit next to each other.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameFilterId2 = "id2";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameGfpFrames = "frame";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameSdt = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameTimeslot = "timeslot";

        /// <summary>
        /// IndexNameEpmsStandard ("std") and IndexNameEpmsEnd ("end") are short and unique within
        /// the index names, unlike the many constants that reuse "id".
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameEpmsStandard = "std";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameEpmsEnd = "end";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNamePing = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameTraceRoute = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameTrafficFilterConfiguration = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameTrafficFilterStatistic = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameIpTvStreamStatistic = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameIpTvStreamStatisticOverview = "id";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameIgmpGroupStatistic = "id";

        /// <summary>
        /// The value "test" is distinct from IndexNameTest, whose value is "id"; choosing between
        /// these two by constant name alone gives different strings.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameTestType = "test";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameFlow = "flow";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameFrameSize = "framesize";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameStep = "step";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameService = "service";

        /// <summary>
        /// IndexNamePortName has the value "port", while IndexNamePort has the value "id", so the
        /// two port-related index names produce different text.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNamePortName = "port";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameEniuADC = "id";
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameOam = "id";
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameObjectDeliveryStatistic = "id";
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameAlarmSummaryType = "id";
        #endregion

        #region index values

        /// <summary>
        /// The direction values start with a capital letter ("Rx", "Tx"), whereas the values below
        /// are mostly lower case or camel case; matching is exact, so casing must be copied as
        /// written.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueDirectionRx = "Rx";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueDirectionTx = "Tx";

        /// <summary>
        /// The end values "near" and "far" are entirely lower case, in contrast to the direction
        /// values above.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsEndNear = "near";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsEndFar = "far";

        /// <summary>
        /// Each value whose constant name begins with IndexValueEpmsStandard equals the rest of
        /// that constant name exactly, for example IndexValueEpmsStandardG826Ism is "G826Ism"; the
        /// values mix upper- and lower-case letters and digits and contain no separators.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardG821 = "G821";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardG826Ism = "G826Ism";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardG826Oosm = "G826Oosm";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardG828Ism = "G828Ism";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardG828Oosm = "G828Oosm";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardG829Ism = "G829Ism";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardG829Oosm = "G829Oosm";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardM2100Ism = "M2100Ism";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardM2100Oosm = "M2100Oosm";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardM2101Ism = "M2101Ism";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueEpmsStandardM2101Oosm = "M2101Oosm";

        /// <summary>
        /// The four flow statistic test values use inconsistent casing: "backtoback", "latency" and
        /// "throughput" are all lower case, while "frameLoss" is camel case. Any comparison against
        /// these values has to keep that exact casing.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueFlowStatisticTestBackToBack = "backtoback";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueFlowStatisticTestLatency = "latency";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueFlowStatisticTestFrameLoss = "frameLoss";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexValueFlowStatisticTestThroughput = "throughput";

        #endregion

        #region node names

        /// <summary>
        /// For most node-name constants the value is the part of the constant name after NodeName,
        /// as with NodeNameAu3 equal to "Au3". The exceptions, where name and value differ, are
        /// commented at their own lines, so a value cannot be inferred from the constant name
        /// alone.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu3 = "Au3";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu3v = "Au3v";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu4 = "Au4";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu4v = "Au4v";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu4_16c = "Au4_16c";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu4_8c = "Au4_8c";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu4_4c = "Au4_4c";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu4_3c = "Au4_3c";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAu4_2c = "Au4_2c";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameBantam = "Bantam";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameBnc = "Bnc";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameConfiguration = "Configuration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameDs1 = "Ds1";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameDs3 = "Ds3";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameE1 = "E1";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameE2 = "E2";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameE3 = "E3";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameE4 = "E4";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameEpmsStatistic = "EpmsStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRsEpmsStatistic = "RsEpmsStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameMsEpmsStatistic = "MsEpmsStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameInjection = "Injection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameIpTvStreamStatistic = "IpTvStreamStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameIpTvStreamStatisticOverview = "IpTvStreamStatisticOverview";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameIgmpGroupStatistic = "IgmpGroupStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameMsOhInjection = "MsOhInjection";

        /// <summary>
        /// The value "MsOhStatistic" drops the Rx suffix that appears in the constant name, while
        /// NodeNameMsOhGroupStatisticTx below keeps its Tx suffix in the value.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameMsOhStatisticRx = "MsOhStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameMsOhGroupInjection = "MsOhGroupInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameMsOhGroupStatisticTx = "MsOhGroupStatisticTx";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameNetworkConfiguration = "NetworkConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduInjection = "OduInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduStatistic = "OduStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduOhInjection = "OduOhInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduOhStatistic = "OduOhStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduConfiguration = "OduConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOpuInjection = "OpuInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOpuStatistic = "OpuStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOpuOhInjection = "OpuOhInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOpuOhStatistic = "OpuOhStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOtuInjection = "OtuInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOptical = "Optical";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNamePairStatistics = "PairStatistics";

        /// <summary>
        /// The constant name reads Statics while its value reads "PairThresholdStatistics"; the
        /// value string, not the constant name, is what callers receive.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNamePairThresholdStatics = "PairThresholdStatistics";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNamePattern = "Pattern";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNamePing = "Ping";

        /// <summary>
        /// The value adds an Electrical prefix, giving "ElectricalRj45" rather than "Rj45".
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRj45 = "ElectricalRj45";

        /// <summary>
        /// This value is upper case and contains a hyphen ("RJ-48C"), unlike the constant name
        /// NodeNameRj48C, so it cannot be produced by stripping the NodeName prefix.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRj48C = "RJ-48C";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRsOhInjection = "RsOhInjection";

        /// <summary>
        /// As with the Ms variant above, the value "RsOhStatistic" omits the Rx suffix present in
        /// the constant name.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRsOhStatisticRx = "RsOhStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRsOhGroupInjection = "RsOhGroupInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRsOhGroupStatisticTx = "RsOhGroupStatisticTx";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameServiceDisruption = "ServiceDisruption";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameStatistic = "Statistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSts1 = "Sts1";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSts3c = "Sts3c";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTest = "Test";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameThresholdInjection = "ThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameThresholdStatistic = "ThresholdStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameJitterStatistic = "JitterStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSequenceStatistic = "SequenceStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTraceRoute = "TraceRoute";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficFilterConfiguration = "TrafficFilterConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficFilterStatistic = "TrafficFilterStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAdvancedTrafficFilterConfiguration = "AdvancedTrafficFilterConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAdvancedTrafficFilterStatistic = "AdvancedTrafficFilterStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameAdvancedTrafficFilterGroupInjection = "AdvancedTrafficFilterGroupInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStream = "TrafficStream";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTu11 = "Tu11";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTu12 = "Tu12";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTu2 = "Tu2";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTu3 = "Tu3";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameVt15 = "Vt15";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameVt2 = "Vt2";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameVt6 = "Vt6";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameBackToBackStatistic = "BackToBackStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameBackToBackThresholdInjection = "BackToBackThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameBackToBackThresholdStatistic = "BackToBackThresholdStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameFlowStatistic = "FlowStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameFrameLossConfiguration = "FrameLossConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameFrameLossStatistic = "FrameLossStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameFrameLossThresholdInjection = "FrameLossThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameFrameLossThresholdStatistic = "FrameLossThresholdStatistic";

        /// <summary>
        /// These two GFP constants drop the Gfp prefix and qualifier from their values, giving the
        /// short strings "OhStatistic" and "OhInjection".
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameGfpGlobalOhStatistic = "OhStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameGfpChannelOhInjection = "OhInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameLatencyConfiguration = "LatencyConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameLatencyStatistic = "LatencyStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameLatencyThresholdInjection = "LatencyThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameLatencyThresholdStatistic = "LatencyThresholdStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameThroughputConfiguration = "ThroughputConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameThroughputStatistic = "ThroughputStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameThroughputThresholdInjection = "ThroughputThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameThroughputTestThresholdInjection = "ThroughputTestThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameThroughputThresholdStatistic = "ThroughputThresholdStatistic";

        /// <summary>
        /// This value is spelled with hyphens ("Back-to-BackTestThresholdInjection"), while
        /// NodeNameBackToBackThresholdInjection above uses "BackToBack" without them, so the two
        /// back-to-back families differ in more than the word Test.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameBacktoBackTestThresholdInjection = "Back-to-BackTestThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameFrameLossTestThresholdInjection = "FrameLossTestThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameLatencyTestThresholdInjection = "LatencyTestThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameEniuADC = "EniuADC";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOam = "Oam";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOdu1 = "Odu1";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOdu2 = "Odu2";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOdu3 = "Odu3";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOdu1e = "Odu1e";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOdu2e = "Odu2e";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOdu1f = "Odu1f";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOdu2f = "Odu2f";

        /// <summary>
        /// This and the next four OduTcm constants are composite format strings holding a {0}
        /// placeholder rather than final node names. They must pass through string.Format with an
        /// argument first: string.Format(NodeNameOduTcmConfiguration, 3) yields
        /// "OduTcm3Configuration". Used unformatted, the literal braces stay in the text.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduTcmConfiguration = "OduTcm{0}Configuration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduTcmInjection = "OduTcm{0}Injection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduTcmStatistic = "OduTcm{0}Statistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduTcmOhInjection = "OduTcm{0}OhInjection";

        /// <summary>
        /// Like the other OduTcm entries, the placeholder sits between "OduTcm" and the suffix, so
        /// string.Format(NodeNameOduTcmOhStatistic, 6) yields "OduTcm6OhStatistic".
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOduTcmOhStatistic = "OduTcm{0}OhStatistic";

        /// <summary>
        /// The value "RtuAlarmSummaryData" is longer than the constant name suggests; the next two
        /// constants likewise use "Object" in their values where their names use Holder.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRtuAlarm = "RtuAlarmSummaryData";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameListChangesHolder = "ListChangesObject";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameListHolder = "ListObject";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameVersionedListPublisher = "VersionedListPublisher";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamInjection = "TrafficStreamInjection";

        /// <summary>
        /// This and the next three injection constants lose the TrafficStream part of their names;
        /// their values end in OverheadInjection, as in "MacOverheadInjection".
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamMacInjection = "MacOverheadInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamIPv4Injection = "IPv4OverheadInjection";

        /// <summary>
        /// "IPv6OverheadInjection" capitalises IPv6, while NodeNameTrafficStreamIpv6Statistic below
        /// uses "Ipv6OverheadStatistic"; the two differ in letter case beyond the Injection and
        /// Statistic suffix.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamIPv6Injection = "IPv6OverheadInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamUdpInjection = "UdpOverheadInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamIpv6Statistic = "Ipv6OverheadStatistic";

        /// <summary>
        /// The value "MacOverheadStatistic" keeps the same Mac casing as "MacOverheadInjection"
        /// above, unlike the IPv6 pair.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamMacStatistic = "MacOverheadStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameEthernetPortConfiguration = "EthernetPortConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameTrafficStreamOverviewStatistic = "TrafficStreamOverviewStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameStreamControllerOverviewStatistic = "StreamControllerOverviewStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSatBandwidthsStatistic = "SatBandwidthsStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSatGlobalStatisticRx = "SatGlobalStatisticRx";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSatPerServiceAllPortsConfiguration = "SatPerServiceAllPortsConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOverviewOfSatSingleServiceTestStatistic = "OverviewOfSatSingleServiceTestStatistic";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSatPerServicePerPortConfiguration = "SatPerServicePerPortConfiguration";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSatThresholdInjection = "SatThresholdInjection";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameStepOfSatSingleServiceTestStatistic = "StepOfSatSingleServiceTestStatistic";

        /// <summary>
        /// The value omits the extra Sat that appears in the name of
        /// NodeNameSatStepOfSatSingleServiceTestStatisticBinaryMerged below; both BinaryMerged
        /// values are the matching non-merged value with "BinaryMerged" appended.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameOverviewOfSatSingleServiceTestStatisticBinaryMerged = "OverviewOfSatSingleServiceTestStatisticBinaryMerged";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameSatStepOfSatSingleServiceTestStatisticBinaryMerged = "StepOfSatSingleServiceTestStatisticBinaryMerged";
        #endregion

        /// <summary>
        /// These five constants sit outside every region and have single lower-case letter values
        /// "a" through "e". Their names follow the IndexName prefix, but they are not grouped with
        /// the index names above.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameA = "a";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameB = "b";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameC = "c";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameD = "d";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameE = "e";

        /// <summary>
        /// The four GFP frame name constants are also outside any region; their values range from
        /// short forms such as "mgt" to the mixed-case "OrderedSets".
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string GfpFrameDataName = "data";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string GfpFrameDataOrderedSetName = "OrderedSets";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string GfpFrameManagementName = "mgt";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string GfpFrameReservedName = "reserved";
        #region CableTest
        /// <summary>
        /// The CableTest region pairs a node name with an index name; the index value is "id", the
        /// same string shared by many index names above.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameCableTest = "CableTest";

        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameCableTest = "id";
        #endregion CableTest

        #region RSC Test
        /// <summary>
        /// The RSC region follows the same pattern, a node name plus an index name valued "id". The
        /// text after #region and #endregion is not checked by the compiler, so the differing
        /// labels on these directives have no effect on the build.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public const string NodeNameRSC = "RSC";
        [MarshalAs(UnmanagedType.LPStr)]
        public const string IndexNameRSC = "id";
        #endregion RSC
    }
}
