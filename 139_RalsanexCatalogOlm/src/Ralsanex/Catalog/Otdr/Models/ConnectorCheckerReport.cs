/*
 * Plain serializable data holder for a connector check: mode, star rating percentage, report time,
 * optional loss and reflectance, and a diagnostic message.
 */
namespace Ralsanex.Catalog.Otdr.Models
{
  using System;
  [Serializable]
  public class ConnectorCheckerReport
  {
    public String Mode { get; set; }
    public Nullable<Int32> StarRatingPercentage { get; set; }
    public System.DateTime ReportDateTime { get; set; }
    public Nullable<Double> Loss { get; set; }
    public Nullable<Double> Reflectance { get; set; }
    public String DiagnosticMessage { get; set; }
  }
}
