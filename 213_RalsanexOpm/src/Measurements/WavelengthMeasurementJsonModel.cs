/*
 * Holds the wavelength, validity and value of a reading as a plain serializable shape.
 */
namespace Ralsanex.Opm.Measurements
{
    public class WavelengthMeasurementJsonModel
    {
        public int Wavelength { get; set; }

        public Validity Validity { get; set; }

        public double Value { get; set; }
    }
}
