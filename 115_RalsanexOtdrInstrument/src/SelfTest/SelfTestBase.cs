using System;

namespace Ralsanex.Otdr.Instrument.SelfTest
{
    /// <summary>
    /// What the self-tests share: their performance rating, from 0 to MaximumPerformance stars.
    /// </summary>
    [Serializable]
    public abstract class SelfTestBase
    {
        /// <summary>The best performance rating.</summary>
        public const int MaximumPerformance = 5;

        /// <summary>
        /// Converts a performance rating to a percentage: 0 stars is 0 %, 5 stars is 100 %;
        /// ratings out of range are clamped.
        /// </summary>
        public static int ConvertPerformanceToPercent(int performance)
        {
            return Math.Max(0, Math.Min(MaximumPerformance, performance)) * 100 / MaximumPerformance;
        }

        /// <summary>Gets or sets the verdict.</summary>
        public SelfTestStatusCode TestStatusCode { get; set; }

        /// <summary>Gets or sets the verdict as shown to the user.</summary>
        public string TestStatus { get; set; }

        /// <summary>Gets or sets the diagnostic of the verdict (empty on a pass).</summary>
        public string TestStatusCodeMessage { get; set; }

        /// <summary>Gets or sets the performance rating, from 0 to MaximumPerformance.</summary>
        public int TestPerformance { get; set; }
    }
}
