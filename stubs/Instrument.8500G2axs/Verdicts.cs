// Part of the 8500G2axs instrument stand-in (see Instrument.cs): the expert mode's verdicts. While the client has the
// expert mode's analyzer on (IExpertModeInjection.AnalyzerStatus) and once the test has run (TestRun.cs), the device
// compares each threshold the client set (a threshold injection's SetThresholdValue) with what it counts for that
// member: its looped-back port counts only the bit errors sent by hand (TestRun.cs), other counts are zero; an RFC 2544
// subtest's threshold (SetAllThresholdToValue) is crossed where the rate it found is below it (Rfc2544.cs). A threshold
// statistic reports each threshold as crossed or not (GetThresholdCrossingIndication; RFC 2544's throughput and back-to-back
// criteria's verdicts too, GetCriteriaVerdict), and the test's verdict (IExpertModeStatistic.GlobalVerdict) fails
// when one is crossed and passes otherwise; with EtherSAM the test application mounted, it is that test's own verdict
// (EtherSam.cs: none until a subtest has one, fail once a subtest has failed). Before that, or with the analyzer off, there is no verdict and its
// member state reads unapplicable.
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        private static class Verdicts
        {
            static Verdicts()
            {
                // The test's verdict reports a change each second of the run, as its counts do.
                lock (TestRun.Measured)
                    TestRun.Measured.Add("ExpertModeStatistic");
            }

            /// <summary>What the expert mode gives for a member the client reads, false for another member.</summary>
            internal static bool Evaluate(Type type, string member, object[] arguments, Dictionary<string, object> values, out object result)
            {
                result = null;
                bool statistic = typeof(IExpertModeStatistic).IsAssignableFrom(type);
                if (statistic && member == "get_GlobalVerdict")
                    result = !Evaluated() ? EVerdict.VerdictNone : EtherSam.Verdict() ?? (Thresholds().Any(Crossed) || Rfc2544.Crossed(null, null) ? EVerdict.VerdictFail : EVerdict.VerdictPass);
                else if (statistic && member == "GetCriteriaVerdict" && ((string)arguments[0] == "Throughput" || (string)arguments[0] == "Back-to-Back"))
                    result = !Evaluated() ? EVerdict.VerdictNone : Rfc2544.Crossed((string)arguments[0] == "Throughput" ? "Throughput" : "BackToBack", null) ? EVerdict.VerdictFail : EVerdict.VerdictPass;
                else if (statistic && member == "GetMemberState" && (string)arguments[0] == "GlobalVerdict")
                    result = Evaluated() ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable;
                else if (member == "GetThresholdCrossingIndication")
                    result = !Evaluated() ? ECrossingIndication.CrossingIndicationNone
                        : (type.Name.StartsWith("IRFC2544", StringComparison.Ordinal) ? Rfc2544.Crossed(type.Name.Substring(8).Replace("ThresholdStatistic", ""), values) : Thresholds().Where(threshold => threshold.Key == (string)arguments[0]).Any(Crossed))
                        ? ECrossingIndication.CrossingIndicationCrossed : ECrossingIndication.CrossingIndicationNotCrossed;
                return result != null;
            }

            /// <summary>Whether the analyzer is on and the test has run.</summary>
            private static bool Evaluated()
            {
                object condition;
                TestRun.Measure(typeof(ITestConditionStatistic), "get_TestCondition", new object[0], null, out condition);
                return !ETestCondition.TestConditionIdle.Equals(condition) && Values("ExpertModeInjection").Any(values => true.Equals(Value(values, "AnalyzerStatus")));
            }

            /// <summary>The thresholds the client set, by their member's name.</summary>
            private static IEnumerable<KeyValuePair<string, double>> Thresholds()
            {
                const string prefix = "GetThresholdValue[";
                foreach (Dictionary<string, object> values in Values(null))
                    foreach (KeyValuePair<string, object> value in Snapshot(values).Where(value => value.Key.StartsWith(prefix, StringComparison.Ordinal) && value.Value is double))
                        yield return new KeyValuePair<string, double>(value.Key.Substring(prefix.Length, value.Key.Length - prefix.Length - 1), (double)value.Value);
            }

            /// <summary>Whether what the device counts for a threshold's member is above the threshold: for "Bit", the bit
            /// errors the pattern received (TestRun.cs), as a count or, with the rate unit, as a rate; nothing else.</summary>
            private static bool Crossed(KeyValuePair<string, double> threshold)
            {
                object error;
                double counted = 0;
                if (threshold.Key == "Bit" && TestRun.Measure(typeof(IPatternStatisticRx), "GetError", new object[] { EPatternErrorType.PatternErrorTypeBitError }, null, out error))
                    counted = Values(null).Any(values => EThresholdUnit.ThresholdUnitRate.Equals(Value(values, "GetThresholdUnit[Bit]"))) ? ((IError)error).Rate : (double)((decimal)((IError)error).Count * 10000);
                return counted > threshold.Value;
            }

            /// <summary>The values of the device's objects of a node (all of them for none).</summary>
            private static List<Dictionary<string, object>> Values(string node)
            {
                Objects device = TestRun.Device;
                if (device == null)
                    return new List<Dictionary<string, object>>();
                lock (device.m_lock)
                    return device.m_objects.Where(entry => node == null || Node(entry.Key) == node).Select(entry => entry.Value.Values).ToList();
            }

            private static object Value(Dictionary<string, object> values, string key)
            {
                object value;
                lock (values)
                    return values.TryGetValue(key, out value) ? value : null;
            }

            private static List<KeyValuePair<string, object>> Snapshot(Dictionary<string, object> values)
            {
                lock (values)
                    return values.ToList();
            }
        }
    }
}
