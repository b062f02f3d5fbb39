/*
 * Four warning codes, Offset through HighPower, with explicit values 0 to 3.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public enum Warning
    {
        Offset = 0,
        Temperature = 1,
        Warmup = 2,
        HighPower = 3
    }
}
