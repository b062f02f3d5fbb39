/*
 * Supplies default bodies for the IP-TV, IGMP, IPv4, LOP, MAC, MPLS and inventory accessors of the
 * abstract instrument factory; every member shown is virtual and throws a plain Exception with the
 * message "Not supported!". A concrete factory derived from this class takes on a feature by
 * overriding the matching members, and anything it leaves alone fails when called rather than at
 * compile time. Most features come in three families: Get returns an IBaseObject, GetDatapath
 * returns a list of strings, and GetQuery returns an IBaseObject, each overloaded by the filter
 * used to narrow it. None of these bodies reads or writes a field, so no state is shared and no
 * call order is required.
 */
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Traffic;
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
    public abstract partial class InterfaceFactory : MarshalByRefObject, IDisposable, IInterfaceFactory
    {
        #region IP-TV

        #region IpTvMonitoredStream
        /// <summary>
        /// The monitored-stream versioned list publisher has only a port-filtered overload, unlike
        /// the IGMP group publisher further down, which also has a parameterless form. A caller
        /// therefore cannot request it without a FilterPortNumber. Because the body throws
        /// Exception rather than NotSupportedException, code that probes for support has to catch
        /// the base Exception type, or the failure escapes a NotSupportedException handler.
        /// </summary>
        public virtual IBaseObject GetIpTvMonitoredStreamVersionedListPublisher(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The parameterless and port-filtered change-holder overloads are separate stubs, and
        /// neither forwards to the other. Overriding only one in a derived factory leaves the other
        /// throwing, so both call shapes need their own override.
        /// </summary>
        public virtual IBaseObject GetIpTvMonitoredStreamListChangesHolder() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIpTvMonitoredStreamListChangesHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// Datapath variants return IList&lt;string&gt; instead of an IBaseObject. In this base
        /// class they never return a list, empty or otherwise, so a caller cannot read an empty
        /// result as "unsupported"; the only signal it gets is the thrown exception.
        /// </summary>
        public virtual IList<string> GetDatapathIpTvMonitoredStreamListChangesHolder() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIpTvMonitoredStreamListChangesHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region IpTvStreamStatisticRx
        /// <summary>
        /// Stream statistics are chosen by a FilterIptvStreamNumber alone or together with a
        /// FilterPortNumber. Unlike most statistics below, there is no overload that takes only a
        /// port, only a test number, or nothing.
        /// </summary>
        public virtual IBaseObject GetIpTvStreamStatisticRx(FilterIptvStreamNumber ipTvStreamStatNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// These query accessors belong by name to the monitored-stream change holder but sit in
        /// the stream-statistic region. A derived factory that overrides the monitored-stream group
        /// has to look here as well to cover its query forms.
        /// </summary>
        public virtual IBaseObject GetQueryIpTvMonitoredStreamListChangesHolder() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIpTvMonitoredStreamListChangesHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The two-filter overload takes the port first and the stream number second. It is a
        /// distinct override target from the stream-only form, so supporting both selections means
        /// overriding both.
        /// </summary>
        public virtual IBaseObject GetIpTvStreamStatisticRx(FilterPortNumber portNumber, FilterIptvStreamNumber ipTvStreamStatNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The datapath overloads mirror the stream-only and port-plus-stream Get overloads one for
        /// one. Each has to be overridden on its own, because nothing here routes one to another.
        /// </summary>
        public virtual IList<string> GetDatapathIpTvStreamStatisticRx(FilterIptvStreamNumber ipTvStreamStatNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIpTvStreamStatisticRx(FilterPortNumber portNumber, FilterIptvStreamNumber ipTvStreamStatNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query overloads for stream statistics follow the same two filter shapes as the Get
        /// and datapath forms, giving six stream-statistic members in all.
        /// </summary>
        public virtual IBaseObject GetQueryIpTvStreamStatisticRx(FilterIptvStreamNumber ipTvStreamStatNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIpTvStreamStatisticRx(FilterPortNumber portNumber, FilterIptvStreamNumber ipTvStreamStatNumber) { throw new Exception("Not supported!"); }
        #endregion

        #endregion IP-TV

        #region IGMP

        #region IgmpMonitoredGroup
        /// <summary>
        /// The IGMP monitored group covers configuration, list holder, versioned publisher and
        /// change holder, each in parameterless and port-filtered forms. Configuration has no
        /// datapath or query variant here, unlike the list holder and the change holder.
        /// </summary>
        public virtual IBaseObject GetIgmpMonitoredGroupConfiguration() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpMonitoredGroupConfiguration(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpMonitoredGroupListHolder() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpMonitoredGroupListHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// List-holder datapaths come in the same two shapes as the Get forms, without a filter and
        /// with a port filter.
        /// </summary>
        public virtual IList<string> GetDatapathIgmpMonitoredGroupListHolder() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpMonitoredGroupListHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// Query forms of the list holder complete its six-member set of Get, datapath and query,
        /// each with and without a port filter.
        /// </summary>
        public virtual IBaseObject GetQueryIgmpMonitoredGroupListHolder() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpMonitoredGroupListHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The group's versioned publisher, unlike the monitored-stream publisher, also offers a
        /// parameterless form. It has no datapath or query variant.
        /// </summary>
        public virtual IBaseObject GetIgmpMonitoredGroupVersionedListPublisher() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpMonitoredGroupVersionedListPublisher(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The change holder follows the full pattern: Get, datapath and query, each without a
        /// filter and with a port filter, six members in total.
        /// </summary>
        public virtual IBaseObject GetIgmpMonitoredGroupListChangesHolder() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpMonitoredGroupListChangesHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpMonitoredGroupListChangesHolder() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpMonitoredGroupListChangesHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query change-holder overloads are the last two of that six-member set. Overriding
        /// the Get forms alone leaves these throwing.
        /// </summary>
        public virtual IBaseObject GetQueryIgmpMonitoredGroupListChangesHolder() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpMonitoredGroupListChangesHolder(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region IgmpInjection
        /// <summary>
        /// The injection region also holds the IGMP configuration accessors. Both features use the
        /// nine-member pattern: port, test-number and parameterless overloads for each of the Get,
        /// datapath and query families.
        /// </summary>
        public virtual IBaseObject GetIgmpConfiguration(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The test-number overload takes a FilterTestNumber in place of the port filter. The two
        /// single-argument overloads are told apart only by parameter type.
        /// </summary>
        public virtual IBaseObject GetIgmpConfiguration(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpConfiguration() { throw new Exception("Not supported!"); }
        /// <summary>
        /// Configuration datapaths repeat the port, test and parameterless shapes, each returning a
        /// string list once overridden.
        /// </summary>
        public virtual IList<string> GetDatapathIgmpConfiguration(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpConfiguration(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpConfiguration() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query configuration overloads complete its nine-member set.
        /// </summary>
        public virtual IBaseObject GetQueryIgmpConfiguration(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpConfiguration(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpConfiguration() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The injection accessors repeat the same nine members as configuration, in the same port,
        /// test and parameterless order.
        /// </summary>
        public virtual IBaseObject GetIgmpInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpInjection(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpInjection() { throw new Exception("Not supported!"); }
        /// <summary>
        /// Injection datapaths take the same three filter shapes as the Get forms above them.
        /// </summary>
        public virtual IList<string> GetDatapathIgmpInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpInjection(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpInjection() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query injection overloads are the last three of its nine members.
        /// </summary>
        public virtual IBaseObject GetQueryIgmpInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpInjection(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpInjection() { throw new Exception("Not supported!"); }
        #endregion

        #region IgmpGroupOverviewStatistic
        /// <summary>
        /// The group overview statistic offers only parameterless and port-filtered forms, with no
        /// test-number overload, so it has six members rather than nine.
        /// </summary>
        public virtual IBaseObject GetIgmpGroupOverviewStatistic() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpGroupOverviewStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGroupOverviewStatistic() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGroupOverviewStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpGroupOverviewStatistic() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpGroupOverviewStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region IgmpGroupStatistic
        /// <summary>
        /// The group statistic has the widest overload set here: port, test number, none, group
        /// number, and port plus group number. That makes five overloads per family and fifteen
        /// members overall. No overload combines a test number with a group number.
        /// </summary>
        public virtual IBaseObject GetIgmpGroupStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpGroupStatistic(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpGroupStatistic() { throw new Exception("Not supported!"); }
        /// <summary>
        /// Selecting by FilterIgmpGroupNumber alone is a separate override from selecting by port
        /// and group together. A derived factory that supports only the pair still throws for the
        /// single-filter call.
        /// </summary>
        public virtual IBaseObject GetIgmpGroupStatistic(FilterIgmpGroupNumber igmpGroupStatNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpGroupStatistic(FilterPortNumber portNumber, FilterIgmpGroupNumber igmpGroupStatNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The datapath forms mirror all five Get shapes, including the two group-number overloads.
        /// </summary>
        public virtual IList<string> GetDatapathIgmpGroupStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGroupStatistic(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGroupStatistic() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGroupStatistic(FilterIgmpGroupNumber igmpGroupStatNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGroupStatistic(FilterPortNumber portNumber, FilterIgmpGroupNumber igmpGroupStatNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query forms also mirror the five shapes, so full support for group statistics means
        /// fifteen overrides.
        /// </summary>
        public virtual IBaseObject GetQueryIgmpGroupStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpGroupStatistic(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpGroupStatistic() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The group-number query overloads follow the same single-filter and port-plus-group split
        /// as the Get forms.
        /// </summary>
        public virtual IBaseObject GetQueryIgmpGroupStatistic(FilterIgmpGroupNumber igmpGroupStatNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpGroupStatistic(FilterPortNumber portNumber, FilterIgmpGroupNumber igmpGroupStatNumber) { throw new Exception("Not supported!"); }

        #endregion

        #region IgmpGlobalStatistic
        /// <summary>
        /// The IGMP global statistic uses the nine-member pattern of port, test and parameterless
        /// overloads across the Get, datapath and query families.
        /// </summary>
        public virtual IBaseObject GetIgmpGlobalStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpGlobalStatistic(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIgmpGlobalStatistic() { throw new Exception("Not supported!"); }
        /// <summary>
        /// Global-statistic datapaths mirror the three Get shapes.
        /// </summary>
        public virtual IList<string> GetDatapathIgmpGlobalStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGlobalStatistic(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIgmpGlobalStatistic() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query overloads complete the nine members for the global statistic.
        /// </summary>
        public virtual IBaseObject GetQueryIgmpGlobalStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpGlobalStatistic(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIgmpGlobalStatistic() { throw new Exception("Not supported!"); }
        #endregion

        #endregion IGMP

        #region IPv4

        #region IPv4StatisticRx
        /// <summary>
        /// The IPv4 receive statistic follows the same nine-member pattern as the IGMP global
        /// statistic.
        /// </summary>
        public virtual IBaseObject GetIpv4StatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIpv4StatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetIpv4StatisticRx() { throw new Exception("Not supported!"); }
        /// <summary>
        /// IPv4 datapaths take port, test or no filter, matching the Get forms.
        /// </summary>
        public virtual IList<string> GetDatapathIpv4StatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIpv4StatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathIpv4StatisticRx() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The IPv4 query overloads complete its nine members.
        /// </summary>
        public virtual IBaseObject GetQueryIpv4StatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIpv4StatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryIpv4StatisticRx() { throw new Exception("Not supported!"); }

        #endregion

        #endregion IPv4

        #region LOP

        #region LopInjection
        /// <summary>
        /// Every LOP accessor offers only Get, in port-filtered and parameterless forms, with no
        /// datapath or query variant and no test-number overload. Code that needs a datapath list
        /// or query object for these features has no member here to override.
        /// </summary>
        public virtual IBaseObject GetLopInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetLopInjection() { throw new Exception("Not supported!"); }
        #endregion

        #region LopInjectionRx
        /// <summary>
        /// Receive-side LOP injection has the same two Get shapes as the transmit form.
        /// </summary>
        public virtual IBaseObject GetLopInjectionRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetLopInjectionRx() { throw new Exception("Not supported!"); }
        #endregion

        #region LopStatisticRx
        /// <summary>
        /// The LOP receive statistic also exposes only the two Get overloads.
        /// </summary>
        public virtual IBaseObject GetLopStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetLopStatisticRx() { throw new Exception("Not supported!"); }
        #endregion

        #region LowOrderOhInjection
        /// <summary>
        /// Low-order overhead injection follows the two-overload LOP pattern.
        /// </summary>
        public virtual IBaseObject GetLowOrderOhInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetLowOrderOhInjection() { throw new Exception("Not supported!"); }
        #endregion

        #region LowOrderOhStatisticRx
        /// <summary>
        /// The low-order overhead receive statistic closes the LOP group with the same two Get
        /// overloads.
        /// </summary>
        public virtual IBaseObject GetLowOrderOhStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetLowOrderOhStatisticRx() { throw new Exception("Not supported!"); }
        #endregion

        #endregion LOP

        #region MAC

        #region MacConfigurationRx
        /// <summary>
        /// MAC receive configuration uses the nine-member pattern, listed here with the
        /// parameterless overload first.
        /// </summary>
        public virtual IBaseObject GetMacConfigurationRx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacConfigurationRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacConfigurationRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// Configuration datapaths mirror the three Get shapes.
        /// </summary>
        public virtual IList<string> GetDatapathMacConfigurationRx() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacConfigurationRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacConfigurationRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query configuration overloads complete its nine members.
        /// </summary>
        public virtual IBaseObject GetQueryMacConfigurationRx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacConfigurationRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacConfigurationRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region MacStatisticRx
        /// <summary>
        /// The MAC receive statistic has the three usual shapes plus an extra test-and-stream
        /// overload. That overload appears only among the Get forms.
        /// </summary>
        public virtual IBaseObject GetMacStatisticRx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The stream-filtered form takes a FilterTestNumber followed by a FilterStreamNumber. No
        /// datapath or query counterpart exists for this shape, so per-stream selection is
        /// available only through Get.
        /// </summary>
        public virtual IBaseObject GetMacStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// Receive-statistic datapaths cover only the parameterless, port and test shapes.
        /// </summary>
        public virtual IList<string> GetDatapathMacStatisticRx() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query forms likewise stop at the three standard shapes.
        /// </summary>
        public virtual IBaseObject GetQueryMacStatisticRx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region MacStatisticTx
        /// <summary>
        /// The MAC transmit statistic matches the receive statistic member for member, including
        /// the extra test-and-stream Get overload.
        /// </summary>
        public virtual IBaseObject GetMacStatisticTx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// As on the receive side, the test-and-stream form has no datapath or query counterpart.
        /// </summary>
        public virtual IBaseObject GetMacStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// Transmit datapaths cover the parameterless, port and test shapes only.
        /// </summary>
        public virtual IList<string> GetDatapathMacStatisticTx() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The transmit query overloads use the same three shapes.
        /// </summary>
        public virtual IBaseObject GetQueryMacStatisticTx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region MacInjection
        /// <summary>
        /// MAC injection offers only Get, in parameterless, port and test forms, with no datapath
        /// or query variant.
        /// </summary>
        public virtual IBaseObject GetMacInjection() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacInjection(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region MacThresholdInjection
        /// <summary>
        /// Threshold injection has the same three Get shapes as MAC injection and no other
        /// families.
        /// </summary>
        public virtual IBaseObject GetMacThresholdInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacThresholdInjection(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacThresholdInjection() { throw new Exception("Not supported!"); }
        #endregion

        #region MacThresholdStatistic
        /// <summary>
        /// The threshold statistic exposes only the three Get overloads.
        /// </summary>
        public virtual IBaseObject GetMacThresholdStatistic(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacThresholdStatistic(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacThresholdStatistic() { throw new Exception("Not supported!"); }
        #endregion

        #region MacUtilizationSamples
        /// <summary>
        /// Utilization samples are reachable only through the three Get overloads.
        /// </summary>
        public virtual IBaseObject GetMacUtilizationSamples(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacUtilizationSamples(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacUtilizationSamples() { throw new Exception("Not supported!"); }
        #endregion

        #region MacInMacStatisticRx
        /// <summary>
        /// The MAC-in-MAC receive statistic follows the nine-member pattern and has no
        /// stream-filtered overload.
        /// </summary>
        public virtual IBaseObject GetMacInMacStatisticRx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacInMacStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacInMacStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// Its datapaths mirror the three Get shapes.
        /// </summary>
        public virtual IList<string> GetDatapathMacInMacStatisticRx() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacInMacStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacInMacStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query overloads complete the receive-side nine members.
        /// </summary>
        public virtual IBaseObject GetQueryMacInMacStatisticRx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacInMacStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacInMacStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        #endregion

        #region MacInMacStatisticTx
        /// <summary>
        /// The MAC-in-MAC transmit statistic matches the receive side exactly.
        /// </summary>
        public virtual IBaseObject GetMacInMacStatisticTx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacInMacStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMacInMacStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// Transmit datapaths mirror the three Get shapes.
        /// </summary>
        public virtual IList<string> GetDatapathMacInMacStatisticTx() { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacInMacStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMacInMacStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query overloads complete the transmit-side nine members.
        /// </summary>
        public virtual IBaseObject GetQueryMacInMacStatisticTx() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacInMacStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMacInMacStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        #endregion

        #endregion MAC

        #region MPLS

        #region MplsStatisticTx
        /// <summary>
        /// The MPLS transmit statistic uses the nine-member pattern, listed with the port overload
        /// first.
        /// </summary>
        public virtual IBaseObject GetMplsStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMplsStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMplsStatisticTx() { throw new Exception("Not supported!"); }
        /// <summary>
        /// Its datapaths take port, test or no filter.
        /// </summary>
        public virtual IList<string> GetDatapathMplsStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMplsStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMplsStatisticTx() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query overloads complete its nine members.
        /// </summary>
        public virtual IBaseObject GetQueryMplsStatisticTx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMplsStatisticTx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMplsStatisticTx() { throw new Exception("Not supported!"); }
        #endregion

        #region MplsStatisticRx
        /// <summary>
        /// The MPLS receive statistic mirrors the transmit statistic member for member.
        /// </summary>
        public virtual IBaseObject GetMplsStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMplsStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMplsStatisticRx() { throw new Exception("Not supported!"); }
        /// <summary>
        /// Receive datapaths mirror the three Get shapes.
        /// </summary>
        public virtual IList<string> GetDatapathMplsStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMplsStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IList<string> GetDatapathMplsStatisticRx() { throw new Exception("Not supported!"); }
        /// <summary>
        /// The query overloads complete the receive-side nine members.
        /// </summary>
        public virtual IBaseObject GetQueryMplsStatisticRx(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMplsStatisticRx(FilterTestNumber testNumber) { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetQueryMplsStatisticRx() { throw new Exception("Not supported!"); }
        #endregion

        #endregion MPLS

        #region Other

        /// <summary>
        /// Module inventory is a single parameterless Get with no filter overloads and no datapath
        /// or query variant.
        /// </summary>
        public virtual IBaseObject GetModuleInventory() { throw new Exception("Not supported!"); }

        #region MultiplexSectionInjection

        /// <summary>
        /// Multiplex section injection offers parameterless and port-filtered Get forms only, like
        /// the LOP injections.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionInjection() { throw new Exception("Not supported!"); }
        public virtual IBaseObject GetMultiplexSectionInjection(FilterPortNumber portNumber) { throw new Exception("Not supported!"); }
        #endregion

        #endregion Other

    }
}
