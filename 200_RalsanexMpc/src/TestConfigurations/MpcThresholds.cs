/*
 * Limits for one wavelength in a test config. Power and loss limits are nullable, and null means
 * no limit. In the data model, which stores plain doubles, null becomes NaN and NaN becomes null
 * again, so a limit round-trips through CreateDataModel and the data-model constructor. Equality
 * compares the wavelength and all four limits.
 */
using Ralsanex.Common.Models;

namespace Ralsanex.Mpc.TestConfigurations
{
    public class MpcThresholds : BindableObject
    {
        public MpcThresholds(int wavelength)
        {
            Wavelength = wavelength;
        }

        /// <summary>
        /// For example, stored MinPower -45 becomes -45, and stored NaN becomes null.
        /// </summary>
        public MpcThresholds(MpcThresholdsDataModel thresholdsData) : this(thresholdsData.Wavelength)
        {
            MinPower = !double.IsNaN(thresholdsData.MinPower) ? (double?) thresholdsData.MinPower : null;
            MaxPower = !double.IsNaN(thresholdsData.MaxPower) ? (double?) thresholdsData.MaxPower : null;
            MinLoss = !double.IsNaN(thresholdsData.MinLoss) ? (double?) thresholdsData.MinLoss : null;
            MaxLoss = !double.IsNaN(thresholdsData.MaxLoss) ? (double?) thresholdsData.MaxLoss : null;
        }

        /// <summary>
        /// The wavelength is fixed at construction; only the limits can change.
        /// </summary>
        public int Wavelength { get; }

        public double? MinPower
        {
            get => Get<double?>(nameof(MinPower));
            set => Set(value);
        }

        public double? MaxPower
        {
            get => Get<double?>(nameof(MaxPower));
            set => Set(value);
        }

        public double? MinLoss
        {
            get => Get<double?>(nameof(MinLoss));
            set => Set(value);
        }

        public double? MaxLoss
        {
            get => Get<double?>(nameof(MaxLoss));
            set => Set(value);
        }

        /// <summary>
        /// For example, a MaxLoss of null is stored as NaN, and 60 stays 60.
        /// </summary>
        public MpcThresholdsDataModel CreateDataModel()
        {
            return new MpcThresholdsDataModel
            {
                Wavelength = Wavelength,
                MinPower = MinPower ?? double.NaN,
                MaxPower = MaxPower ?? double.NaN,
                MinLoss = MinLoss ?? double.NaN,
                MaxLoss = MaxLoss ?? double.NaN
            };
        }

        public override bool Equals(object other)
        {
            // The lifted == on double? treats two nulls as equal and a null against a number as
            // unequal.
            return other is MpcThresholds mpcThresholds
                && Wavelength == mpcThresholds.Wavelength
                && MinPower == mpcThresholds.MinPower
                && MaxPower == mpcThresholds.MaxPower
                && MinLoss == mpcThresholds.MinLoss
                && MaxLoss == mpcThresholds.MaxLoss;
        }
    }
}
