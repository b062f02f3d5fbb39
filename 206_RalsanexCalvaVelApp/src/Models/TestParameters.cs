/*
 * Gathers what a test run needs: test type, token, route, port and RTU ids as strings, measure
 * type, an optional location and extra identifiers.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.CalvaVel.App.Models.Enums;
using Microsoft.Maui.Devices.Sensors;

namespace Ralsanex.CalvaVel.App.Models;

[ExcludeFromCodeCoverage]
public class TestParameters
{
    public TestType TestType { get; set; }
    public string Token { get; set; } = string.Empty;
    public string RouteId { get; set; } = string.Empty;
    public string PortId { get; set; } = string.Empty;
    public string RtuId { get; set; } = string.Empty;
    public string MeasureType { get; set; } = string.Empty;
    public bool TestOnDemand { get; set; }
    public Location? Location { get; set; }
    /// <summary>
    /// Left unset, this is the default token, which can never be canceled.
    /// </summary>
    public CancellationToken CancellationToken { get; set; }
    public Dictionary<string, string> Identifiers { get; set; } = [];
}
