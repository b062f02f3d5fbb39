/*
 * Summary of one optical terminal: id, name, overall verdict as MeasurementStatus, and summary
 * text.
 */
using Ralsanex.CalvaVel.App.Models.Enums;

namespace Ralsanex.CalvaVel.App.Models;
public class OpticalTerminalSummary
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public MeasurementStatus GlobalVerdict { get; set; }
    public string? SummaryText { get; set; }
}
