using System;

namespace Ralsanex.Catalog.Otdr.Utilities
{
    using TestFlowVerdict = TestFlow.NG.Optical.Verdict;

    /// <summary>
    /// Helper to convert Test Flow verdicts to their corresponding measure states.
    /// </summary>
    [CLSCompliant(false)]
    public static class VerdictExtensions
    {
        /// <summary>
        /// Converts a test flow verdict into its corresponding measure state.
        /// </summary>
        /// <param name="verdict">The test flow verdict.</param>
        /// <returns>The corresponding measure state.</returns>
        public static Kernos.MeasureState ToMeasureState(this TestFlowVerdict verdict)
        {
            // Any verdict other than Pass or Fail, including undefined values, maps to None.
            switch (verdict)
            {
                case TestFlowVerdict.Pass:
                    return Kernos.MeasureState.Ok;
                // A failure is shown as a warning, not as an error state.
                case TestFlowVerdict.Fail:
                    return Kernos.MeasureState.Warning;
                default:
                    return Kernos.MeasureState.None;
            }
        }
    }

    /// <summary>
    /// Helper to convert measure states to their corresponding Test Flow verdicts.
    /// </summary>
    [CLSCompliant(false)]
    public static class MeasureStateExtensions
    {
        /// <summary>
        /// Converts a measure state into its corresponding test flow verdict.
        /// </summary>
        /// <param name="measureState">The measure state.</param>
        /// <returns>The corresponding test flow verdict.</returns>
        public static TestFlowVerdict ToTestFlowVerdict(this Kernos.MeasureState measureState)
        {
            // States are tested as flags and warning is tested first, so a state holding both
            // Warning and Ok converts to Fail.
            if ((measureState & Kernos.MeasureState.Warning) == Kernos.MeasureState.Warning)
            {
                return TestFlowVerdict.Fail;
            }

            if ((measureState & Kernos.MeasureState.Ok) == Kernos.MeasureState.Ok)
            {
                return TestFlowVerdict.Pass;
            }

            // States with neither flag, such as None, have no pass/fail meaning.
            return TestFlowVerdict.NotApplicable;
        }
    }
}
