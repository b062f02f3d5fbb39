/*
 * Holds one formatted size band with its allowed count and index, and renders the band as display
 * text.
 */
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Probe.FIP500.Thresholds
{
    /// <summary>
    /// Criteria class
    /// </summary>
    public sealed class Criteria
    {
        internal string MaximumSize { get; set; }
        internal string MinimumSize { get; set; }
        public int Index { get; internal set; }

        public int AllowedCount { get; internal set; }
        public string CriteriaString => SetCriteriaString();

        /// <summary>
        /// Set criteria string
        /// </summary>
        /// <returns></returns>
        private string SetCriteriaString()
        {
            // MinimumSize and MaximumSize must be set before CriteriaString is read. They are
            // matched literally against "0 µm" and the "Infinity" marker: "0 µm" to "5 µm" gives
            // "<5 µm", "2 µm" to "Infinity" gives "≥2 µm", and "0 µm" to "Infinity" gives the
            // any-size text.
            if (MinimumSize.Equals("0 µm") && MaximumSize.Equals("Infinity"))
            {
                return Resources.AnySize;
            }

            if (MinimumSize.Equals("0 µm"))
            {
                return "<" + MaximumSize;
            }
            else if (MaximumSize.Equals("Infinity"))
            {
                return "≥" + MinimumSize;
            }
            else
            {
                return MinimumSize + " - " + MaximumSize;
            }
        }
    }
}
