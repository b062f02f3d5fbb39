/*
 * Internal holder for the viewer's metric unit, bound to the key metricUnit.
 */
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.Models;
internal class ViewerSettings
{
    [JsonProperty("metricUnit")]
    public string? MetricUnit { get; set; }
}
