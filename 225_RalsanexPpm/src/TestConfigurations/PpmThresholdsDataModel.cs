using Ralsanex.Common.Models;

namespace Ralsanex.Ppm.TestConfigurations
{
    /// <summary>
    /// Storage form of the limits of one channel at one wavelength (nm). NaN marks a limit as
    /// unset.
    /// </summary>
    public class PpmThresholdsDataModel : BindableObject
    {
        public int Wavelength
        {
            get => Get<int>(nameof(Wavelength));
            set => Set(value);
        }

        public double Minimum
        {
            get => Get<double>(nameof(Minimum));
            set => Set(value);
        }

        public double Maximum
        {
            get => Get<double>(nameof(Maximum));
            set => Set(value);
        }

        public PpmThresholdsDataModel Copy()
        {
            return new PpmThresholdsDataModel { Wavelength = Wavelength, Minimum = Minimum, Maximum = Maximum };
        }
    }
}
