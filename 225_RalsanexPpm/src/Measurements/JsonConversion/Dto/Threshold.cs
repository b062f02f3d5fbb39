/*
 * One limit with its unit, which the converter takes from the reading's unit.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class Threshold
    {
        public double Value { get; set; }
        public string Unit { get; set; }
    }
}
