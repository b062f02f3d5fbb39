/*
 * Extension methods that combine, classify and convert PassFail verdicts. Resolve merges two
 * verdicts by severity, the predicates sort verdicts into groups, and the converters map verdicts
 * to display text, JSON names and MeasureState and back again.
 */
namespace Ralsanex.Oltsx
{
    using Ralsanex.Kernos;
    using System;

    /// <summary>
    /// Utility extension methods for the <c>PassFail</c> type.
    /// </summary>
    public static class PassFailExtensions
    {
        /// <summary>
        /// Returns whichever of the two verdicts ranks higher, in the order Fail, UnderEstimated,
        /// ValueMissing, Pass, Unknown. For example, Pass with ValueMissing gives ValueMissing, and
        /// two Unknowns give Unknown.
        /// </summary>
        public static PassFail Resolve(this PassFail pf1, PassFail pf2)
        {
            if (pf1 == PassFail.Fail || pf2 == PassFail.Fail)
            {
                return PassFail.Fail;
            }

            if (pf1 == PassFail.UnderEstimated || pf2 == PassFail.UnderEstimated)
            {
                return PassFail.UnderEstimated;
            }

            if (pf1 == PassFail.ValueMissing || pf2 == PassFail.ValueMissing)
            {
                return PassFail.ValueMissing;
            }

            if (pf1 == PassFail.Pass || pf2 == PassFail.Pass)
            {
                return PassFail.Pass;
            }

            return PassFail.Unknown;
        }

        /// <summary>
        /// Uses the same ranking as Resolve, but a combined Pass becomes Unknown, so Pass with
        /// Unknown gives Unknown while Fail with Pass still gives Fail.
        /// </summary>
        public static PassFail ResolveNoPass(this PassFail pf1, PassFail pf2)
        {
            var passFail = pf1.Resolve(pf2);

            if (passFail != PassFail.Pass)
            {
                return passFail;
            }

            return PassFail.Unknown;
        }

        public static bool IsPassOrFail(this PassFail passFail)
        {
            return passFail == PassFail.Pass || passFail == PassFail.Fail;
        }

        /// <summary>
        /// Indicates if the <c>PassFail</c> member is one of Unknown, ValueMissing or UnderEstimated.
        /// </summary>
        /// <param name="passFail">The extended <c>PassFail</c> member.</param>
        /// <returns><c>True</c> if the <c>PassFail</c> member is one of Unknown, ValueMissing or UnderEstimated, <c>false</c> otherwise.</returns>
        public static bool IsUndetermined(this PassFail passFail)
        {
            switch (passFail)
            {
                case PassFail.Unknown:
                case PassFail.ValueMissing:
                case PassFail.UnderEstimated:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only Pass and Fail have resource text; every other value gives an empty string.
        /// </summary>
        public static String GetText(this PassFail passFail)
        {
            switch (passFail)
            {
                case PassFail.Pass:
                    return Properties.Resources.Pass;

                case PassFail.Fail:
                    return Properties.Resources.Fail;

                default:
                    return String.Empty;
            }
        }

        public static String ToJsonString(this PassFail passFail)
        {
            // Uses the enum name, except that ValueMissing is written as the name of Unknown.
            string pf = passFail.ToString();
            if (passFail == PassFail.ValueMissing)
            {
                pf = PassFail.Unknown.ToString();
            }

            return pf;
        }

        /// <summary>
        /// The mapping loses detail, because any value other than Pass or Fail becomes None.
        /// </summary>
        public static MeasureState ToMeasureState(this PassFail passFail)
        {
            switch (passFail)
            {
                case PassFail.Pass:
                    return MeasureState.Pass;

                case PassFail.Fail:
                    return MeasureState.Fail;

                default:
                    return MeasureState.None;
            }
        }

        public static PassFail ToPassFail(this MeasureState state)
        {
            // Info counts as Pass, so a round trip from MeasureState through PassFail turns Info
            // into Pass, and any state not matched above becomes Unknown.
            switch (state)
            {
                case MeasureState.Pass:
                case MeasureState.Info:
                    return PassFail.Pass;

                case MeasureState.Fail:
                    return PassFail.Fail;

                default:
                    return PassFail.Unknown;
            }
        }

    }
}
