// Part of the 8500G2axs instrument stand-in (see Instrument.cs): the RFC 2544 throughput subtest's results. The port is
// looped back, so no frame is lost at any rate: once the test has run (TestRun.cs), the throughput found for each frame
// size is the full line rate, 100 percent at each layer (its bits and frames per second stay at zero). Before that the
// results (a throughput statistic's Minimum, Maximum, Average and Current) have no value and their member state reads
// unapplicable.
using System;
using System.Linq;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        private static class Rfc2544
        {
            private static readonly string[] Results = { "Minimum", "Maximum", "Average", "Current" };
            private const double LineRate = 100;

            /// <summary>What the throughput subtest gives for a member the client reads, false for another member.</summary>
            internal static bool Evaluate(Type type, string member, object[] arguments, out object result)
            {
                result = null;
                if (typeof(IRFC2544ThroughputStatistic).IsAssignableFrom(type) && member == "GetMemberState" && Results.Contains((string)arguments[0]))
                    result = Ran() ? EObjectState.ObjectStateReadOnly : EObjectState.ObjectStateUnapplicable;
                else if (typeof(IRFC2544ThroughputResult).IsAssignableFrom(type) && member == "GetPercent" && Ran())
                    result = LineRate;
                return result != null;
            }

            /// <summary>Whether the test has run.</summary>
            private static bool Ran()
            {
                object condition;
                TestRun.Measure(typeof(ITestConditionStatistic), "get_TestCondition", new object[0], null, out condition);
                return !ETestCondition.TestConditionIdle.Equals(condition);
            }
        }
    }
}
