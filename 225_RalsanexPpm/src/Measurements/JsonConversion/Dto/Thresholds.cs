/*
 * Lower and upper limit; either is null when that limit is not set.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class Thresholds
    {
        public Threshold Min { get; set; }
        public Threshold Max { get; set; }
    }
}
