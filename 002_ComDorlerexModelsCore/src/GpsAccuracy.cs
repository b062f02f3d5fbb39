/*
 * Ordered accuracy levels from Lowest (1) to VeryHigh (5). Zero means Undetermined.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum GpsAccuracy
    {
        Undetermined = 0, //Undefined
        Lowest = 1,
        Low = 2,
        Normal = 3,
        High = 4,
        VeryHigh = 5
    }
}
