/*
 * Clamps a double into an inclusive range.
 */
using System;

namespace Ralsanex.Common.Mobile.Math
{
    /// <summary>
    /// æ•¸å€¼é‹ç®—å·¥å…·é¡žåˆ¥ã€‚
    /// </summary>
    public static class MoreMath
    {
        /// <summary>
        /// å°‡æŒ‡å®šçš„æ•¸å€¼è½‰æ›åˆ°æŒ‡å®šçš„ç¯„åœå…§ã€‚
        /// </summary>
        /// <param name="value">æŒ‡å®šçš„æ•¸å€¼ã€‚</param>
        /// <param name="minimum">æŒ‡å®šçš„æ­¸ä½ç¯„åœä¸‹é™ã€‚</param>
        /// <param name="maximum">æŒ‡å®šçš„æ­¸ä½ç¯„åœä¸Šé™ã€‚</param>
        /// <returns>åœ¨æŒ‡å®šæœ€å¤§èˆ‡æœ€å°ç¯„åœå…§çš„æ•¸å€¼ã€‚</returns>
        public static double FitInBoundaries(double value, double minimum, double maximum)
        {
            // The upper bound is applied first, then the lower. Value 12 in [0, 10] gives Min(12,
            // 10) = 10, and -3 gives Max(-3, 0) = 0. If minimum exceeds maximum, minimum wins.
            return System.Math.Max(System.Math.Min(value, maximum), minimum);
        }
    }
}
