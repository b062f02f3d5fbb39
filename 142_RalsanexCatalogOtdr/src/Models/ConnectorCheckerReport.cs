/*
 * Carries one connector check result: mode, optional rating percentage, report time, optional loss
 * and reflectance, and a diagnostic message.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Models
{
	[Serializable]
	public class ConnectorCheckerReport
	{
		public string Mode { get; set; }
		public int? StarRatingPercentage { get; set; }

		public DateTime ReportDateTime { get; set; }

		public double? Loss { get; set; }
		public double? Reflectance { get; set; }

		public string DiagnosticMessage { get; set; }
	}
}
