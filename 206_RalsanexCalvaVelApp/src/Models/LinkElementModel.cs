/*
 * One measured link element: status, port, loss with its accuracy, distances, loss budget and
 * wavelengths. Display properties format these values. Convert here is the Kernos converter, not
 * System.Convert, because of the alias.
 */
using Ralsanex.Kernos;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.Otdr.Value;
using Convert = Ralsanex.Kernos.Convert;
using System.Collections.ObjectModel;
using System.Text;

namespace Ralsanex.CalvaVel.App.Models {
    public class LinkElementModel {
        public LinkElementModel() {
            Wavelengths = new ObservableCollection<double>();
        }

        public MeasurementStatus MeasurementStatus { get; set; }

        public string PortId { get; set; }

        public double Loss { get; set; }

        public string LossAccuracy { get; set; }

        public ObservableCollection<double> Wavelengths { get; set; }

        public double Distance { get; set; }

        public double DistanceFromSplitter { get; set; }

        public double LossBudget { get; set; }

        public HrdPersistenceType HrdInstallationType { get; set; }

        public string FormattedLoss
        {
            get
            {
                // LossAccuracy is compared against enum member names as strings, so an
                // OverEstimated loss of 1.234 shows as <1.23, and any other text shows the number
                // alone.
                if (this.LossAccuracy == ValueAccuracy.OverEstimated.ToString())
                {
                    return $"<{this.Loss:N2}";
                }
                if (this.LossAccuracy == ValueAccuracy.UnderEstimated.ToString())
                {
                    return $">{this.Loss:N2}";
                }
                else
                {
                    return $"{this.Loss:N2}";
                }
            }
        }

        public string FormattedLossBudget {
            get {
                return $"{ this.LossBudget:N2}";
            }
        }

        public string FormattedDistance
        {
            get
            {
                // Formatting is delegated to the Otdr Distance type with its s5 format and a null
                // provider.
                return new Distance(Distance).ToString("s5", null);
            }
        }

        public string FormattedDistanceFromSplitter
        {
            get
            {
                // Shown only when the element lies strictly beyond the splitter distance; equal or
                // smaller values give N/A.
                if (Distance > DistanceFromSplitter)
                {
                        return new Distance(DistanceFromSplitter).ToString("s5", null);
                }
                return "N/A";
            }
        }

        public string FormattedWavelengths {
            get {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (double wl in Wavelengths) {
                    // Each stored wavelength is converted from metres to nanometres before
                    // printing.
                    var w = $"{Convert.ToUnit(wl, Unit.m, Unit.nm)}, ";
                    stringBuilder.Append(w);
                }
                var formatted = stringBuilder.ToString().Trim();
                // Two values build "a, b, ", which Trim turns into "a, b," and Remove turns into
                // "a, b"; with no wavelengths the result is an empty string.
                return formatted.Length > 0 ? formatted.Remove(formatted.Length - 1) : formatted;
            }
        }
    }
}
