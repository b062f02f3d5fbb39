/*
 * Upstream and downstream directions, explicitly numbered 0 and 1.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public enum Direction
    {
        Upstream = 0,
        Downstream = 1
    }
}
