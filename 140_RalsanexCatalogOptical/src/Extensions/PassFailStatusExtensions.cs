/*
 * Combines and converts pass/fail results on one severity scale where Fail outranks Unknown,
 * Unknown outranks Pass, and Pass outranks None. GetWorst keeps the more severe of two statuses,
 * and FromMeasureState maps a measure state onto that scale.
 */
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Optical.Extensions
{
    public static class PassFailStatusExtensions
    {
        public static PassFailStatus GetWorst(this PassFailStatus first, PassFailStatus second)
        {
            if (first == PassFailStatus.Fail || second == PassFailStatus.Fail)
            {
                return PassFailStatus.Fail;
            }
            // Example: Pass with Unknown gets past the Fail test and stops here, giving Unknown.
            // Two None values fall through every test to None.
            if (first == PassFailStatus.Unknown || second == PassFailStatus.Unknown)
            {
                return PassFailStatus.Unknown;
            }
            if (first == PassFailStatus.Pass || second == PassFailStatus.Pass)
            {
                return PassFailStatus.Pass;
            }
            return PassFailStatus.None;
        }

        /// <summary>
        /// Pass and PassEnough give Pass, Fail and PeakOutOfRange give Fail, AlmostPass gives
        /// Unknown, and every other state gives None.
        /// </summary>
        public static PassFailStatus FromMeasureState(MeasureState state)
        {
            var result = PassFailStatus.None;
            if (state == MeasureState.Pass || state == MeasureState.PassEnough)
            {
                result = PassFailStatus.Pass;
            }
            else if (state == MeasureState.Fail || state == MeasureState.PeakOutOfRange)
            {
                result = PassFailStatus.Fail;
            }
            else if (state == MeasureState.AlmostPass)
            {
                result = PassFailStatus.Unknown;
            }
            else
            {
                result = PassFailStatus.None;
            }
            return result;
        }
    }
}
