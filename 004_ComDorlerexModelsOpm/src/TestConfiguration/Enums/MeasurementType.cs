/*
 * Configured measurement kind; unlike OpmMeasurementType, it adds Any as the zero default.
 */
namespace Com.Dorlerex.Models.Opm.TestConfiguration.Enums
{
    public enum MeasurementType
    {
        Any = 0,
        Power = 1,
        Loss = 2,
        Relative = 3
    }
}
