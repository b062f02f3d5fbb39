/*
 * Supplies default bodies for a large set of accessors on the abstract InterfaceFactory, covering
 * traffic stream statistics and injections, UDP, Tu3, Wis and RFC 2544 results and settings. Each
 * body here ignores its arguments and throws a System.Exception with the message "Not supported!".
 * Because every method is virtual and the class is abstract, a concrete factory chooses which
 * accessors it offers by overriding them. Any accessor it does not override fails when called, not
 * when compiled. Overloads differ only in which filter values they take, so the compiler picks a
 * body by the static argument types. No fields or shared state are touched, so these calls have no
 * required order.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    public abstract partial class InterfaceFactory : System.MarshalByRefObject, System.IDisposable, IInterfaceFactory
    {
        /// <summary>
        /// Summary statistic for one stream within one test. It throws before looking at either
        /// filter, so any filter value gives the same exception and never an argument error. An
        /// override that delegates to base here throws as well, so it must produce its own result.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamSummaryStatistic(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            // The thrown type is the base System.Exception. A caller cannot tell this case apart
            // from other failures by exception type, and has to catch Exception broadly or check
            // the "Not supported!" message.
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// IPv6 injection comes in five overloads keyed by port and stream, port and service,
        /// stream alone, test alone, and test and stream. FilterStreamNumber and
        /// FilterServiceNumber are distinct types, so the port-and-stream and port-and-service
        /// forms resolve separately. Each overload is its own virtual member, so overriding one
        /// leaves the other four throwing.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamIpv6Injection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6Injection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6Injection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6Injection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6Injection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// IP traffic class injection has three overloads here: port and stream, stream alone, or
        /// test alone. As with the other groups, each throws until a derived factory replaces it.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamIpTrafficClassInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpTrafficClassInjection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpTrafficClassInjection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// The Query forms return an IBaseObject, while the Datapath forms below return an
        /// IList&lt;string&gt; for the same filters. The two families share no code, so overriding
        /// the Query overload for a filter shape does not make the matching Datapath overload work.
        /// Each one has to be overridden on its own.
        /// </summary>
        public virtual IBaseObject GetQueryTrafficStreamJitterStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetQueryTrafficStreamJitterStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetQueryTrafficStreamJitterStatisticRx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetQueryTrafficStreamJitterStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The Datapath jitter overloads take port and stream, stream alone, or test alone. No
        /// test-and-stream form is declared beside them here, unlike the Query set above.
        /// </summary>
        public virtual IList<string> GetDatapathTrafficStreamJitterStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IList<string> GetDatapathTrafficStreamJitterStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IList<string> GetDatapathTrafficStreamJitterStatisticRx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// Transmit-side IPv6 statistics use the same five filter shapes as IPv6 injection, though
        /// declared in a different order. Overload choice depends on parameter types and not on
        /// declaration order, so the order here has no effect on which body a call reaches.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamIpv6StatisticTx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6StatisticTx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6StatisticTx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6StatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamIpv6StatisticTx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// Transmit-side MAC statistics use the same five filter shapes: port and stream, test,
        /// stream, test and stream, and port and service. They throw like the groups above.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamMacStatisticTx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacStatisticTx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacStatisticTx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacStatisticTx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// MAC injection is split across this file. The port-and-stream, stream-only and test-only
        /// forms are here, and the test-and-stream form comes after the MacInMac and Mpls groups. A
        /// derived factory that means to support every MAC injection form has to override all four.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamMacInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacInjection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacInjection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// MacInMac injection is a separate member from MAC injection despite the shared prefix.
        /// Overriding GetTrafficStreamMacInjection has no effect on these three overloads.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamMacInMacInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacInMacInjection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMacInMacInjection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// MPLS injection follows the same three-overload pattern: port and stream, stream alone,
        /// or test alone.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamMplsInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMplsInjection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamMplsInjection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The test-and-stream MAC injection overload, set apart from its siblings. For example, a
        /// factory that overrides only the stream-only MAC injection still throws on
        /// GetTrafficStreamMacInjection(test, stream), because that call binds here.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamMacInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Payload injection has four overloads covering port and stream, stream, test, and test
        /// and stream. There is no port-and-service form among them.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamPayloadInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamPayloadInjection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamPayloadInjection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamPayloadInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// Traffic stream threshold injection is spread across three places in this file. The
        /// port-and-stream, stream-only and test-only forms are here, the test-and-stream form
        /// follows the transmit statistics, and the port-and-service form sits near
        /// GetTrafficStreamInjection.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamThresholdInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamThresholdInjection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamThresholdInjection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Traffic stream threshold statistics begin with port-and-stream and port-and-service
        /// forms. The test-and-stream, stream-only and test-only forms appear further down.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamThresholdStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamThresholdStatistic(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The Sat-prefixed threshold and sequence accessors take only a port and a stream. They
        /// are separate members from the non-Sat accessors of similar names, so each must be
        /// overridden on its own.
        /// </summary>
        public virtual IBaseObject GetSatTrafficStreamThresholdStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetSatTrafficStreamSequenceStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// GetStreamThresholdStatistic, without "Traffic" in its name, is a different member from
        /// GetTrafficStreamThresholdStatistic. Its other overloads come later in the file.
        /// </summary>
        public virtual IBaseObject GetStreamThresholdStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// Transmit statistics for traffic streams have four overloads: port and stream, test,
        /// stream, and test and stream.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamStatisticTx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamStatisticTx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamStatisticTx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The test-and-stream threshold injection overload sits apart from its siblings higher up.
        /// It must be overridden separately to answer test-and-stream calls.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamThresholdInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// GetStreamThresholdInjection has four overloads that mirror
        /// GetTrafficStreamThresholdInjection's shapes except port and service. It is still a
        /// separate name, so overriding one family leaves the other throwing.
        /// </summary>
        public virtual IBaseObject GetStreamThresholdInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetStreamThresholdInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetStreamThresholdInjection(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetStreamThresholdInjection(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// Receive statistics for traffic streams come in four forms. For example,
        /// GetTrafficStreamStatisticRx(port, stream) on a factory that overrides only the
        /// stream-only form still throws, because the call binds to the port-and-stream body.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamStatisticRx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The MultiStream receive accessors take no stream filter, only a port or a test.
        /// </summary>
        public virtual IBaseObject GetMultiStreamStatisticRx(FilterPortNumber portNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetMultiStreamStatisticRx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// The rest of the traffic stream threshold statistic overloads (test and stream, stream,
        /// test) and GetStreamThresholdStatistic's matching three are grouped here.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamThresholdStatistic(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamThresholdStatistic(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamThresholdStatistic(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetStreamThresholdStatistic(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetStreamThresholdStatistic(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetStreamThresholdStatistic(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// GetIpTrafficClassOverhead takes only a stream filter and has no port or test form in
        /// this file.
        /// </summary>
        public virtual IBaseObject GetIpTrafficClassOverhead(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// Throughput, latency, sequence and overview receive statistics each have exactly two
        /// overloads here: port and stream, or stream alone. There are no test-keyed forms for
        /// these four families.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamThroughputStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamThroughputStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamLatencyStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamLatencyStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamSequenceStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamSequenceStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamOverviewStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamOverviewStatisticRx(FilterStreamNumber streamNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// The port-and-service threshold injection overload and GetTrafficStreamInjection both
        /// take a port and a service number. GetTrafficStreamInjection has no stream-keyed overload
        /// here.
        /// </summary>
        public virtual IBaseObject GetTrafficStreamThresholdInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTrafficStreamInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// The Tu3 accessors take no filter at all, so an override returns one object per factory
        /// instead of choosing by port, stream or test. The Oh variants are separate members from
        /// the plain Tu3 ones.
        /// </summary>
        public virtual IBaseObject GetTu3Injection()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTu3InjectionRx()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTu3OhInjection()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTu3OhStatisticRx()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetTu3StatisticRx()
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// UDP receive statistics come in three families: the plain form, the Datapath form
        /// returning an IList&lt;string&gt;, and the Query form. Each family offers a port filter,
        /// a test filter, or none. A parameterless call binds to the no-filter overload, which
        /// throws on its own even if the filtered forms are overridden.
        /// </summary>
        public virtual IBaseObject GetUdpStatisticRx(FilterPortNumber portNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetUdpStatisticRx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetUdpStatisticRx()
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The Datapath UDP overloads return IList&lt;string&gt; rather than IBaseObject. An
        /// override must return a list type, so it cannot reuse an IBaseObject from the plain or
        /// Query form as its result.
        /// </summary>
        public virtual IList<string> GetDatapathUdpStatisticRx(FilterPortNumber portNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IList<string> GetDatapathUdpStatisticRx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IList<string> GetDatapathUdpStatisticRx()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetQueryUdpStatisticRx(FilterPortNumber portNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetQueryUdpStatisticRx(FilterTestNumber testNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetQueryUdpStatisticRx()
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// GetUserPatternConfiguration takes no arguments and throws until overridden.
        /// </summary>
        public virtual IBaseObject GetUserPatternConfiguration()
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// The Wis accessors, like the Tu3 ones, take no filter. Injection, receive injection, Oh
        /// injection, receive statistic and Oh receive statistic are five separate members, and
        /// each needs its own override.
        /// </summary>
        public virtual IBaseObject GetWisInjection()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetWisInjectionRx()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetWisOhInjection()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetWisStatisticRx()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetWisOhStatisticRx()
        {
            throw new System.Exception("Not supported!");
        }

        /// <summary>
        /// RFC 2544 back-to-back statistics are keyed by flow and frame size, or by frame size
        /// alone. FilterFlowNumber and FilterFrameSize are distinct types, so the one-argument call
        /// never binds to the two-argument body.
        /// </summary>
        public virtual IBaseObject GetRfc2544BackToBackStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544BackToBackStatistic(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The back-to-back test-level configuration and statistic take no filter. The test
        /// threshold injection has both a no-argument and a flow-only overload.
        /// </summary>
        public virtual IBaseObject GetRfc2544BackToBackTestConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544BackToBackTestStatistic()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544BackToBackTestThresholdInjection()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544BackToBackTestThresholdInjection(FilterFlowNumber flowNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Back-to-back threshold injection and threshold statistics follow the flow-and-frame-size
        /// or frame-size-only pattern.
        /// </summary>
        public virtual IBaseObject GetRfc2544BackToBackThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544BackToBackThresholdInjection(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544BackToBackThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544BackToBackThresholdStatistic(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Configuration accessors for RFC 2544 and Sat, each with DTS variants that take either no
        /// filter or a port. The DTS method is spelled GetRFC2544DTSConfiguration with capital
        /// letters, unlike the Rfc2544 methods. C# names are case-sensitive, so an override must
        /// use that exact spelling.
        /// </summary>
        public virtual IBaseObject GetRfc2544Configuration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRFC2544DTSConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRFC2544DTSConfiguration(FilterPortNumber portNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetSatConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetSatDTSConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetSatDTSConfiguration(FilterPortNumber portNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Flow statistics are keyed by a FilterRfc2544TestType, with or without a flow. It is the
        /// only group here that takes a test-type filter.
        /// </summary>
        public virtual IBaseObject GetRfc2544FlowStatistic(FilterRfc2544TestType testType, FilterFlowNumber flowNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FlowStatistic(FilterRfc2544TestType testType)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Frame loss configuration comes in a flow-only form and a no-argument form.
        /// </summary>
        public virtual IBaseObject GetRfc2544FrameLossConfiguration(FilterFlowNumber flowNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The only accessor in this file that takes three filters: flow, frame size and a
        /// FilterStepNumber. The List overloads below drop the step and take flow and frame size,
        /// or frame size alone.
        /// </summary>
        public virtual IBaseObject GetRfc2544FrameLossStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, FilterStepNumber stepNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossStatisticList(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossStatisticList(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The frame loss test configuration, test statistic and test threshold injection take no
        /// filter. The threshold injection and threshold statistic forms after them take flow and
        /// frame size, or frame size alone.
        /// </summary>
        public virtual IBaseObject GetRfc2544FrameLossTestConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossTestStatistic()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossTestThresholdInjection()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossThresholdInjection(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544FrameLossThresholdStatistic(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Latency configuration is keyed by flow and frame size, or frame size alone. Latency test
        /// configuration, further down, takes no filter or a flow.
        /// </summary>
        public virtual IBaseObject GetRfc2544LatencyConfiguration(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyConfiguration(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Latency statistics and latency threshold injection and statistics all use the
        /// flow-and-frame-size or frame-size-only pairing. Each overload is a separate virtual
        /// member that throws until overridden.
        /// </summary>
        public virtual IBaseObject GetRfc2544LatencyStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyStatistic(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyTestConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyTestConfiguration(FilterFlowNumber flowNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyTestStatistic()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyTestThresholdInjection()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyThresholdInjection(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544LatencyThresholdStatistic(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// GetRfc2544Statistic takes no filter and is a separate member from the per-test
        /// statistics around it.
        /// </summary>
        public virtual IBaseObject GetRfc2544Statistic()
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Throughput configuration takes a flow or nothing. The throughput statistics take flow
        /// and frame size, or frame size alone.
        /// </summary>
        public virtual IBaseObject GetRfc2544ThroughputConfiguration(FilterFlowNumber flowNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544ThroughputConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544ThroughputStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544ThroughputStatistic(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// The throughput test configuration and test statistic take no filter. The test threshold
        /// injection has both flow-only and no-argument overloads.
        /// </summary>
        public virtual IBaseObject GetRfc2544ThroughputTestConfiguration()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544ThroughputTestThresholdInjection(FilterFlowNumber flowNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544ThroughputTestStatistic()
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544ThroughputTestThresholdInjection()
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Throughput threshold injection takes flow and frame size, or frame size alone.
        /// </summary>
        public virtual IBaseObject GetRfc2544ThroughputThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        public virtual IBaseObject GetRfc2544ThroughputThresholdInjection(FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
        /// <summary>
        /// Throughput threshold statistics here take both a flow and a frame size. Like every
        /// accessor above, this body throws until a derived factory overrides it.
        /// </summary>
        public virtual IBaseObject GetRfc2544ThroughputThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            throw new System.Exception("Not supported!");
        }
    }
}
