// Part of the 8500G2axs instrument stand-in (see Instrument.cs): the Ping tool. While the test runs with Ping as its
// tool (the test injection's ToolSelection), the module pings the Ping injection's destination for real from this
// machine (the framework's Ping): its attempts (AttemptCount, or until the test stops in continuous mode), each with
// its data size (FrameSize), time to live and timeout (ms), AttemptDelay (ms) apart. The Ping statistic counts the
// echo requests sent and the replies received, the share lost and the replies' round trips (ms), and lists a record of
// each attempt (who replied, its state, bytes, time, TTL); its list is cleared (Cleared) when a run starts. An
// injection member never set reads the instrument's default.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        private static class PingTool
        {
            private static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>
            {
                { "AttemptCount", 4 }, { "Timeout", 2000 }, { "AttemptDelay", 1000 }, { "FrameSize", 32 }, { "Ttl", 128 },
            };
            private static readonly ProxyGenerator Generator = new ProxyGenerator();
            private static readonly object Lock = new object();
            /// <summary>Each attempt's record, with its round trip when it was answered.</summary>
            private static readonly List<Tuple<IPingRecord, int?>> Records = new List<Tuple<IPingRecord, int?>>();
            private static int s_run;

            /// <summary>Follows the test's running status: a run of the Ping tool starts pinging, a stop ends it.</summary>
            internal static void Follow(bool running, Dictionary<string, object> test)
            {
                object tool;
                lock (test)
                    test.TryGetValue("ToolSelection", out tool);
                int run;
                lock (Lock)
                {
                    run = ++s_run;
                    Monitor.PulseAll(Lock);
                    if (!running || !EToolSelection.TestToolSelectionPing.Equals(tool))
                        return;
                    Records.Clear();
                }
                Objects device = TestRun.Device;
                if (device == null)
                    return;
                List<State> states;
                lock (device.m_lock)
                    states = device.m_objects.Where(entry => Node(entry.Key) == "PingStatistic" || Node(entry.Key) == "PingInjection").Select(entry => entry.Value).ToList();
                foreach (State state in states)
                    lock (state.Views)
                        foreach (DeviceObject view in state.Views.Select(view => view.Target as DeviceObject).Where(view => view != null))
                            view.Raise("Cleared");
                // The injection the client set a destination on.
                Dictionary<string, object> injection = states.Select(state => state.Values).FirstOrDefault(values => { lock (values) return values.ContainsKey("DestinationIp"); }) ?? new Dictionary<string, object>();
                Dictionary<string, object> settings;
                lock (injection)
                    settings = new Dictionary<string, object>(injection);
                new Thread(() => Ping(run, settings)) { IsBackground = true, Name = "Instrument 8500G2axs ping" }.Start();
            }

            private static int Setting(Dictionary<string, object> settings, string member)
            {
                object value;
                return settings.TryGetValue(member, out value) && value is int ? (int)value : (int)Defaults[member];
            }

            /// <summary>Pings the destination, attempt after attempt, until the attempts are done or the run ends.</summary>
            private static void Ping(int run, Dictionary<string, object> settings)
            {
                object destination, continuous;
                settings.TryGetValue("DestinationIp", out destination);
                settings.TryGetValue("ContinuousModeStatus", out continuous);
                IPAddress address;
                if (!IPAddress.TryParse(destination as string ?? "0.0.0.0", out address))
                    address = IPAddress.Any;
                int size = Setting(settings, "FrameSize"), delay = Setting(settings, "AttemptDelay");
                for (int attempt = 1; true.Equals(continuous) || attempt <= Setting(settings, "AttemptCount"); attempt++)
                {
                    Tuple<IPingRecord, int?> record = Attempt(attempt, address, Setting(settings, "Timeout"), size, Setting(settings, "Ttl"));
                    lock (Lock)
                    {
                        if (run != s_run)
                            return;
                        Records.Add(record);
                        Monitor.Wait(Lock, Math.Max(delay, 0));
                        if (run != s_run)
                            return;
                    }
                }
            }

            /// <summary>One echo request and what came back: the replier, its state, the bytes and TTL of the reply.</summary>
            private static Tuple<IPingRecord, int?> Attempt(int attempt, IPAddress address, int timeout, int size, int ttl)
            {
                EPingState state;
                PingReply reply = null;
                if (address.Equals(IPAddress.Any))
                    state = EPingState.PingStateDestinationInvalid;
                else
                    try
                    {
                        using (Ping ping = new Ping())
                            reply = ping.Send(address, Math.Max(timeout, 1), new byte[Math.Max(size, 0)], new PingOptions(Math.Max(ttl, 1), true));
                        state = reply.Status == IPStatus.Success ? EPingState.PingStateSuccessful : reply.Status == IPStatus.TimedOut ? EPingState.PingStateTimeout
                            : reply.Status == IPStatus.TtlExpired ? EPingState.PingStateTtlExpired : reply.Status == IPStatus.PacketTooBig ? EPingState.PingStatePacketTooBig
                            : reply.Status.ToString().StartsWith("Destination", StringComparison.Ordinal) ? EPingState.PingStateDestinationUnreachable : EPingState.PingStateError;
                    }
                    catch (Exception exception)
                    {
                        SocketException socket = (exception as SocketException) ?? (exception.InnerException as SocketException);
                        state = socket != null && (socket.SocketErrorCode == SocketError.NetworkUnreachable || socket.SocketErrorCode == SocketError.HostUnreachable)
                            ? EPingState.PingStateDestinationUnreachable : EPingState.PingStateError;
                    }
                bool answered = state == EPingState.PingStateSuccessful;
                Dictionary<string, object> answers = new Dictionary<string, object>
                {
                    { "get_ReplierIp", reply != null && reply.Address != null && state != EPingState.PingStateTimeout ? reply.Address.ToString() : string.Empty },
                    { "get_RoundTrip", answered ? (int)reply.RoundtripTime : 0 }, { "get_AttemptState", state }, { "get_AttemptNumber", attempt },
                    { "get_Ttl", answered && reply.Options != null ? reply.Options.Ttl : 0 }, { "get_DataByteCount", answered && reply.Buffer != null ? reply.Buffer.Length : 0 },
                };
                return Tuple.Create((IPingRecord)Generator.CreateInterfaceProxyWithoutTarget(typeof(ComPingRecord), new Answers(answers)), answered ? (int?)reply.RoundtripTime : null);
            }

            /// <summary>What the Ping statistic gives (and an injection member never set), false for another member.</summary>
            internal static bool Measure(Type type, string member, Dictionary<string, object> values, out object result)
            {
                result = null;
                if (typeof(IPingInjection).IsAssignableFrom(type) && member.StartsWith("get_", StringComparison.Ordinal) && Defaults.ContainsKey(member.Substring(4)))
                {
                    lock (values)
                        if (!values.ContainsKey(member.Substring(4)))
                            result = Defaults[member.Substring(4)];
                    return result != null;
                }
                if (!typeof(IPingStatistic).IsAssignableFrom(type))
                    return false;
                lock (Lock)
                {
                    int[] trips = Records.Where(record => record.Item2 != null).Select(record => record.Item2.Value).ToArray();
                    switch (member)
                    {
                        case "get_TxPacketCount":
                            result = Records.Count / 10000m;
                            break;
                        case "get_RxPacketCount":
                            result = trips.Length / 10000m;
                            break;
                        case "get_LostPercent":
                            result = Records.Count > 0 ? (Records.Count - trips.Length) * 100.0 / Records.Count : 0.0;
                            break;
                        case "get_MinRoundTrip":
                            result = trips.Length > 0 ? trips.Min() : 0;
                            break;
                        case "get_MaxRoundTrip":
                            result = trips.Length > 0 ? trips.Max() : 0;
                            break;
                        case "get_AvgRoundTrip":
                            result = trips.Length > 0 ? (int)Math.Round(trips.Average()) : 0;
                            break;
                        case "get_RecordCount":
                            result = Records.Count;
                            break;
                        case "get_RecordReceived":
                            result = Records.Count > 0;
                            break;
                        case "get_RecordList":
                            result = Generator.CreateInterfaceProxyWithoutTarget(typeof(ComPingRecordList), new ValueList(Records.Select(record => record.Item1).ToArray()));
                            break;
                    }
                }
                return result != null;
            }

            /// <summary>A record's members, read from the values given.</summary>
            private sealed class Answers : IInterceptor
            {
                private readonly Dictionary<string, object> m_answers;

                internal Answers(Dictionary<string, object> answers)
                {
                    m_answers = answers;
                }

                public void Intercept(IInvocation invocation)
                {
                    object answer;
                    m_answers.TryGetValue(invocation.Method.Name, out answer);
                    invocation.ReturnValue = answer;
                }
            }
        }
    }
}
