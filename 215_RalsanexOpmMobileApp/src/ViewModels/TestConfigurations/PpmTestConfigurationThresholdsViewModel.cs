/*
 * Immutable read-only row holding one threshold's direction, type, unit and optional bounds.
 */
using Ralsanex.Opm.Kernos;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class PpmTestConfigurationThresholdsViewModel
    {
        public Unit Unit { get; }

        public string Direction { get; }

        public string Type { get; }

        public double? MaxValue { get; }

        public double? MinValue { get; }

        public PpmTestConfigurationThresholdsViewModel(
            string direction, string type, double? maxValue, double? minValue, Unit unit)
        {
            Direction = direction;
            Type = type;
            MaxValue = maxValue;
            MinValue = minValue;
            Unit = unit;
        }

        /// <summary>
        /// Example: direction "Up", type "Loss" and Unit.dB give "Up Loss (dB)".
        /// </summary>
        public string Name => $"{Direction} {Type} ({Unit})";
    }
}
