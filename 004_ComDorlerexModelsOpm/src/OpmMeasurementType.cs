/*
 * Kind of measurement, either Power, Loss or Relative; Power is the zero default.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum OpmMeasurementType
    {
        Power,
        Loss,
        Relative
    }
}
