using Newtonsoft.Json;
using System;
using System.Linq;


namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	/// <summary>
	/// Class that contains UserInfo. 
	/// </summary>
	[Serializable]
	public sealed class UserInfo
	{
		/// <summary>
		/// Sub field of the user.
		/// </summary>
		[JsonProperty("sub")]
		public string Sub { get; set; }

		/// <summary>
		/// Backing field for UserName, which stores the name with its first letter upper-cased.
		/// </summary>
		private string userName;
		/// <summary>
		/// Firat Name of the user.
		/// </summary>
		[JsonProperty("given_name")]
		public string UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				// The given name is capitalised, so "anna" becomes "Anna".
				string name = value;
				// An empty name makes First() throw, so it is stored unchanged. A null name falls
				// to the catch as well and is stored as null.
				try
				{
					this.userName = name.First().ToString().ToUpper() + name.Substring(1);
				}
				catch { this.userName = name; }
					

			}
		}
		/// <summary>
		/// Last Name of the user.
		/// </summary>
		[JsonProperty("family_name")]
		public string FamilyName { get; set; }

		/// <summary>
		/// Email of the user.
		/// </summary>
		[JsonProperty("email")]
		public string Email { get; set; }

		/// <summary>
		/// Role of the logged in user.
		/// </summary>
		[JsonProperty("role")]
		public string Role { get; set; }

		/// <summary>
		/// Office Phone number of the logged in user.
		/// </summary>

		[JsonProperty("workphone")]
		public string Workphone { get; set; }

		/// <summary>
		/// Mobile Phone number of the logged in user.
		/// </summary>

		[JsonProperty("mobile")]
		public string Mobile { get; set; }

		/// <summary>
		/// Country of the logged in user.
		/// </summary>

		[JsonProperty("country")]
		public string Country { get; set; }

	}
}
