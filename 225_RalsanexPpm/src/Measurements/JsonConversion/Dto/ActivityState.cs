/*
 * Two activity states with fixed values: Active is 0 and Inactive is 1.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public enum ActivityState
    {
        Active = 0,
        Inactive = 1
    }
}
