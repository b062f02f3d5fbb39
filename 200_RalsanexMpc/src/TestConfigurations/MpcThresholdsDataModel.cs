/*
 * Persisted limits for one wavelength. Each limit is a plain double, and NaN stands for "no
 * limit".
 */
using Ralsanex.Common.Models;

namespace Ralsanex.Mpc.TestConfigurations
{
    public class MpcThresholdsDataModel : BindableObject
    {
        /// <summary>
        /// Because NaN never equals itself, a stored limit must be tested with double.IsNaN, not
        /// compared with this field.
        /// </summary>
        public static readonly double UndefinedThreshold = double.NaN;

        public int Wavelength
        {
            get => Get<int>(nameof(Wavelength));
            set => Set(value);
        }

        public double MinLoss
        {
            get => Get<double>(nameof(MinLoss));
            set => Set(value);
        }

        public double MaxLoss
        {
            get => Get<double>(nameof(MaxLoss));
            set => Set(value);
        }

        public double MinPower
        {
            get => Get<double>(nameof(MinPower));
            set => Set(value);
        }

        public double MaxPower
        {
            get => Get<double>(nameof(MaxPower));
            set => Set(value);
        }
    }
}
