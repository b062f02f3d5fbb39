/*
 * Power, Loss and Relative measurement types, fixed at values 0 to 2.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public enum MeasurementType
    {
        Power = 0,
        Loss = 1,
        Relative = 2
    }
}
