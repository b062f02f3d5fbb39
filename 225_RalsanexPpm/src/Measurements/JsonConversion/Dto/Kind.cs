/*
 * Four measurement kinds with fixed values: Live, Min, Max and Hold, numbered 0 to 3.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public enum Kind
    {
        Live = 0,
        Min = 1,
        Max = 2,
        Hold = 3
    }
}
