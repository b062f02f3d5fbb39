// Part of the 8500G2axs instrument stand-in (see Instrument.cs): the test run of the demo module, whose port is looped
// back (what it sends it receives, without errors). The test runs from the time the client sets the test's running
// status until it clears it, or until its test timer, when on (DurationStatus), has run its duration (DurationType's, the
// Duration set when user defined): its running timer and start time follow the clock, its test condition reads idle, in
// progress, then completed (idle again once another test application is mounted), its test statistic's state monitoring started, then stopped; ResetStatistics starts the counts again. Each stream sends at the rate the client sets (SetMaximumRate, in frames or bits per
// second, a percentage of the port's speed or an interframe gap) frames of its frame size (DataLinkLayerSize; the
// smallest Ethernet frame, 64 bytes, while none is set); a rate above the port's speed, a shorter frame and an IP
// address that is not one are refused as out of range (an RFC 2544 subtest's maximum rate is checked the same way, but
// only bounds its search: it is not a stream); the port carries them up to its line rate (streams that ask more together
// share it in proportion to their rates); the port's MAC transmit and receive counters count those frames
// (after a run, of the streams and line rate as it ended them) and their bytes over the time run (and, by their size, the frame-size counters), and its utilization is the streams' share of the port's speed while the test runs;
// the streams' summary counts the same frames and gives their rates added up, its current throughput the main stream's (stream 1's), both in
// the unit the client reads them in (TestRun.Unit). Every test application
// shows the same streams; those that send streams send them, each port its own (Traffic Generation each stream the client enabled,
// GenerationStatus on; BERT stream 1; EtherSAM its services'), the others none. A stream's transmit statistic gives
// its rate (AverageRate) and range as the stream's.
// The bit errors the client sends by hand (SendManualError, AmountOfManualErrors at a time) while the test runs are the
// pattern's bit errors, with their rate among the bits received and the seconds they fell in. While the test runs the statistics report a change each second.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        public Objects()
        {
            TestRun.Attach(this);
            TakeKept();
        }

        /// <summary>Tells the client's handlers of each statistic the test run counts that it changed (once the EtherSAM
        /// test has ended the run it completed).</summary>
        private void NotifyMeasured()
        {
            EtherSam.Tick(this);
            List<State> states;
            lock (m_lock)
                states = m_objects.Where(entry => (TestRun.Measured.Contains(Node(entry.Key)) || EtherSam.Measured.Contains(Node(entry.Key)))).Select(entry => entry.Value).ToList();
            foreach (State state in states)
            {
                List<DeviceObject> views;
                lock (state.Views)
                    views = state.Views.Select(view => view.Target as DeviceObject).Where(view => view != null).ToList();
                foreach (DeviceObject view in views)
                    view.Changed();
            }
        }

        private static string Node(string datapath)
        {
            string node = datapath.Substring(datapath.LastIndexOf('/') + 1);
            int index = node.IndexOf('[');
            return index >= 0 ? node.Substring(0, index) : node;
        }

        private static class TestRun
        {
            /// <summary>The statistics the test run counts, by their node's name.</summary>
            internal static readonly HashSet<string> Measured = new HashSet<string> { "TestStatistic", "TestConditionStatistic", "MacStatisticTx", "MacStatisticRx", "PatternStatisticRx", "TrafficStreamSummaryStatistic",
                "RFC2544ThroughputStatistic", "RFC2544BackToBackStatistic", "RFC2544ThroughputTestStatistic", "RFC2544BackToBackTestStatistic", "RFC2544FrameLossTestStatistic", "RFC2544LatencyTestStatistic", "PingStatistic" };
            private const int PreambleAndGap = 20;
            private const int SmallestFrame = 64;
            /// <summary>The line rate a run ran at, kept with its setup's values as it ended them.</summary>
            internal const string RanAt = "Run.LineRate";
            /// <summary>The first size of each frame-size counter's range (under 64, 64, 65 to 127, ... 1519 and more octets), and the end of the last.</summary>
            private static readonly int[] SizeBounds = { 0, 64, 65, 128, 256, 512, 1024, 1519, int.MaxValue };
            private static readonly ProxyGenerator Generator = new ProxyGenerator();
            private static readonly object Lock = new object();
            /// <summary>The streams' settings (their objects' values) that the client gave a rate; the test application
            /// mounted (until one is set, the first, Traffic Generation's).</summary>
            private static readonly HashSet<Dictionary<string, object>> Rated = new HashSet<Dictionary<string, object>>();
            private static object s_application;
            private static DateTime? s_started;
            private static DateTime? s_stopped;
            private static ESpeed s_speed;
            private static Timer s_ticker;
            /// <summary>The test timer's end of the run, while it is on; the time the counts start from (the test's start,
            /// or the last reset of its statistics).</summary>
            private static Timer s_timer;
            private static DateTime? s_counted;
            /// <summary>The seconds of each test timer duration type, by its value (user defined: the duration set).</summary>
            private static readonly double[] TimerSeconds = { 900, 3600, 7200, 14400, 21600, 43200, 86400, -1, 0.01, 1, 60, 300, 600, 1800 };
            /// <summary>The bit errors sent by hand while the test runs, and the seconds of the run they fell in.</summary>
            private static long s_bitErrors;
            private static readonly HashSet<long> ErroredSeconds = new HashSet<long>();
            internal static Objects Device;

            /// <summary>A new instrument: its test has not run and its streams have no rate.</summary>
            internal static void Attach(Objects device)
            {
                lock (Lock)
                {
                    if (s_ticker != null)
                        s_ticker.Dispose();
                    if (s_timer != null)
                        s_timer.Dispose();
                    s_ticker = s_timer = null;
                    s_started = s_stopped = null;
                    s_speed = ESpeed.Speed10Mbps;
                    Rated.Clear();
                    s_application = default(EApplicationType);
                    s_bitErrors = 0;
                    ErroredSeconds.Clear();
                    Device = device;
                }
            }

            /// <summary>Follows what the client sets: the test's running status, the port's speed, a stream's rate.</summary>
            internal static void Set(Type type, string member, object[] arguments, Dictionary<string, object> values)
            {
                object value = arguments[arguments.Length - 1];
                // Refused: a frame shorter than the smallest Ethernet frame, an IP address that is not one.
                if ((member == "set_DataLinkLayerSize" && typeof(ITrafficStreamInjection).IsAssignableFrom(type) && value is int && (int)value < SmallestFrame)
                    || (member.StartsWith("set_", StringComparison.Ordinal) && IpAddress(type, member.Substring(4)) && !(value is string && ((string)value).Split('.').Length == 4 && IPAddress.TryParse((string)value, out _))))
                    throw OutOfRange(member);
                lock (Lock)
                {
                    if (member == "set_RunningStatus" && typeof(ITestInjection).IsAssignableFrom(type))
                    {
                        Run((bool)value);
                        PingTool.Follow((bool)value, values);
                    }
                    else if (member == "set_ApplicationType" && typeof(ISimplifiedTestConfiguration).IsAssignableFrom(type))
                    {
                        // A test application mounted anew has not run.
                        if (!Equals(value, s_application))
                        {
                            s_started = s_stopped = null;
                            EtherSam.KeepSetup(false);
                        }
                        s_application = value;
                    }
                    else if (member == "set_Speed" && value is ESpeed)
                        s_speed = (ESpeed)value;
                    else if ((member == "SetMaximumRate" || member == "SetSetAllToRate") && arguments.Length == 2)
                    {
                        Dictionary<string, object> rate;
                        lock (values)
                            rate = new Dictionary<string, object>(values) { ["MaximumRate.Unit"] = arguments[0], ["MaximumRate.Value"] = value };
                        if (!(Rate(rate) >= 0 && Rate(rate) <= 1 + 1e-9))
                            throw OutOfRange(member);
                        lock (values)
                        {
                            values["MaximumRate.Unit"] = arguments[0];
                            values["MaximumRate.Value"] = value;
                        }
                        // A stream sends at its rate; an RFC 2544 subtest's maximum rate only bounds its search.
                        if (typeof(ITrafficStreamInjection).IsAssignableFrom(type))
                            Rated.Add(values);
                    }
                }
            }

            /// <summary>Whether a member holds an IPv4 address (DestinationIp, IpAddress, a gateway's, a subnet mask, an IPv4
            /// header's source and destination).</summary>
            internal static bool IpAddress(Type type, string member)
            {
                return member.EndsWith("Ip", StringComparison.Ordinal) || member.EndsWith("IpAddress", StringComparison.Ordinal) || member == "GatewayAddress" || member == "SubnetMask"
                    || typeof(IIpv4Overhead).IsAssignableFrom(type) && (member == "SourceAddress" || member == "DestinationAddress");
            }

            /// <summary>The instrument's refusal of a value out of a member's range (ERR_OUT_OF_RANGE).</summary>
            internal static COMException OutOfRange(string member)
            {
                return new COMException(member.Substring(member.IndexOf('_') + 1) + ": value out of range", unchecked((int)0xC0040404));
            }

            private static void Run(bool running)
            {
                if (running)
                {
                    s_started = s_counted = DateTime.Now;
                    s_stopped = null;
                    EtherSam.KeepSetup(false);
                    double? limit = TimerDuration();
                    s_timer = limit == null ? null : new Timer(state => End(), null, (long)(limit.Value * 1000), Timeout.Infinite);
                    s_bitErrors = 0;
                    ErroredSeconds.Clear();
                    s_ticker = new Timer(state => { Objects device = Device; if (device != null) device.NotifyMeasured(); }, null, 1000, 1000);
                }
                else if (s_started != null && s_stopped == null)
                {
                    s_stopped = DateTime.Now;
                    EtherSam.KeepSetup(true);
                    s_ticker.Dispose();
                    if (s_timer != null)
                        s_timer.Dispose();
                    Objects device = Device;
                    if (device != null)
                        DeviceThread.Add(device.NotifyMeasured);
                }
            }

            /// <summary>The seconds the test timer lets the test run (DurationType's, or the Duration set when user
            /// defined), none while it is off (DurationStatus).</summary>
            private static double? TimerDuration()
            {
                Objects device = Device;
                List<Dictionary<string, object>> timers = new List<Dictionary<string, object>>();
                if (device != null)
                    lock (device.m_lock)
                        timers = device.m_objects.Where(entry => Node(entry.Key) == "TestTimerInjection").Select(entry => entry.Value.Values).ToList();
                foreach (Dictionary<string, object> timer in timers)
                {
                    object on, type, duration;
                    lock (timer)
                    {
                        timer.TryGetValue("DurationStatus", out on);
                        timer.TryGetValue("DurationType", out type);
                        timer.TryGetValue("Duration", out duration);
                    }
                    int index = type is ETestTimerDurationType ? (int)type : 0;
                    if (true.Equals(on) && index < TimerSeconds.Length)
                        return TimerSeconds[index] >= 0 ? TimerSeconds[index] : duration is int ? (int)duration : 0;
                }
                return null;
            }

            /// <summary>Ends the run when the test timer does, as the client's stop does.</summary>
            private static void End()
            {
                Objects device = Device;
                if (device == null)
                    return;
                List<State> injections;
                lock (device.m_lock)
                    injections = device.m_objects.Where(entry => Node(entry.Key) == "TestInjection").Select(entry => entry.Value).ToList();
                foreach (State injection in injections)
                {
                    lock (injection.Values)
                        injection.Values["RunningStatus"] = false;
                    Set(typeof(ITestInjection), "set_RunningStatus", new object[] { false }, injection.Values);
                }
                Notify(injections);
            }

            /// <summary>What the test run gives for a member the client reads, false for a member it does not count.</summary>
            internal static bool Measure(Type type, string member, object[] arguments, Dictionary<string, object> values, out object result)
            {
                if (PingTool.Measure(type, member, values, out result))
                    return true;
                if ((member == "GetMemberMinValue" || member == "GetMemberMaxValue") && arguments[0] is string && IpAddress(type, (string)arguments[0]))
                {
                    result = member == "GetMemberMinValue" ? "0.0.0.0" : "255.255.255.255";
                    return true;
                }
                lock (Lock)
                {
                    switch (type.Name + "." + member)
                    {
                        case "ITestStatistic.get_RunningTimer":
                            result = Currency((long)Elapsed().TotalSeconds);
                            return true;
                        case "ITestStatistic.get_TestState":
                            result = s_started != null && s_stopped == null ? ETestState.TestStateMonitoringStarted : ETestState.TestStateMonitoringStopped;
                            return true;
                        case "ITestInjection.ResetStatistics":
                            // The counts start again (from the stop, after a run).
                            s_counted = s_stopped ?? DateTime.Now;
                            s_bitErrors = 0;
                            ErroredSeconds.Clear();
                            if (Device != null)
                                DeviceThread.Add(Device.NotifyMeasured);
                            return true;
                        case "ITestStatistic.get_StartTime":
                            result = Currency(s_started == null ? 0 : (long)(s_started.Value.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
                            return true;
                        case "ITestConditionStatistic.get_TestCondition":
                            result = s_started == null ? ETestCondition.TestConditionIdle : s_stopped == null ? ETestCondition.TestConditionInProgress : ETestCondition.TestConditionCompleted;
                            return true;
                        case "IMacStatisticTx.GetCounter":
                        case "IMacStatisticRx.GetCounter":
                            result = Counter((EMacCounter)arguments[0], values);
                            return true;
                        case "IMacStatisticRx.get_Utilization":
                        case "IMacStatisticTx.get_UtilizationTx":
                            result = Sending(values) * 100;
                            return true;
                        case "ITrafficStreamSummaryStatistic.get_Utilization":
                            result = Sending(values) * 100;
                            return true;
                        case "ITrafficStreamSummaryStatistic.get_CurrentThroughputValue":
                            result = Sending(values, 1) * Unit(values);
                            return true;
                        case "ITrafficStreamSummaryStatistic.get_UtilizationInBps":
                        case "IMacStatisticRx.get_UtilizationInBps":
                        case "IMacStatisticTx.get_BandwidthTx":
                            result = Sending(values) * LineRate();
                            return true;
                        case "ITrafficStreamSummaryStatistic.get_TotalEnabledBandwidthValue":
                            result = Streams(values).Sum(stream => Sent(stream)) * Unit(values);
                            return true;
                        case "IStreamControllerStatisticTx.get_TotalEnabledBandwidth":
                            // The rates of the streams that send, added up (in frames per second of the first one's frames).
                            result = Rate(Streams(values, true).FirstOrDefault() ?? values, LineRate() * Streams(values, true).Sum(stream => Sent(stream, true)));
                            return true;
                        case "ITrafficStreamSummaryStatistic.get_FrameCountTx":
                        case "ITrafficStreamSummaryStatistic.get_FrameCountRx":
                            result = (ulong)Streams(values).Sum(stream => Math.Floor(LineRate(stream) * Sent(stream) / ((FrameSize(stream) + PreambleAndGap) * 8.0) * Elapsed().TotalSeconds));
                            return true;
                        case "IPatternInjection.SendManualError":
                            if (s_started != null && s_stopped == null)
                            {
                                object amount;
                                lock (values)
                                    values.TryGetValue("AmountOfManualErrors", out amount);
                                s_bitErrors += amount is int && (int)amount > 0 ? (int)amount : 1;
                                ErroredSeconds.Add((long)Elapsed().TotalSeconds);
                            }
                            return true;
                        case "IPatternStatisticRx.GetError":
                            if ((EPatternErrorType)arguments[0] != EPatternErrorType.PatternErrorTypeBitError)
                                return false;
                            result = BitErrors(values);
                            return true;
                        case "ITrafficStreamInjection.GetMaximumRate":
                            result = Rate(values, LineRate() * Rate(values));
                            return true;
                        case "ITrafficStreamStatisticTx.get_AverageRate":
                            result = Rate(Injection(values), LineRate() * Rate(Injection(values)));
                            return true;
                        case "ITrafficStreamStatisticTx.GetMemberMaxValue":
                        case "ITrafficStreamStatisticTx.GetMemberMinValue":
                            if ((string)arguments[0] != "AverageRate")
                                return false;
                            result = Rate(Injection(values), member == "GetMemberMaxValue" ? LineRate() : 0);
                            return true;
                        case "ITrafficStreamInjection.get_DataLinkLayerSize":
                            lock (values)
                                if (values.ContainsKey("DataLinkLayerSize"))
                                    return false;
                            result = SmallestFrame;
                            return true;
                        case "ITrafficStreamInjection.GetMemberMaxValue":
                        case "ITrafficStreamInjection.GetMemberMinValue":
                            if ((string)arguments[0] == "DataLinkLayerSize" && member == "GetMemberMinValue")
                            {
                                result = SmallestFrame;
                                return true;
                            }
                            if ((string)arguments[0] != "MaximumRate")
                                return false;
                            result = Rate(values, member == "GetMemberMaxValue" ? LineRate() : 0);
                            return true;
                    }
                }
                return false;
            }

            /// <summary>The streams that send on the port of the object whose values are given (port 1 without one), of those
            /// given a rate on it: every test application shows the same stream objects, and those that send streams send them
            /// (Traffic Generation each the client enabled, GenerationStatus on; BERT its one stream, stream 1; EtherSAM its
            /// services'), the others none; after a run, as it ended them (EtherSam.cs), unless the live ones are asked.</summary>
            private static List<Dictionary<string, object>> Streams(Dictionary<string, object> values, bool live = false)
            {
                object port = null;
                if (values != null)
                    lock (values)
                        values.TryGetValue(PortNumber, out port);
                return Rated.Select(stream => live ? stream : EtherSam.Ended(stream)).Where(stream => Equals(stream[PortNumber], port ?? 1) && Sends(stream)).ToList();
            }

            private static bool Sends(Dictionary<string, object> stream)
            {
                object generation, service;
                lock (stream)
                {
                    stream.TryGetValue("GenerationStatus", out generation);
                    stream.TryGetValue(ServiceNumber, out service);
                }
                return EApplicationType.ApplicationTypeFrameAnalyzer.Equals(s_application) ? true.Equals(generation)
                    : EApplicationType.ApplicationTypeBert.Equals(s_application) ? Equals(service, 1) : EApplicationType.ApplicationTypeSat.Equals(s_application);
            }

            /// <summary>The settings of the stream (on the port) whose statistic has the values given.</summary>
            private static Dictionary<string, object> Injection(Dictionary<string, object> values)
            {
                Objects device = Device;
                if (device != null)
                    lock (device.m_lock)
                        foreach (KeyValuePair<string, State> entry in device.m_objects)
                            if (Node(entry.Key) == "TrafficStreamInjection" && Equals(entry.Value.Values[PortNumber], values[PortNumber]) && Equals(entry.Value.Values[ServiceNumber], values[ServiceNumber]))
                                return entry.Value.Values;
                return new Dictionary<string, object>();
            }

            /// <summary>The share of the port's speed the port's streams (or its stream of the number given) use while the test runs,
            /// which the statistics keep once it stopped (its report reads them) until they are reset.</summary>
            private static double Sending(Dictionary<string, object> values, int? number = null)
            {
                return s_started != null && (s_stopped == null || s_counted != s_stopped)
                    ? Streams(values).Where(stream => number == null || Equals(stream[ServiceNumber], number)).Sum(stream => Sent(stream)) : 0;
            }

            /// <summary>The share of the port's speed a stream it sends is carried at: its rate, but where the port's streams ask
            /// more than its line rate together, its part of the line rate shared in proportion to their rates.</summary>
            private static double Sent(Dictionary<string, object> stream, bool live = false)
            {
                return Rate(stream) / Math.Max(Streams(stream, live).Sum(other => Rate(other)), 1);
            }

            /// <summary>The port's rates in the unit the client reads them in: bits per second where its throughput thresholds are
            /// set in them (the client keeps them to the rate unit shown, Mbps or Gbps), else a percentage of the port's speed.</summary>
            private static double Unit(Dictionary<string, object> values)
            {
                Objects device = Device;
                List<Dictionary<string, object>> objects = new List<Dictionary<string, object>>();
                object port, unit, thresholdPort;
                lock (values)
                    values.TryGetValue(PortNumber, out port);
                if (device != null)
                    lock (device.m_lock)
                        objects = device.m_objects.Values.Select(state => state.Values).ToList();
                foreach (Dictionary<string, object> threshold in objects)
                    lock (threshold)
                        if (threshold.TryGetValue("GetThresholdUnit[ThroughputThresholdInjectionMin]", out unit) && threshold.TryGetValue(PortNumber, out thresholdPort) && Equals(thresholdPort, port ?? 1))
                            return EThresholdUnit.ThresholdUnitBps.Equals(unit) ? LineRate() : 100;
                return 100;
            }

            internal static TimeSpan Elapsed()
            {
                return s_started == null ? TimeSpan.Zero : (s_stopped ?? DateTime.Now) - (s_counted ?? s_started).Value;
            }

            /// <summary>A count as the instrument gives it: a currency whose four decimals hold the count's last digits.</summary>
            internal static decimal Currency(long count)
            {
                return count / 10000m;
            }

            /// <summary>The port's line rate: that a run ran at, for its setup's values as it ended them (EtherSam.cs), else its speed's.</summary>
            internal static double LineRate(Dictionary<string, object> values = null)
            {
                object ran = null;
                if (values != null)
                    lock (values)
                        values.TryGetValue(RanAt, out ran);
                if (ran is double)
                    return (double)ran;
                switch (s_speed)
                {
                    case ESpeed.Speed100Mbps: return 100e6;
                    case ESpeed.Speed1Gbps: return 1e9;
                    case ESpeed.Speed10Gbps: return 10e9;
                    case ESpeed.Speed10GbpsWan: return 9.29e9;
                    default: return 10e6;
                }
            }

            private static int FrameSize(Dictionary<string, object> values)
            {
                object size;
                lock (values)
                    values.TryGetValue("DataLinkLayerSize", out size);
                return size is int && (int)size >= SmallestFrame ? (int)size : SmallestFrame;
            }

            /// <summary>A stream's rate, as a share of the port's speed (its bits and the preamble and gap before each frame).</summary>
            internal static double Rate(Dictionary<string, object> values)
            {
                object unit, value;
                lock (values)
                {
                    values.TryGetValue("MaximumRate.Unit", out unit);
                    values.TryGetValue("MaximumRate.Value", out value);
                }
                double rate = value is double ? (double)value : 0;
                double frameBits = (FrameSize(values) + PreambleAndGap) * 8.0;
                switch (unit is EBandwidthRate ? (EBandwidthRate)unit : EBandwidthRate.BandwidthRatePercent)
                {
                    case EBandwidthRate.BandwidthRateFps: return rate * frameBits / LineRate(values);
                    case EBandwidthRate.BandwidthRateBps: return rate / LineRate(values);
                    case EBandwidthRate.BandwidthRateIfg: return frameBits / ((FrameSize(values) + 8 + rate) * 8.0);
                    default: return rate / 100;
                }
            }

            /// <summary>A rate in each of its units, for a stream sending the given bits per second on the port.</summary>
            internal static IBandwidthRate Rate(Dictionary<string, object> values, double bps)
            {
                int frameSize = FrameSize(values);
                double fps = bps / ((frameSize + PreambleAndGap) * 8.0);
                Dictionary<string, object> rate = new Dictionary<string, object>
                {
                    { "get_Bps", bps }, { "get_Fps", fps }, { "get_Percent", bps / LineRate() * 100 },
                    { "get_Ifg", fps > 0 ? LineRate() / 8 / fps - frameSize - 8 : 0.0 },
                };
                return (IBandwidthRate)Generator.CreateInterfaceProxyWithoutTarget(typeof(ComBandwidthRate), new Answers(rate));
            }

            /// <summary>The frames the streams sent (and the looped-back port received) in the time run, by a MAC counter (the
            /// frame-size counters count the frames of their sizes).</summary>
            private static ICounter Counter(EMacCounter counter, Dictionary<string, object> values)
            {
                double seconds = Elapsed().TotalSeconds;
                double frames = 0, octets = 0, lastSecondFrames = 0, lastSecondOctets = 0;
                foreach (Dictionary<string, object> stream in Streams(values))
                {
                    // A frame-size counter counts only the streams whose frames are of its sizes.
                    int bucket = counter - EMacCounter.MacCounterFramesLess64Octets;
                    if (bucket >= 0 && bucket < SizeBounds.Length - 1 && (FrameSize(stream) < SizeBounds[bucket] || FrameSize(stream) >= SizeBounds[bucket + 1]))
                        continue;
                    double fps = LineRate(stream) * Sent(stream) / ((FrameSize(stream) + PreambleAndGap) * 8.0);
                    frames += Math.Floor(fps * seconds);
                    octets += Math.Floor(fps * seconds) * FrameSize(stream);
                    if (s_stopped == null && s_started != null)
                    {
                        lastSecondFrames += Math.Floor(fps);
                        lastSecondOctets += Math.Floor(fps) * FrameSize(stream);
                    }
                }
                bool bytes = counter == EMacCounter.MacCounterOctetsTotal || counter == EMacCounter.MacCounterOctetsTotalOk;
                bool sent = bytes || counter == EMacCounter.MacCounterFramesTotal || counter == EMacCounter.MacCounterFramesTotalOk || counter == EMacCounter.MacCounterUnicastFrames
                    || (counter >= EMacCounter.MacCounterFramesLess64Octets && counter <= EMacCounter.MacCounterFrames1519ToMaxOctets);
                Dictionary<string, object> count = new Dictionary<string, object>
                {
                    { "get_TotalCount", Currency(sent ? (long)(bytes ? octets : frames) : 0) },
                    { "get_LastSecondCount", Currency(sent ? (long)(bytes ? lastSecondOctets : lastSecondFrames) : 0) },
                };
                return (ICounter)Generator.CreateInterfaceProxyWithoutTarget(typeof(ICounter), new Answers(count));
            }

            /// <summary>The bit errors the pattern received: those sent by hand, their rate among the bits received.</summary>
            private static IError BitErrors(Dictionary<string, object> values)
            {
                double seconds = Elapsed().TotalSeconds, bits = 0;
                foreach (Dictionary<string, object> stream in Streams(values))
                    bits += Math.Floor(LineRate(stream) * Sent(stream) / ((FrameSize(stream) + PreambleAndGap) * 8.0) * seconds) * FrameSize(stream) * 8;
                Dictionary<string, object> error = new Dictionary<string, object>
                {
                    { "get_Count", Currency(s_bitErrors) }, { "get_Rate", bits > 0 ? s_bitErrors / bits : 0.0 },
                    { "get_ErroredSeconds", ErroredSeconds.Count },
                };
                return (IError)Generator.CreateInterfaceProxyWithoutTarget(typeof(ComError), new Answers(error));
            }

            /// <summary>A value's members, read from the values given.</summary>
            internal sealed class Answers : IInterceptor
            {
                private readonly Dictionary<string, object> m_answers;

                internal Answers(Dictionary<string, object> answers)
                {
                    m_answers = answers;
                }

                public void Intercept(IInvocation invocation)
                {
                    object answer;
                    if (m_answers.TryGetValue(invocation.Method.Name, out answer))
                        invocation.ReturnValue = answer;
                    else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                        invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                }
            }
        }
    }
}
