using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;

namespace Ralsanex.FastReporter.Probe.FIP500.Result
{
    /// <summary>
    /// FIP500 Display zone
    /// </summary>
    public class Fip500DisplayZone
    {
        /// <summary>
        /// Count for display
        /// </summary>
        public string Data { get; set; }
        /// <summary>
        /// verdict for display
        /// </summary>
        public Verdict DisplayCriteriaStatus { get; set; }
        /// <summary>
        /// View count
        /// </summary>
        public string Count { get; set; }
        /// <summary>
        /// View Threshold Count
        /// </summary>
        public string ThresholdsCount { get; set; } = string.Empty;
    }
}
