// The trace attribute tests and settings that files of this library call on a trace itself (trace.IsTraceFinalAnalysis())
// where the OLM model (207) declares them as static methods of OlmMeasurement taking the trace: these hand on to them.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class SinglePulseTraceExtensions
    {
        internal static bool IsTraceFinalAnalysis(this SinglePulseTrace trace)
        {
            return OlmMeasurement.IsTraceFinalAnalysis(trace);
        }

        internal static bool IsTraceHrdDetection(this SinglePulseTrace trace)
        {
            return OlmMeasurement.IsTraceHrdDetection(trace);
        }

        internal static bool IsTraceDefaultStitchGain(this SinglePulseTrace trace)
        {
            return OlmMeasurement.IsTraceDefaultStitchGain(trace);
        }

        internal static bool IsTraceAbsoluteStitchGain(this SinglePulseTrace trace)
        {
            return OlmMeasurement.IsTraceAbsoluteStitchGain(trace);
        }

        internal static bool IsTraceRelativeStitchGain(this SinglePulseTrace trace)
        {
            return OlmMeasurement.IsTraceRelativeStitchGain(trace);
        }

        internal static void SetTraceAbsoluteStitchGain(this SinglePulseTrace trace)
        {
            OlmMeasurement.SetTraceAbsoluteStitchGain(trace);
        }

        internal static void SetTraceRelativeStitchGain(this SinglePulseTrace trace)
        {
            OlmMeasurement.SetTraceRelativeStitchGain(trace);
        }

        /// <summary>
        /// Whether the trace's attributes (its template comment) hold all of the attributes when all is true, else any of
        /// them; an attribute is found as OlmMeasurement finds it, as a substring.
        /// </summary>
        internal static bool DoesTraceContainsAttributes(this SinglePulseTrace trace, string[] attributes, bool all)
        {
            string comment = trace.TemplateComment ?? string.Empty;
            foreach (string attribute in attributes)
            {
                bool found = comment.IndexOf(attribute, StringComparison.Ordinal) >= 0;
                if (found != all)
                {
                    return found;
                }
            }
            return all;
        }
    }
}
