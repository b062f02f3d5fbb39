/*
 * Maps an account JSON object to a tenant whose Display drops "Organization_" and upper-cases the
 * first remaining character.
 */
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Newtonsoft.Json;
using System;
using System.Linq;


namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	public class Tenant : ITenant
	{
		private string display;
		[Newtonsoft.Json.JsonProperty("accountDisplayName")]
		public string Display
		{
			get { return this.display; }
			set
			{
				try
				{
					var accountName = value.Replace("Organization_", "");
					// "Organization_sales" becomes "Sales"; an empty remainder makes First throw,
					// so the catch stores the empty string.
					this.display = accountName.First().ToString().ToUpper() + accountName.Substring(1);
				}
				catch
				{
					this.display = value.Replace("Organization_", "");
				}


			}
		}
		[Newtonsoft.Json.JsonProperty("accountName")]
		public string Value { get; set; }

		[Newtonsoft.Json.JsonProperty("accountId")]
		public string AccountId { get; set; }
	}
}
