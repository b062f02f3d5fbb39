using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Times are shown in local time or universal time.
    /// </summary>
    public enum TimeFormat
    {
        [Description("Local Time (24h)")]
        LocalTime,

        [Description("Universal Time (+GMT)")]
        UniversalTime,
        // The twelve-hour format the iOLM plug-in's (157) compliance check asks about.
        [Description("Local Time (12h)")]
        TwelveHour = 2
    }
}
