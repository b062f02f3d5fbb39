/*
 * Pairs a name with a load status; a new instance starts with an empty name and the
 * MeasureNeverDone status.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Otdr.Models
{
	public class ResultLoadTestFlow
	{
		public ResultLoadTestFlow()
		{
			this.Name = String.Empty;
			this.Status = ResultLoadedStatus.MeasureNeverDone;
		}

		public string Name { get; set; }

		public ResultLoadedStatus Status { get; set; }
	}
}
