/*
 * Row model for an HRD summary table, holding raw numeric values beside display strings that other
 * code sets. Distance is the only value formatted here.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using System;

namespace Ralsanex.CalvaVel.App.Models {
    public class HRDSummaryModel {
        public String Id { get; set; }
        public String Type { get; set; }
        public DateTime? TestTime { get; set; }
        public double? Distance { get; set; }
        public double? Deviation { get; set; }
        public String DeviationPF { get; set; }
        public double? Loss { get; set; }
        public String LossPF { get; set; }
        public double? PeakLevel { get; set; }
        public String PortId { get; set; }
        public String Purpose { get; set; }
        public String PortName { get; set; }
        public double? Budget { get; set; }
        public double? Limit { get; set; }
        public String HRDStatus { get; set; }
        /// <summary>
        /// Formatted to one decimal in the current culture, so 12.345 gives 12.3; a null distance
        /// gives null.
        /// </summary>
        public String FormattedDistance => Distance?.ToString( "0.0" );
        public String FormattedDeviation { get; set; }
        public String FormattedLoss { get; set; }
        public String FormattedPeakLevel { get; set; }
        public String FormattedBudget { get; set; }
        public String FormattedLimit { get; set; }
        /// <summary>
        /// A plain flag that other code sets for the view; nothing here computes it.
        /// </summary>
        public bool PortNameOverlayVisibility { get; set; }
        public MeasurementStatus ElementVerdict { get; set; }
        public MeasurementStatus DeviationVerdict { get; set; }
    }
}
