/*
 * Holds ORL, maximum loss, minimum loss and loss-per-km limits, each NaN by default, with one flag
 * per limit that starts false; nothing here links a flag to its value.
 */
namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    internal class OltsThresholdCollection
    {
        public double Orl { get; set; } = double.NaN;

        public double MaxLoss { get; set; } = double.NaN;

        public double MinLoss { get; set; } = double.NaN;

        public double LossKm { get; set; } = double.NaN;

        public bool IsOrl { get; set; }

        public bool IsMaxLoss { get; set; }

        public bool IsMinLoss { get; set; }

        public bool IsLossKm { get; set; }
    }
}
