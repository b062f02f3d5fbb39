// Part of the 8500G2axs instrument stand-in (see Instrument.cs): the RFC 2544 subtests' state and the throughput and
// back-to-back subtests' results. The frame sizes tested are those of the configuration: with the RFC 2544 distribution the seven
// sizes the RFC names for Ethernet, else the quantity and sizes the client set. The port is looped back, so no frame
// is lost at any rate: once the test has run (TestRun.cs), the throughput found for each frame size (each its own
// statistic, by its datapath's frame size) is the maximum rate the throughput subtest is given (SetMaximumRate, in any
// unit, up to the line rate of the port's speed; all of it until one is set), the back-to-back rate the line rate: as a percentage
// of the line rate at each layer, in frames per second that rate over the frame and its preamble and gap, in bits per
// second those frames' bits at each layer (layer 1 with the preamble and gap, layer 2 the frame, layer 3 the frame less its MAC
// header and FCS); the longest burst is the whole burst of the duration configured (its frames, and their bytes at each
// layer). Before that the results (a statistic's Minimum, Maximum, Average and Current) have no value and their member
// state reads unapplicable. A subtest's state, elapsed time and current frame size follow the test's run.
// The frame loss subtest steps down from its maximum rate (set as the throughput's) at 10 % of it a step, as RFC 2544
// has it, until two steps in a row lose no frame: on the loop its first two, each losing 0 % of what it sends. The
// latency subtest sends each frame size at its maximum rate (SetSetAllToRate, the line rate until one is set); the loop
// keeps each frame until its last bit is in, so a frame's first bit comes back after its own bits' time at the line
// rate (cut-through latency) and the first bit of the frame sent back follows its last bit at once (store-and-forward 0).
// A subtest's threshold set for every flow and frame size (SetAllThresholdToValue) is each one's (GetThresholdValue), and is
// crossed (Verdicts.cs) where the throughput or back-to-back rate found is below it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        private static class Rfc2544
        {
            private static readonly string[] Results = { "Minimum", "Maximum", "Average", "Current" };
            /// <summary>The frame sizes (bytes) RFC 2544 names for Ethernet.</summary>
            private static readonly int[] Rfc2544FrameSizes = { 64, 128, 256, 512, 1024, 1280, 1518 };
            /// <summary>The statistics that have a datapath (and an object) of their own for each frame size.</summary>
            internal static readonly HashSet<string> PerFrameSize = new HashSet<string> { "IRFC2544ThroughputStatistic", "IRFC2544BackToBackStatistic", "IRFC2544FrameLossStatisticList", "IRFC2544LatencyStatistic",
                "IRFC2544ThroughputThresholdStatistic", "IRFC2544BackToBackThresholdStatistic" };
            /// <summary>The type of the results of each per-frame-size statistic.</summary>
            private static readonly Dictionary<Type, Type> ResultTypes = new Dictionary<Type, Type>
            {
                { typeof(IRFC2544ThroughputStatistic), typeof(ComRFC2544ThroughputResult) }, { typeof(IRFC2544BackToBackStatistic), typeof(ComRFC2544BackToBackResult) },
            };
            private const string FrameSizeNumber = "Rfc2544.FrameSizeNumber";
            private const int PreambleAndGap = 20;
            private const int MacHeaderAndFcs = 18;
            private static readonly ProxyGenerator Generator = new ProxyGenerator();

            /// <summary>Keeps the frame size number of a per-frame-size statistic's datapath in its values.</summary>
            internal static void Place(string datapath, Dictionary<string, object> values)
            {
                // Its own node names one frame size, just before the tests (other nodes name each number).
                Match frameSize = Regex.Match(datapath, @"\[@framesize='(\d+)'\]\[@test=");
                if (frameSize.Success)
                    values[FrameSizeNumber] = int.Parse(frameSize.Groups[1].Value);
            }

            /// <summary>What the RFC 2544 subtests give for a member the client reads, false for another member.</summary>
            internal static bool Evaluate(Type type, string member, object[] arguments, Dictionary<string, object> values, out object result)
            {
                result = null;
                Type resultType = ResultTypes.Where(pair => pair.Key.IsAssignableFrom(type)).Select(pair => pair.Value).FirstOrDefault();
                bool statistic = resultType != null;
                if (statistic && member == "GetMemberState" && Results.Contains((string)arguments[0]))
                    result = Ran() ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable;
                else if (statistic && member.StartsWith("get_", StringComparison.Ordinal) && Results.Contains(member.Substring(4)) && Ran())
                    result = Result(resultType, FrameSize(Number(values)), resultType == typeof(ComRFC2544ThroughputResult) ? MaximumRate(Configuration("RFC2544ThroughputConfiguration")) : 1);
                else if (statistic && member == "get_FrameSize")
                    result = FrameSize(Number(values));
                else if (RateConfiguration(type) && (member == "GetMaximumRate" || member == "GetSetAllToRate" || member == "GetAllRates"))
                    result = TestRun.Rate(values, TestRun.LineRate() * MaximumRate(values));
                else if (RateConfiguration(type) && (member == "GetMemberMaxValue" || member == "GetMemberMinValue") && ((string)arguments[0] == "MaximumRate" || ((string)arguments[0]).StartsWith("SetAllToRate", StringComparison.Ordinal)))
                    result = TestRun.Rate(values, member == "GetMemberMaxValue" ? TestRun.LineRate() : 0);
                else if (typeof(IRFC2544FrameLossTestStatistic).IsAssignableFrom(type) && member == "GetAvailableStepRates")
                    result = Generator.CreateInterfaceProxyWithoutTarget(typeof(ComRFC2544FrameLossStepRatesList), new ValueList(StepRates()));
                else if (typeof(IRFC2544FrameLossStatisticList).IsAssignableFrom(type) && member == "get_StepCount")
                    result = StepRates().Length;
                else if (typeof(IRFC2544FrameLossStatisticList).IsAssignableFrom(type) && member == "GetStep")
                    result = FrameLossStep((int)arguments[0], FrameSize(Number(values)));
                else if (typeof(IRFC2544LatencyStatistic).IsAssignableFrom(type))
                    result = Latency(member, arguments, FrameSize(Number(values)));
                else if (typeof(IRFC2544Configuration).IsAssignableFrom(type) && Standard(values) && member == "get_UserFrameSizeQuantity")
                    result = Rfc2544FrameSizes.Length;
                else if (typeof(IRFC2544Configuration).IsAssignableFrom(type) && Standard(values) && member == "GetUserFrameSize")
                    result = Rfc2544FrameSizes[(int)(ERFC2544UserFrameSize)arguments[0]];
                else if (typeof(IRFC2544TestStatistic).IsAssignableFrom(type))
                    result = TestStatistic(member, arguments);
                else if (type.Name.StartsWith("IRFC2544", StringComparison.Ordinal) && type.Name.EndsWith("ThresholdInjection", StringComparison.Ordinal) && member == "GetThresholdValue")
                    result = Threshold(type.Name.Substring(1), (string)arguments[0]) ?? 0.0;
                return result != null;
            }

            /// <summary>A subtest's threshold of a result (Average, ...) for each flow and frame size: the one its test threshold
            /// injection set for all of them (SetAllThresholdToValue), none while it has not.</summary>
            private static double? Threshold(string node, string result)
            {
                Dictionary<string, object> test = Configuration(node.Replace("TestThreshold", "Threshold").Replace("Threshold", "TestThreshold"));
                object threshold;
                lock (test)
                    test.TryGetValue("GetAllThresholdToValue[RFC2544ResultType" + result + "]", out threshold);
                return threshold as double?;
            }

            /// <summary>Whether a threshold of the throughput or back-to-back subtest (the one named, else either) is crossed at a
            /// frame size (that of a threshold statistic's values, else any tested): once the test has run, the rate found
            /// for it, in the unit (percent until one is set) and at the layer its test threshold injection sets, is below the threshold.</summary>
            internal static bool Crossed(string only, Dictionary<string, object> values)
            {
                if (!Ran())
                    return false;
                foreach (string subtest in new[] { "Throughput", "BackToBack" }.Where(name => only == null || name == only))
                {
                    Dictionary<string, object> test = Configuration("RFC2544" + subtest + "TestThresholdInjection");
                    object unit, layer;
                    lock (test)
                    {
                        test.TryGetValue("Unit", out unit);
                        test.TryGetValue("Layer", out layer);
                    }
                    double share = subtest == "Throughput" ? MaximumRate(Configuration("RFC2544ThroughputConfiguration")) : 1;
                    foreach (double? threshold in Results.Select(result => Threshold("RFC2544" + subtest + "ThresholdInjection", result)).Where(threshold => threshold != null))
                        foreach (int size in (values != null ? new[] { Number(values) } : Enumerable.Range(1, Numbers)).Select(FrameSize).Where(size => size > 0))
                        {
                            double fps = share * TestRun.LineRate() / ((size + PreambleAndGap) * 8.0);
                            ERFC2544Layer at = layer is ERFC2544Layer ? (ERFC2544Layer)layer : ERFC2544Layer.RFC2544Layer1;
                            double bytes = at == ERFC2544Layer.RFC2544Layer1 ? size + PreambleAndGap : at == ERFC2544Layer.RFC2544Layer2 ? size : size - MacHeaderAndFcs;
                            // Fps, Bps or Percent; percent until one is set, as the back-to-back threshold is entered.
                            int measuredIn = unit is Enum ? Convert.ToInt32(unit) : 2;
                            if ((measuredIn == 0 ? fps : measuredIn == 1 ? fps * 8 * bytes : share * 100) < threshold)
                                return true;
                        }
                }
                return false;
            }

            /// <summary>Whether a configuration holds a subtest's maximum rate (the latency subtest's: the rate it sets all frame sizes to).</summary>
            private static bool RateConfiguration(Type type)
            {
                return typeof(IRFC2544ThroughputConfiguration).IsAssignableFrom(type) || typeof(IRFC2544FrameLossConfiguration).IsAssignableFrom(type)
                    || typeof(IRFC2544LatencyConfiguration).IsAssignableFrom(type) || typeof(IRFC2544LatencyTestConfiguration).IsAssignableFrom(type);
            }

            /// <summary>The rates (percent of the line rate) of the frame loss subtest's steps: its maximum rate, then 10 % of it
            /// less, where the second step in a row without loss ends it.</summary>
            private static double[] StepRates()
            {
                double maximum = MaximumRate(Configuration("RFC2544FrameLossConfiguration")) * 100;
                return new[] { maximum, maximum * 0.9 };
            }

            /// <summary>A step of a frame size's frame loss (numbered from 1): the frames lost of those its rate sends, none on the
            /// loop, once the test has run; another number has no step.</summary>
            private static object FrameLossStep(int step, int frameSize)
            {
                double[] rates = StepRates();
                bool measured = Ran() && step >= 1 && step <= rates.Length;
                EObjectState state = measured ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable;
                return Generator.CreateInterfaceProxyWithoutTarget(typeof(ComRFC2544FrameLossStatisticElem), new Answers(new Dictionary<string, object>
                {
                    { "get_State", state }, { "get_AverageState", state }, { "get_CurrentState", state }, { "get_MinimumState", state }, { "get_MaximumState", state },
                    { "get_StepRateState", state }, { "get_FrameSizeState", state }, { "get_StepIndex", (uint)Math.Max(step, 0) },
                    { "get_StepRate", measured ? rates[step - 1] : 0.0 }, { "get_FrameSize", (uint)frameSize },
                }));
            }

            /// <summary>A frame size's latency statistic: the rate it is sent at and, once the test has run, its latency.</summary>
            private static object Latency(string member, object[] arguments, int frameSize)
            {
                double share = MaximumRate(Configuration("RFC2544LatencyTestConfiguration"));
                switch (member)
                {
                    case "GetMemberState":
                        return Results.Contains((string)arguments[0]) ? (Ran() ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable) : (object)null;
                    case "get_FrameSize":
                        return frameSize;
                    case "get_Rate":
                        return TestRun.Rate(new Dictionary<string, object> { { "DataLinkLayerSize", frameSize } }, TestRun.LineRate() * share);
                }
                if (!member.StartsWith("get_", StringComparison.Ordinal) || !Results.Contains(member.Substring(4)) || !Ran())
                    return null;
                return Generator.CreateInterfaceProxyWithoutTarget(typeof(ComRFC2544LatencyResult), new Answers(new Dictionary<string, object>
                {
                    { "get_CutThrough", frameSize * 8 / TestRun.LineRate() }, { "get_StoreAndForward", 0.0 },
                }));
            }

            /// <summary>A subtest's state and elapsed time follow the test's run; its first frame size is measured while it
            /// runs, none once it has ended.</summary>
            private static object TestStatistic(string member, object[] arguments)
            {
                object condition;
                TestRun.Measure(typeof(ITestConditionStatistic), "get_TestCondition", new object[0], null, out condition);
                bool running = ETestCondition.TestConditionInProgress.Equals(condition);
                switch (member)
                {
                    case "get_TestState":
                        return running ? ERFC2544TestState.RFC2544TestStateInProgress : Ran() ? ERFC2544TestState.RFC2544TestStateCompleted : ERFC2544TestState.RFC2544TestStateInactive;
                    case "get_ElapsedTime":
                        return (int)TestRun.Elapsed().TotalSeconds;
                    case "GetMemberState":
                        return (string)arguments[0] == "CurrentFrameIdx" && !running ? (object)EObjectState.ObjectStateUnapplicable : null;
                }
                return null;
            }

            /// <summary>Whether the test has run.</summary>
            private static bool Ran()
            {
                object condition;
                TestRun.Measure(typeof(ITestConditionStatistic), "get_TestCondition", new object[0], null, out condition);
                return !ETestCondition.TestConditionIdle.Equals(condition);
            }

            private static int Number(Dictionary<string, object> values)
            {
                object number;
                lock (values)
                    values.TryGetValue(FrameSizeNumber, out number);
                return number is int ? (int)number : 1;
            }

            /// <summary>Whether a configuration's frame sizes are those of RFC 2544 (its distribution's first value).</summary>
            private static bool Standard(Dictionary<string, object> values)
            {
                object distribution;
                lock (values)
                    values.TryGetValue("FrameSizeDistribution", out distribution);
                return distribution == null || ERFC2544FrameSizeDistribution.RFC2544FrameSizeDistributionRfc2544Value.Equals(distribution);
            }

            /// <summary>The values of the device's object of a node (a configuration), none while the client has not asked for it.</summary>
            private static Dictionary<string, object> Configuration(string node)
            {
                Dictionary<string, object> configuration = null;
                Objects device = TestRun.Device;
                if (device != null)
                    lock (device.m_lock)
                        configuration = device.m_objects.Where(o => Node(o.Key) == node).Select(o => o.Value.Values).FirstOrDefault();
                return configuration ?? new Dictionary<string, object>();
            }

            /// <summary>The share of the line rate the throughput subtest searches up to: the maximum rate set, else all of it.</summary>
            private static double MaximumRate(Dictionary<string, object> values)
            {
                bool set;
                lock (values)
                    set = values.ContainsKey("MaximumRate.Value");
                return set ? Math.Min(TestRun.Rate(values), 1) : 1;
            }

            /// <summary>The size of the configuration's frame size of a number (from 1), 0 for one it does not test.</summary>
            private static int FrameSize(int number)
            {
                Dictionary<string, object> configuration = Configuration("RFC2544Configuration");
                if (Standard(configuration))
                    return number >= 1 && number <= Rfc2544FrameSizes.Length ? Rfc2544FrameSizes[number - 1] : 0;
                object size;
                lock (configuration)
                    configuration.TryGetValue("GetUserFrameSize[" + (ERFC2544UserFrameSize)(number - 1) + "]", out size);
                return size is int ? (int)size : 0;
            }

            /// <summary>The rate found for a frame size: the port's line rate, in each unit and layer, and the burst of the
            /// duration configured sent at that rate.</summary>
            private static object Result(Type resultType, int frameSize, double share)
            {
                double fps = frameSize > 0 ? share * TestRun.LineRate() / ((frameSize + PreambleAndGap) * 8.0) : 0;
                Func<ERFC2544Layer, double> bytes = layer => layer == ERFC2544Layer.RFC2544Layer1 ? frameSize + PreambleAndGap : layer == ERFC2544Layer.RFC2544Layer2 ? frameSize : frameSize - MacHeaderAndFcs;
                object duration;
                Dictionary<string, object> backToBack = Configuration("RFC2544BackToBackTestConfiguration");
                lock (backToBack)
                    backToBack.TryGetValue("BurstDuration", out duration);
                double frames = Math.Floor(fps * (duration is double ? (double)duration : 0));
                return Generator.CreateInterfaceProxyWithoutTarget(resultType, new RateResult(fps, bytes, frames, share));
            }

            /// <summary>A value's members, read from the values given (a value type's empty value for another).</summary>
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
                    if (m_answers.TryGetValue(invocation.Method.Name, out answer))
                        invocation.ReturnValue = answer;
                    else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                        invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                }
            }

            private sealed class RateResult : IInterceptor
            {
                private readonly double m_fps;
                private readonly Func<ERFC2544Layer, double> m_bytes;
                private readonly double m_framesPerBurst;
                private readonly double m_share;

                internal RateResult(double fps, Func<ERFC2544Layer, double> bytes, double framesPerBurst, double share)
                {
                    m_share = share;
                    m_fps = fps;
                    m_bytes = bytes;
                    m_framesPerBurst = framesPerBurst;
                }

                public void Intercept(IInvocation invocation)
                {
                    switch (invocation.Method.Name)
                    {
                        case "get_Fps":
                            invocation.ReturnValue = m_fps;
                            return;
                        case "GetBps":
                            invocation.ReturnValue = m_fps * 8 * m_bytes((ERFC2544Layer)invocation.Arguments[0]);
                            return;
                        case "get_FramesPerBurst":
                            invocation.ReturnValue = m_framesPerBurst;
                            return;
                        case "GetBytesPerBurst":
                            invocation.ReturnValue = m_framesPerBurst * m_bytes((ERFC2544Layer)invocation.Arguments[0]);
                            return;
                        case "GetPercent":
                            invocation.ReturnValue = m_fps > 0 ? m_share * 100 : 0.0;
                            return;
                    }
                    if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                        invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                }
            }
        }
    }
}
