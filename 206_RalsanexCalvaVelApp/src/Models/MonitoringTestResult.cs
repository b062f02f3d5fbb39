/*
 * Holds one monitoring test outcome; FormattedTestTime is null without TestTime, else local time
 * in general "G" format.
 */
using Ralsanex.CalvaVel.App.Models.Enums;

namespace Ralsanex.CalvaVel.App.Models;

public class MonitoringTestResult
{
    public FaultStatus FaultStatus { get; set; }
    public string? TestCategory { get; set; }
    public DateTime? TestTime { get; set; }
    public string? TestType { get; set; }
    public string? FormattedTestTime => TestTime?.ToLocalTime().ToString("G");
}
