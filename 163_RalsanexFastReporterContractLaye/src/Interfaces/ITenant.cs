namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
	/// <summary>
	/// Tenant contract. Display is the text shown to the user, Value is the account name, and
	/// AccountId identifies the account.
	/// </summary>
	public interface ITenant
	{
		/// <summary>
		/// Get or set Tenant 
		/// </summary>
		string Display { get; set; }
		/// <summary>
		/// Get or set Tenant value 
		/// </summary>
		string Value { get; set; }

		/// <summary>
		/// Get or Set AccoutId
		/// </summary>
		string AccountId { get; set; }

	}

}
