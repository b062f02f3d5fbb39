/*
 * Acquisition modes for test configuration, with Any as the zero default.
 */
namespace Com.Dorlerex.Models.Opm.TestConfiguration.Enums
{
    public enum AcquisitionMode
    {
        Any = 0,
        Basic = 1,
        Max = 2,
        Min = 3,
        MinMax = 4
    }
}
