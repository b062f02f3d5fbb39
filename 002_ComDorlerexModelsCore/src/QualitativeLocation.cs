/*
 * ManualEntry is set apart at 240, outside the run of 0 to 3 used by the other members.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum QualitativeLocation
    {
        Unknown = 0,
        MeasurementSite = 1,
        Remote = 2,
        ConsolidationSite = 3,
        ManualEntry = 240
    }
}
