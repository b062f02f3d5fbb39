/*
 * Reference origins Measured, Manual and Remote, numbered 0 through 2.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public enum ReferenceOrigin
    {
        Measured = 0,
        Manual = 1,
        Remote = 2
    }
}
