// Part of the 8500G2axs instrument stand-in (see Instrument.cs): each port's and service's own objects, and the EtherSAM
// (Y.1564) test of the demo module, whose port is looped back (what it sends it receives).
// The device holds an object of each interface for each of its two ports, and a service test's configuration and
// results, and each stream's objects (while the test application mounted sends several streams: Traffic Generation,
// EtherSAM), for each of its ten services (streams) too: the datapath of a port's (a service's)
// object names that port's (service's) number where the client's filters look for one (a port in the Optical,
// ElectricalRj45, ServiceDisruption and CableTest nodes and in each node's port index, a service in each node's service
// index and the TrafficStream node), that of port 1 (service 1) also each
// number no other names; so a filter by port (and service) finds one object, another filter one of each port, of which
// the client takes the first, port 1's.
// The test runs its subtests as its configuration sets them, from the time the test starts (TestRun.cs): the network
// configuration test takes each enabled service in turn through its ramp (the pre-CIR steps' shares of its CIR, the CIR,
// with an EIR the CIR and EIR, then the overshoot above them; without one, when another service has one, the overshoot
// in the EIR step and nothing in the last), a step a step duration, its results read in the order of the steps, those of
// the services in the order of the services; then the services test sends every enabled service at its CIR for its
// duration; then, when EtherSAM is the test application mounted, the run ends. A service's CIR is its stream's on the port
// (MaximumRate), its frame size its stream's on port 1 (DataLinkLayerSize, in each direction of a dual test set), its EIR
// and overshoot set in any unit. The port carries what it is
// given up to its line rate: each step's throughput is its rate, without loss, its latency the time its frame takes on
// the port, without jitter; with all services at once the port shares its line rate among them, and loses what is
// beyond it. A step passes when its service received what it sent and is within each threshold its stream has turned on
// (frame loss, latency, jitter); a service when its steps pass. A finished run's results are those of the setup it ran
// with (its services, rates, frame sizes, durations, thresholds, the port's line rate), until the next run starts. A stream's receive statistics and threshold verdicts
// (the services test's key performance indicators) and its frames lost (count, ratio, seconds) are its service's in the services
// test. Results the run has not reached read as pending, and a stop before the end aborts it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        private const int Ports = 2;
        private const int Services = 10;
        /// <summary>The nodes whose number is a port's.</summary>
        private static readonly string[] PortNodes = { "Optical", "ElectricalRj45", "ServiceDisruption", "CableTest" };
        /// <summary>The interfaces of which the device holds an object for each service; the device holds one for each
        /// stream (a service's, of its number) too of each stream interface but their summary.</summary>
        private static readonly HashSet<string> PerService = new HashSet<string>
        {
            "ISatPerServiceAllPortsConfiguration", "ISatPerServicePerPortConfiguration", "ISatSingleServiceTestStatistic", "ISatStepOfSatSingleServiceTestStatisticBinaryMerged",
        };
        /// <summary>The port and service of an object, kept in its values.</summary>
        private const string PortNumber = "Datapath.Port", ServiceNumber = "Datapath.Service";

        /// <summary>The datapaths of an interface's objects: those given for each service (stream) and each port, stream 1's
        /// first. A stream's objects are stream 1's alone while the test application mounted has one stream, so that a filter
        /// by test alone finds one of each port.</summary>
        private List<string> Variants(Type type, List<string> datapaths)
        {
            bool stream = type != null && type.Name.StartsWith("ITrafficStream", StringComparison.Ordinal) && type.Name != "ITrafficStreamSummaryStatistic";
            bool perService = stream || type != null && PerService.Contains(type.Name);
            List<string> variants = new List<string>();
            for (int service = 1; service <= (!perService || stream && !SeveralStreams() ? 1 : Services); service++)
                for (int port = 1; port <= Ports; port++)
                    foreach (string datapath in datapaths)
                    {
                        string variant = datapath.Replace(AllIndexes(new[] { "port" }), Only("port", port, Ports));
                        foreach (string node in PortNodes)
                            variant = variant.Replace("/" + node + AllIndexes(new[] { "id" }), "/" + node + Only("id", port, Ports));
                        variants.Add(perService ? variant.Replace(AllIndexes(new[] { "service" }), Only("service", service, Services))
                            .Replace("/TrafficStream" + AllIndexes(new[] { "id" }), "/TrafficStream" + Only("id", service, Services)) : variant);
                    }
            return variants;
        }

        /// <summary>Whether the test application mounted (port 1's) sends several streams: Traffic Generation's, mounted until
        /// another is, and EtherSAM's.</summary>
        private bool SeveralStreams()
        {
            List<Dictionary<string, object>> configurations;
            lock (m_lock)
                configurations = m_configurations.ToList();
            object application = null;
            foreach (Dictionary<string, object> values in configurations)
                lock (values)
                    if (Equals(values[PortNumber], 1) && values.ContainsKey("ApplicationType"))
                        application = values["ApplicationType"];
            return application == null || EApplicationType.ApplicationTypeFrameAnalyzer.Equals(application) || EApplicationType.ApplicationTypeSat.Equals(application);
        }

        /// <summary>The numbers an index names for one of a count of ports or services: its own, for the first also each
        /// number beyond the others'.</summary>
        private static string Only(string name, int number, int count)
        {
            return string.Concat(Enumerable.Range(0, Numbers + 1).Where(n => number > 1 ? n == number : n < 2 || n > count).Select(n => "[@" + name + "='" + n + "']"));
        }

        /// <summary>Keeps the port and service of an object in its values (the number its datapath names alone, else 1).</summary>
        private static void PlaceNumbers(string datapath, Dictionary<string, object> values)
        {
            Func<string, string, int> alone = (text, index) =>
            {
                MatchCollection numbers = Regex.Matches(text, @"\[@" + index + @"='(\d+)'\]");
                return numbers.Count == 1 ? int.Parse(numbers[0].Groups[1].Value) : 1;
            };
            values[PortNumber] = alone(Regex.Match(datapath, @"/Optical[^/]*").Value, "id");
            values[ServiceNumber] = alone(datapath.Substring(datapath.LastIndexOf('/')), "service");
        }

        private static class EtherSam
        {
            /// <summary>The test's statistics, by their node's name, which report a change while it runs.</summary>
            internal static readonly HashSet<string> Measured = new HashSet<string>
            {
                "SatGlobalStatisticTx", "SatGlobalStatisticRx", "SatBandwidthsStatistic", "SatSingleServiceTestStatistic", "SatOverviewOfSatSingleServiceTestStatisticBinaryMerged",
                "SatStepOfSatSingleServiceTestStatisticBinaryMerged", "StreamControllerOverviewStatisticRx", "TrafficStreamThroughputStatisticRx",
                "TrafficStreamLatencyStatisticRx", "TrafficStreamJitterStatisticRx", "TrafficStreamThresholdStatistic",
            };
            private const string PreCirSteps = "PreCirSteps";
            private const int PreambleAndGap = 20;
            private const int SmallestFrame = 64;

            /// <summary>Takes what the client sets that is not a member's value: the ramp's pre-CIR steps (their shares of
            /// the CIR, numbered from 1; the defaults have none) and a service's EIR and overshoot (a value and its unit);
            /// false for another member.</summary>
            internal static bool Edit(Type type, string member, object[] arguments, Dictionary<string, object> values)
            {
                lock (values)
                {
                    if (typeof(ISatPerServicePerPortConfiguration).IsAssignableFrom(type) && (member == "SetEirValue" || member == "SetSingleServiceTestOvershoot"))
                    {
                        values[member.Substring(3) + ".Value"] = arguments[0];
                        values[member.Substring(3) + ".Unit"] = arguments[1];
                        return true;
                    }
                    if (!typeof(ISatAllServicesAllPortsConfiguration).IsAssignableFrom(type))
                        return false;
                    List<double> steps = Steps(values).ToList();
                    switch (member)
                    {
                        case "AddPreCirStep":
                            steps.Add((double)arguments[0]);
                            break;
                        case "DeletePreCirStep":
                            steps.RemoveAt((int)arguments[0] - 1);
                            break;
                        case "EditPreCirStep":
                            steps[(int)arguments[0] - 1] = (double)arguments[1];
                            break;
                        case "RestoreDefaultValues":
                            steps.Clear();
                            break;
                        default:
                            return false;
                    }
                    values[PreCirSteps] = steps.ToArray();
                    return true;
                }
            }

            /// <summary>What the test's configuration and run give for a member the client reads, false for another member.</summary>
            internal static bool Evaluate(Type type, string member, object[] arguments, Dictionary<string, object> values, out object result)
            {
                result = null;
                string limited = member == "GetMemberMaxValue" || member == "GetMemberMinValue" ? (string)arguments[0] : null;
                if (typeof(ISatAllServicesAllPortsConfiguration).IsAssignableFrom(type) && member == "get_NumberOfPreCirSteps")
                    result = Steps(values).Length;
                else if (typeof(ISatAllServicesAllPortsConfiguration).IsAssignableFrom(type) && member == "GetPreCirStepValue")
                    result = Steps(values)[(int)arguments[0] - 1];
                else if (typeof(ISatPerServicePerPortConfiguration).IsAssignableFrom(type) && (member == "GetEirValue" || member == "GetSingleServiceTestOvershoot"))
                {
                    Setup setup = new Setup(Number(values, PortNumber), true);
                    int service = Number(values, ServiceNumber);
                    result = Rate(setup, Share(values, member.Substring(3), setup.FrameSize(service)), service);
                }
                else if (typeof(ISatPerServicePerPortConfiguration).IsAssignableFrom(type) && (limited == "EirValue" || limited == "SingleServiceTestOvershoot"))
                    result = Rate(new Setup(Number(values, PortNumber), true), member == "GetMemberMaxValue" ? 1 : 0, Number(values, ServiceNumber));
                else if (typeof(ISatBandwidthsStatistic).IsAssignableFrom(type))
                    result = Bandwidths(new Setup(Number(values, PortNumber), member != "GetStreamEnableStatus"), member, arguments, limited);
                else if (typeof(ISatGlobalStatisticTx).IsAssignableFrom(type))
                    result = Status(new Setup(1), member, arguments);
                else if (typeof(ISatGlobalStatisticRx).IsAssignableFrom(type))
                    result = Verdicts(new Setup(Sender(Number(values, PortNumber))), member, arguments);
                else if (typeof(ISatSingleServiceTestStatistic).IsAssignableFrom(type) && member.StartsWith("get_", StringComparison.Ordinal))
                {
                    Setup setup = new Setup(Sender(Number(values, PortNumber)));
                    int service = Number(values, ServiceNumber);
                    result = Record(setup.Service(service), service).Where((field, i) => i % 2 == 1 && Fields[i / 2] == member.Substring(4)).FirstOrDefault();
                }
                else if (typeof(ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged).IsAssignableFrom(type) && member == "GetByteArray")
                {
                    Setup setup = new Setup(Sender(Number(values, PortNumber)));
                    result = Blob(Enumerable.Range(1, Services).Select(service => Tuple.Create(-1, Record(setup.Service(service), service))));
                }
                else if (typeof(ISatStepOfSatSingleServiceTestStatisticBinaryMerged).IsAssignableFrom(type) && member == "GetByteArray")
                {
                    Setup setup = new Setup(Sender(Number(values, PortNumber)));
                    int service = Number(values, ServiceNumber);
                    result = Blob(Enumerable.Range(0, setup.StepCount).Select(step => Tuple.Create(step, Record(setup.Step(service, step), service))));
                }
                else if (typeof(ITrafficStreamSequenceStatisticRx).IsAssignableFrom(type) && member == "GetError" && ETrafficStreamSequenceErrorType.TrafficStreamSequenceErrorTypeFrameLoss.Equals(arguments[0]))
                {
                    Setup setup = new Setup(Sender(Number(values, PortNumber)));
                    Result lost = setup.ServicesTestResult(Number(values, ServiceNumber));
                    // It loses frames each second of the services test (up to its duration) it has run.
                    int seconds = lost.Measured && lost.FramesLost > 0 ? (int)Math.Ceiling(Math.Min(setup.Seconds, setup.End > setup.NetworkEnd ? setup.End : setup.Seconds) - setup.NetworkEnd) : 0;
                    result = Generator.CreateInterfaceProxyWithoutTarget(typeof(ComError), new TestRun.Answers(new Dictionary<string, object>
                        { { "get_Count", TestRun.Currency(lost.Measured ? (long)lost.FramesLost : 0) }, { "get_Rate", lost.Measured ? lost.FrameLoss / 100 : 0.0 }, { "get_ErroredSeconds", seconds } }));
                }
                else if (typeof(IStreamControllerOverviewStatisticRx).IsAssignableFrom(type) && member == "GetObjectState")
                    result = EObjectState.ObjectStateReadOnly;
                else if (typeof(IStreamControllerOverviewStatisticRx).IsAssignableFrom(type) && member == "GetByteArray")
                {
                    Setup setup = new Setup(Sender(Number(values, PortNumber)));
                    result = Blob(Enumerable.Range(1, Services).Select(service => Tuple.Create(-1, ServicesTestRecord(setup, service))));
                }
                else if (Measured.Contains(type.Name.Substring(1)) && type.Name.StartsWith("ITrafficStream", StringComparison.Ordinal)
                    && (member.StartsWith("get_", StringComparison.Ordinal) || member == "GetMemberState"))
                    result = Kpi(new Setup(Sender(Number(values, PortNumber))), Number(values, ServiceNumber), member == "GetMemberState" ? (string)arguments[0] : member.Substring(4), member == "GetMemberState");
                return result != null;
            }

            /// <summary>The port whose services a port's results are of: its own, but in a dual test set, where the client sets
            /// each direction's services on the port that sends it (local to remote port 1's, remote to local port 2's) and reads
            /// its results on the port that receives it (remote to local port 1's, local to remote port 2's), the other's.</summary>
            private static int Sender(int port)
            {
                Objects device = TestRun.Device;
                return device != null && device.Value("RscViewConfiguration", "DTSStatus", false) ? Ports + 1 - port : port;
            }

            /// <summary>Ends the run once the EtherSAM test, the test application mounted, has run its subtests.</summary>
            internal static void Tick(Objects device)
            {
                Setup setup = new Setup(1);
                if (!setup.Mounted || !setup.Running || setup.Seconds < setup.End)
                    return;
                List<State> injections;
                lock (device.m_lock)
                    injections = device.m_objects.Where(entry => Node(entry.Key) == "TestInjection").Select(entry => entry.Value).ToList();
                foreach (State injection in injections)
                {
                    lock (injection.Values)
                        injection.Values["RunningStatus"] = false;
                    TestRun.Set(typeof(ITestInjection), "set_RunningStatus", new object[] { false }, injection.Values);
                }
                Notify(injections);
            }

            /// <summary>The setup the results read, by its objects' nodes: the test's subtests, ramp and duration, the services'
            /// settings, their streams' (rate, frame size) and thresholds.</summary>
            private static readonly HashSet<string> RunSetup = new HashSet<string>
            {
                "SatGlobalConfiguration", "SatAllServicesAllPortsConfiguration", "SatMultiServiceConfiguration", "SatPerServiceAllPortsConfiguration",
                "SatPerServicePerPortConfiguration", "TrafficStreamInjection", "TrafficStreamThresholdInjection",
            };

            /// <summary>The setup as the last run ended (by the objects' values it was copied from), whose results, verdicts
            /// and counts it gives until the next run starts; none while a run goes on.</summary>
            private static Dictionary<Dictionary<string, object>, Dictionary<string, object>> s_ended = new Dictionary<Dictionary<string, object>, Dictionary<string, object>>();

            /// <summary>An object's values as the last run ended them, once it has; else its values.</summary>
            internal static Dictionary<string, object> Ended(Dictionary<string, object> values)
            {
                return s_ended.TryGetValue(values, out Dictionary<string, object> ended) ? ended : values;
            }

            /// <summary>Keeps the setup as a run ends (TestRun.cs), with the line rate it ran at, and forgets it as the next starts.</summary>
            internal static void KeepSetup(bool ended)
            {
                Objects device = TestRun.Device;
                List<Dictionary<string, object>> setup = new List<Dictionary<string, object>>();
                if (device != null && ended)
                    lock (device.m_lock)
                        setup = device.m_objects.Where(entry => RunSetup.Contains(Node(entry.Key))).Select(entry => entry.Value.Values).ToList();
                Dictionary<Dictionary<string, object>, Dictionary<string, object>> kept = new Dictionary<Dictionary<string, object>, Dictionary<string, object>>();
                foreach (Dictionary<string, object> values in setup)
                    lock (values)
                        kept[values] = new Dictionary<string, object>(values) { [TestRun.RanAt] = TestRun.LineRate() };
                s_ended = kept;
            }

            /// <summary>The verdict of the EtherSAM test, the test application mounted: none until a subtest has one, then
            /// fail once a subtest has failed (in a dual test set, in either direction), else pass; null while another is mounted.</summary>
            internal static EVerdict? Verdict()
            {
                Setup setup = new Setup(1);
                if (!setup.Mounted)
                    return null;
                string dualTestSet = Sender(1) != 1 ? "DTS" : "";
                object[] subtests = new[] { 1, 2 }.Select(subtest => Verdicts(setup, "get_SatSubTest" + subtest + dualTestSet + "Verdict", new object[0])).ToArray();
                if (subtests.All(subtest => ESatGlobalVerdict.SatGlobalVerdictNone.Equals(subtest)))
                    return EVerdict.VerdictNone;
                return subtests.Contains(ESatGlobalVerdict.SatGlobalVerdictFail) ? EVerdict.VerdictFail : EVerdict.VerdictPass;
            }

            /// <summary>The port's bandwidths: the enabled services' CIRs added up, of all its line rate; which services
            /// are enabled.</summary>
            private static object Bandwidths(Setup setup, string member, object[] arguments, string limited)
            {
                switch (member)
                {
                    case "GetStreamEnableStatus":
                        return setup.Enabled.Contains((int)(ETrafficStreamIdentifier)arguments[0] + 1);
                    case "GetTotalEnabledBandwidth":
                        return Rate(setup, setup.Enabled.Sum(service => setup.Cir(service)));
                    case "GetTotalAvailableBandwidth":
                        return Rate(setup, 1);
                }
                return limited == "TotalEnabledBandwidth" ? Rate(setup, member == "GetMemberMaxValue" ? 1 : 0) : null;
            }

            /// <summary>Where the run is: its subtest and status, the service and step it is at, the subtests it completed.</summary>
            private static object Status(Setup setup, string member, object[] arguments)
            {
                bool over = setup.Seconds >= setup.End;
                int index = setup.NetworkTest && setup.StepTime > 0 ? (int)Math.Min(setup.Seconds / setup.StepTime, setup.Steps - 1) : setup.Steps - 1;
                bool network = setup.Ran && setup.NetworkTest && setup.Steps > 0 && setup.Seconds < setup.NetworkEnd;
                bool services = setup.Ran && !network && setup.ServicesTest && setup.Enabled.Count > 0 && !over;
                switch (member)
                {
                    case "get_CurrentSubTest":
                        return !setup.Running && !over ? ESatSubTest.SatSubTestNone : network ? ESatSubTest.SatSubTestSingleService : services ? ESatSubTest.SatSubTestMultiService : ESatSubTest.SatSubTestNone;
                    case "GetMemberState":
                        return (string)arguments[0] == "CurrentSubTest" && setup.Ran && !setup.Running ? (object)EObjectState.ObjectStateReadOnly : null;
                    case "get_GlobalStatus":
                        if (!setup.Ran)
                            return ESatGlobalStatus.SatGlobalStatusNone;
                        if (over)
                            return setup.Steps > 0 || setup.ServicesTest && setup.Enabled.Count > 0 ? ESatGlobalStatus.SatGlobalStatusCompleted : ESatGlobalStatus.SatGlobalStatusFinishedHadNothingToDo;
                        return !setup.Running ? ESatGlobalStatus.SatGlobalStatusAbortedUserStopped : network ? ESatGlobalStatus.SatGlobalStatusWaitingTrafficReceptionSingleService : ESatGlobalStatus.SatGlobalStatusWaitingTrafficEndingMultiService;
                    case "get_CurrentService":
                        return setup.Ran && setup.Steps > 0 ? setup.Enabled[index / setup.StepCount] : 0;
                    case "get_CurrentStep":
                        return setup.Ran && setup.Steps > 0 ? index % setup.StepCount + 1 : 0;
                    case "get_SingleServiceTestCompletionStatus":
                        return setup.Ran && setup.NetworkTest && setup.Seconds >= setup.NetworkEnd;
                    case "get_MultiServiceTestCompletionStatus":
                        return setup.Ran && setup.ServicesTest && over;
                }
                return null;
            }

            /// <summary>The subtests' verdicts once each has completed (pass when each enabled service passed), each
            /// service's in the network configuration test; in a dual test set, a subtest's dual test verdict judges both
            /// directions (the services of each port), none without one.</summary>
            private static object Verdicts(Setup setup, string member, object[] arguments)
            {
                if (member.EndsWith("DTSVerdict", StringComparison.Ordinal))
                {
                    if (Sender(1) == 1)
                        return ESatGlobalVerdict.SatGlobalVerdictNone;
                    ESatGlobalVerdict[] directions = Enumerable.Range(1, Ports).Select(port => (ESatGlobalVerdict)Verdicts(new Setup(port), member.Replace("DTS", ""), arguments)).ToArray();
                    return directions.Contains(ESatGlobalVerdict.SatGlobalVerdictFail) ? ESatGlobalVerdict.SatGlobalVerdictFail
                        : directions.Contains(ESatGlobalVerdict.SatGlobalVerdictNone) ? ESatGlobalVerdict.SatGlobalVerdictNone : ESatGlobalVerdict.SatGlobalVerdictPass;
                }
                Func<bool, Func<int, bool>, ESatGlobalVerdict> verdict = (completed, passed) =>
                    !completed ? ESatGlobalVerdict.SatGlobalVerdictNone : setup.Enabled.All(passed) ? ESatGlobalVerdict.SatGlobalVerdictPass : ESatGlobalVerdict.SatGlobalVerdictFail;
                ESatGlobalVerdict network = verdict(setup.Ran && setup.NetworkTest && setup.Seconds >= setup.NetworkEnd, service => setup.Service(service).Passed);
                ESatGlobalVerdict services = verdict(setup.Ran && setup.ServicesTest && setup.Seconds >= setup.End, service => setup.ServicesTestResult(service).Passed);
                switch (member)
                {
                    case "get_SatSubTest1Verdict":
                        return network;
                    case "get_SatSubTest2Verdict":
                        return services;
                    case "get_GlobalVerdict":
                        return network != ESatGlobalVerdict.SatGlobalVerdictFail && services != ESatGlobalVerdict.SatGlobalVerdictFail;
                    case "get_SubTest1ServiceVerdict":
                        return setup.Service((int)arguments[0] + 1).Passed;
                }
                return null;
            }

            /// <summary>The members of a service's (or step's) statistics, in the order the client reads them.</summary>
            private static readonly string[] Fields =
            {
                "AverageThroughput", "AverageThroughputVerdict", "FrameLossPercentage", "FrameLossPercentageVerdict", "MaximumJitter", "MaximumJitterVerdict",
                "MaximumLatency", "MaximumLatencyVerdict", "MaximumThroughput", "MaximumThroughputVerdict", "Service", "SlaVerdict", "Step", "SummaryAlarm",
                "SummaryAlarmHistory", "SummaryAlarmMasked", "ValidityFlag",
            };

            /// <summary>A service's (or step's) statistics: each member's state and value.</summary>
            private static object[] Record(Result result, int service)
            {
                EObjectState measured = result.Measured ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStatePending;
                Func<bool, EObjectState> verdict = applies => !result.Measured ? EObjectState.ObjectStatePending : applies ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable;
                return new object[]
                {
                    measured, result.Throughput, verdict(true), result.ThroughputPassed, measured, result.FrameLoss, verdict(result.FrameLossLimit != null), result.FrameLossPassed,
                    measured, 0.0, verdict(result.JitterLimit != null), result.JitterPassed, measured, result.Latency, verdict(result.LatencyLimit != null), result.LatencyPassed,
                    measured, result.Throughput, verdict(true), result.ThroughputPassed, EObjectState.ObjectStateReadOnly, service, verdict(true), result.Passed,
                    measured, result.Step, EObjectState.ObjectStateReadOnly, false, EObjectState.ObjectStateReadOnly, false, EObjectState.ObjectStateReadOnly, false,
                    EObjectState.ObjectStateReadOnly, (byte)1,
                };
            }

            /// <summary>A service's statistics in the services test: its bandwidth, frames lost, latency and jitter.</summary>
            private static object[] ServicesTestRecord(Setup setup, int service)
            {
                Result result = setup.ServicesTestResult(service);
                EObjectState measured = result.Measured ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStatePending;
                Func<bool, EObjectState> verdict = applies => !result.Measured ? EObjectState.ObjectStatePending : applies ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable;
                bool sending = setup.Running && result.Measured && setup.Seconds < setup.End;
                return new object[]
                {
                    measured, result.Throughput, verdict(true), result.ThroughputPassed, measured, sending ? result.Throughput : 0.0, measured, 0.0, measured, sending,
                    measured, result.Latency, measured, sending, measured, (long)result.FramesLost, measured, result.FrameLoss, verdict(result.FrameLossLimit != null), result.FrameLossPassed,
                    measured, 0.0, verdict(result.JitterLimit != null), result.JitterPassed, measured, result.Latency, verdict(result.LatencyLimit != null), result.LatencyPassed,
                    measured, 0L, measured, sending, EObjectState.ObjectStateReadOnly, (byte)service, verdict(true), result.Passed, EObjectState.ObjectStateReadOnly, (byte)0,
                    EObjectState.ObjectStateReadOnly, (byte)0, EObjectState.ObjectStateReadOnly, false, EObjectState.ObjectStateReadOnly, (byte)1,
                };
            }

            /// <summary>A stream's receive statistic or threshold verdict (its state, or its value), its service's in the services
            /// test: its throughput (in bits per second, its utilization too, which the report divides by the line rate's
            /// hundredth), latency (seconds), no jitter; none for another member.</summary>
            private static object Kpi(Setup setup, int service, string name, bool state)
            {
                Result result = setup.ServicesTestResult(service);
                bool sending = setup.Running && result.Measured && setup.Seconds < setup.End;
                EObjectState measured = result.Measured ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStatePending;
                Func<bool, EObjectState> verdict = applies => !result.Measured ? EObjectState.ObjectStatePending : applies ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable;
                Dictionary<string, Tuple<EObjectState, object>> kpis = new Dictionary<string, Tuple<EObjectState, object>>
                {
                    { "MaximumUtilization", Tuple.Create(measured, (object)result.Throughput) }, { "MinimumUtilization", Tuple.Create(measured, (object)result.Throughput) },
                    { "AverageUtilization", Tuple.Create(measured, (object)result.Throughput) }, { "CurrentUtilization", Tuple.Create(measured, (object)(sending ? result.Throughput : 0.0)) },
                    { "MaximumBandwidth", Tuple.Create(measured, (object)result.Throughput) }, { "MinimumBandwidth", Tuple.Create(measured, (object)result.Throughput) },
                    { "AverageBandwidth", Tuple.Create(measured, (object)result.Throughput) }, { "CurrentBandwidth", Tuple.Create(measured, (object)(sending ? result.Throughput : 0.0)) },
                    { "MaximumLatency", Tuple.Create(measured, (object)result.Latency) }, { "MinimumLatency", Tuple.Create(measured, (object)result.Latency) },
                    { "AverageLatency", Tuple.Create(measured, (object)result.Latency) }, { "CurrentLatency", Tuple.Create(measured, (object)(sending ? result.Latency : 0.0)) },
                    { "MaximumDelay", Tuple.Create(measured, (object)0.0) }, { "EstimatedJitter", Tuple.Create(measured, (object)0.0) },
                    { "StreamVerdict", Tuple.Create(verdict(true), (object)result.Passed) }, { "AverageThroughputVerdict", Tuple.Create(verdict(true), (object)result.ThroughputPassed) },
                    { "FrameLossPercentageVerdict", Tuple.Create(verdict(result.FrameLossLimit != null), (object)result.FrameLossPassed) },
                    { "MaximumJitterVerdict", Tuple.Create(verdict(result.JitterLimit != null), (object)result.JitterPassed) },
                    { "MaximumLatencyVerdict", Tuple.Create(verdict(result.LatencyLimit != null), (object)result.LatencyPassed) },
                };
                Tuple<EObjectState, object> kpi;
                return !kpis.TryGetValue(name, out kpi) ? null : state ? kpi.Item1 : kpi.Item2;
            }

            /// <summary>Records as the client reads them: a version (1), their count, and each record after a number (its size,
            /// or its step's), each member its state and value after a byte the client skips.</summary>
            private static byte[] Blob(IEnumerable<Tuple<int, object[]>> records)
            {
                List<Tuple<int, object[]>> list = records.ToList();
                using (MemoryStream blob = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(blob))
                {
                    writer.Write(1u);
                    writer.Write((uint)list.Count);
                    foreach (Tuple<int, object[]> record in list)
                    {
                        using (MemoryStream bytes = new MemoryStream())
                        using (BinaryWriter member = new BinaryWriter(bytes))
                        {
                            member.Write((byte)0);
                            for (int i = 0; i < record.Item2.Length; i += 2)
                            {
                                member.Write((byte)(EObjectState)record.Item2[i]);
                                object value = record.Item2[i + 1];
                                if (value is double) member.Write((double)value);
                                else if (value is bool) member.Write((bool)value);
                                else if (value is int) member.Write((int)value);
                                else if (value is long) member.Write((long)value);
                                else member.Write((byte)value);
                            }
                            member.Flush();
                            writer.Write(record.Item1 < 0 ? (int)bytes.Length : record.Item1);
                            writer.Write(bytes.ToArray());
                        }
                    }
                    writer.Flush();
                    return blob.ToArray();
                }
            }

            private static double[] Steps(Dictionary<string, object> values)
            {
                object steps;
                lock (values)
                    values.TryGetValue(PreCirSteps, out steps);
                return steps as double[] ?? new double[0];
            }

            private static int Number(Dictionary<string, object> values, string key)
            {
                object number;
                lock (values)
                    values.TryGetValue(key, out number);
                return number is int ? (int)number : 1;
            }

            /// <summary>A rate set as a value and its unit (percent until one is set), as a share of the line rate.</summary>
            private static double Share(Dictionary<string, object> values, string member, int frameSize)
            {
                Dictionary<string, object> rate = new Dictionary<string, object> { { "DataLinkLayerSize", frameSize }, { TestRun.RanAt, TestRun.LineRate(values) } };
                lock (values)
                    foreach (string part in new[] { "Unit", "Value" })
                        if (values.ContainsKey(member + "." + part))
                            rate["MaximumRate." + part] = values[member + "." + part];
                return TestRun.Rate(rate);
            }

            /// <summary>A share of the line rate in each of its units, for a service's (the first's) stream's frames.</summary>
            private static IBandwidthRate Rate(Setup setup, double share, int service = 1)
            {
                return TestRun.Rate(setup.Stream(service), share * TestRun.LineRate());
            }

            /// <summary>A step's or service's results.</summary>
            private sealed class Result
            {
                internal bool Measured;
                internal int Step;
                internal double Throughput, FrameLoss, FramesLost, Latency;
                internal bool ThroughputPassed = true;
                internal double? FrameLossLimit, LatencyLimit, JitterLimit;

                internal bool FrameLossPassed { get { return FrameLossLimit == null || FrameLoss <= FrameLossLimit; } }
                internal bool LatencyPassed { get { return LatencyLimit == null || Latency * 1000 <= LatencyLimit; } }
                internal bool JitterPassed { get { return JitterLimit == null || JitterLimit >= 0; } }
                internal bool Passed { get { return !Measured || ThroughputPassed && FrameLossPassed && LatencyPassed && JitterPassed; } }
            }

            /// <summary>The configuration of the test on a port and how far its run has gone.</summary>
            private sealed class Setup
            {
                internal readonly bool Mounted, Ran, Running, NetworkTest, ServicesTest;
                internal readonly double Seconds, StepTime, NetworkEnd, End;
                /// <summary>The enabled services' numbers, the steps of a service's ramp, of the network configuration test.</summary>
                internal readonly List<int> Enabled = new List<int>();
                internal readonly int StepCount, Steps;
                private readonly double[] m_preCirSteps;
                private readonly bool m_anyEir;
                private readonly Dictionary<int, Dictionary<string, object>> m_services = new Dictionary<int, Dictionary<string, object>>();
                private readonly Dictionary<int, Dictionary<string, object>> m_rates = new Dictionary<int, Dictionary<string, object>>();
                private readonly Dictionary<int, Dictionary<string, object>> m_streams = new Dictionary<int, Dictionary<string, object>>();
                /// <summary>The services' streams on port 1, where the client sets their frame size, for both directions of a dual test set.</summary>
                private readonly Dictionary<int, Dictionary<string, object>> m_sizes = new Dictionary<int, Dictionary<string, object>>();
                private readonly Dictionary<int, Dictionary<string, object>> m_thresholds = new Dictionary<int, Dictionary<string, object>>();

                /// <summary>The setup of a port's test: that its last run ended with, until the next starts, unless the live one is asked.</summary>
                internal Setup(int port, bool live = false)
                {
                    Dictionary<string, object> global = null, ramp = null, servicesTest = null;
                    Dictionary<string, object> application = null;
                    Objects device = TestRun.Device;
                    List<KeyValuePair<string, State>> objects = new List<KeyValuePair<string, State>>();
                    if (device != null)
                        lock (device.m_lock)
                            objects = device.m_objects.ToList();
                    foreach (KeyValuePair<string, State> entry in objects)
                    {
                        Dictionary<string, object> values = live ? entry.Value.Values : Ended(entry.Value.Values);
                        int objectPort = Number(values, PortNumber), service = Number(values, ServiceNumber);
                        switch (Node(entry.Key))
                        {
                            case "SimplifiedTestConfiguration": application = objectPort == 1 ? values : application; break;
                            case "SatGlobalConfiguration": global = objectPort == 1 ? values : global; break;
                            case "SatAllServicesAllPortsConfiguration": ramp = objectPort == 1 ? values : ramp; break;
                            case "SatMultiServiceConfiguration": servicesTest = objectPort == 1 ? values : servicesTest; break;
                            case "SatPerServiceAllPortsConfiguration": if (objectPort == 1) m_services[service] = values; break;
                            case "SatPerServicePerPortConfiguration": if (objectPort == port) m_rates[service] = values; break;
                            case "TrafficStreamInjection": if (objectPort == port) m_streams[service] = values; if (objectPort == 1) m_sizes[service] = values; break;
                            case "TrafficStreamThresholdInjection": if (objectPort == port) m_thresholds[service] = values; break;
                        }
                    }
                    Mounted = EApplicationType.ApplicationTypeSat.Equals(Read(application, "ApplicationType"));
                    NetworkTest = true.Equals(Read(global, "SingleServiceTestStatus"));
                    ServicesTest = true.Equals(Read(global, "MultiServiceTestStatus"));
                    m_preCirSteps = ramp != null ? EtherSam.Steps(ramp) : new double[0];
                    object stepTime = Read(ramp, "SingleServiceTestStepDuration"), duration = Read(servicesTest, "TestDuration");
                    StepTime = stepTime is int ? Math.Max((int)stepTime, 0) : 0;
                    for (int service = 1; service <= Services; service++)
                    {
                        if (true.Equals(Read(Config(service), "ServiceEnable")))
                            Enabled.Add(service);
                        m_anyEir |= true.Equals(Read(Config(service), "EirStatus"));
                    }
                    StepCount = m_preCirSteps.Length + (m_anyEir ? 3 : 2);
                    Steps = NetworkTest ? Enabled.Count * StepCount : 0;
                    NetworkEnd = Steps * StepTime;
                    End = NetworkEnd + (ServicesTest && Enabled.Count > 0 && duration is int ? Math.Max((int)duration, 0) : 0);
                    object condition;
                    TestRun.Measure(typeof(ITestConditionStatistic), "get_TestCondition", new object[0], null, out condition);
                    Ran = !ETestCondition.TestConditionIdle.Equals(condition);
                    Running = ETestCondition.TestConditionInProgress.Equals(condition);
                    Seconds = TestRun.Elapsed().TotalSeconds;
                }

                private static object Read(Dictionary<string, object> values, string key)
                {
                    object value = null;
                    if (values != null)
                        lock (values)
                            values.TryGetValue(key, out value);
                    return value;
                }

                private Dictionary<string, object> Config(int service)
                {
                    Dictionary<string, object> values;
                    return m_services.TryGetValue(service, out values) ? values : null;
                }

                /// <summary>A service's stream on the port: its settings, its rate (the CIR) and its frame size.</summary>
                internal Dictionary<string, object> Stream(int service)
                {
                    Dictionary<string, object> values;
                    return m_streams.TryGetValue(service, out values) ? values : new Dictionary<string, object>();
                }

                internal double Cir(int service)
                {
                    return TestRun.Rate(Stream(service));
                }

                internal int FrameSize(int service)
                {
                    Dictionary<string, object> values;
                    object frameSize = Read(m_sizes.TryGetValue(service, out values) ? values : null, "DataLinkLayerSize");
                    return frameSize is int && (int)frameSize >= SmallestFrame ? (int)frameSize : SmallestFrame;
                }

                /// <summary>A step (from 0) of a service's ramp: its results once the run has reached it.</summary>
                internal Result Step(int service, int step)
                {
                    Dictionary<string, object> rates;
                    m_rates.TryGetValue(service, out rates);
                    rates = rates ?? new Dictionary<string, object>();
                    bool eir = true.Equals(Read(Config(service), "EirStatus"));
                    int ordinal = Enabled.IndexOf(service) * StepCount + step, beyondCir = step - m_preCirSteps.Length;
                    double cir = Cir(service);
                    double share = beyondCir < 0 ? m_preCirSteps[step] * cir : beyondCir == 0 ? cir : cir + (eir ? Share(rates, "EirValue", FrameSize(service)) : 0)
                        + (beyondCir == (eir ? 2 : 1) ? Share(rates, "SingleServiceTestOvershoot", FrameSize(service)) : 0);
                    // A service without an EIR runs its overshoot in the ramp's EIR step, and not the last.
                    bool runs = beyondCir <= (eir ? 2 : 1);
                    return Measure(service, runs ? share : 0, runs && Ran && NetworkTest && Enabled.Contains(service) && (StepTime <= 0 || ordinal * StepTime <= Seconds), step + 1, 1);
                }

                /// <summary>A service's results in the network configuration test: the most any step it has run gave.</summary>
                internal Result Service(int service)
                {
                    List<Result> steps = Enumerable.Range(0, StepCount).Select(step => Step(service, step)).Where(step => step.Measured).ToList();
                    Result result = steps.LastOrDefault() ?? Measure(service, 0, false, 0, 1);
                    if (steps.Count > 0)
                    {
                        result.Throughput = steps.Max(step => step.Throughput);
                        result.Latency = steps.Max(step => step.Latency);
                        result.FrameLoss = steps.Max(step => step.FrameLoss);
                        result.ThroughputPassed = steps.All(step => step.ThroughputPassed);
                    }
                    return result;
                }

                /// <summary>A service's results in the services test, which sends every enabled service at its CIR.</summary>
                internal Result ServicesTestResult(int service)
                {
                    double load = Enabled.Sum(enabled => Cir(enabled));
                    Result result = Measure(service, Cir(service), Ran && ServicesTest && Enabled.Contains(service) && Seconds >= NetworkEnd, 0, load > 1 ? 1 / load : 1);
                    result.FramesLost = Math.Floor(Cir(service) * TestRun.LineRate(Stream(service)) / ((FrameSize(service) + PreambleAndGap) * 8.0) * Math.Max(Seconds - NetworkEnd, 0) * (1 - (load > 1 ? 1 / load : 1)));
                    return result;
                }

                /// <summary>What a service sending a share of the line rate gets back when the port carries the part given of
                /// what it is sent.</summary>
                private Result Measure(int service, double share, bool measured, int step, double carried)
                {
                    Dictionary<string, object> thresholds;
                    m_thresholds.TryGetValue(service, out thresholds);
                    thresholds = thresholds ?? new Dictionary<string, object>();
                    Func<string, double?> limit = member =>
                    {
                        object on, value;
                        lock (thresholds)
                        {
                            thresholds.TryGetValue(member + "Status", out on);
                            thresholds.TryGetValue(member, out value);
                        }
                        return true.Equals(on) ? (double?)(value is double ? (double)value : 0) : null;
                    };
                    double received = Math.Min(share, 1) * carried;
                    return new Result
                    {
                        Measured = measured, Step = step, Throughput = received * TestRun.LineRate(Stream(service)),
                        FrameLoss = share > 0 ? (1 - carried) * 100 : 0, Latency = share > 0 ? (FrameSize(service) + PreambleAndGap) * 8.0 / TestRun.LineRate(Stream(service)) : 0,
                        ThroughputPassed = received >= share * 0.999999, FrameLossLimit = limit("AverageFrameLossPercentage"), LatencyLimit = limit("MaximumLatency"),
                        JitterLimit = limit("MaximumJitter"),
                    };
                }
            }
        }
    }
}
